/// <summary>
/// A task as GameQuest uses it: restored from or written to M_RenWu, fed NPC checks and messages,
/// and dropped once isDelete is true.
/// </summary>
public interface Quest
{
    // 任务有效（对应的M_RenWu存在且有效）
    bool isValid { get; }
    // 任务已结束，GameQuest会把它移出列表
    bool isDelete { get; }

    // 读档时由M_RenWu恢复任务
    void Init(M_RenWu renwu);
    // 新建任务，写入M_RenWu
    void Create(QuestInfo questInfo, QuestDialogueInfo info);
    // 和NPC对话时检查任务
    void Check(M_Npc npc, QuestDialogueInfo info);
    // 接收对话、战斗等传来的消息
    void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info);
    // 过年，返回true表示有门派任务没有完成
    bool NextYear();
}
