/// <summary>
/// Carries a dialogue action name to a quest's ReceiveMsg, with optional payloads: the NPC
/// involved, a battle outcome flag, or a string parameter, depending on the constructor used.
/// </summary>
public class QuestMsg
{
    // Message 就是对话页面传递过来的 onClickButton
    // 比如开始战斗，就是开始战斗
    // 放弃比武，就是放弃比武
    public string message;
    public string stringParam;
    public int intParam;

    // 战斗需要的中间量
    public bool boolParam;
    public M_Npc npc;

    public QuestMsg(M_Npc n, string msg)
    {
        npc = n;
        message = msg;
    }

    public QuestMsg(M_Npc n, string msg, bool isWin)
    {
        npc = n;
        message = msg;
        boolParam = isWin;
    }

    public QuestMsg(string msg, string strParam)
    {
        message = msg;
        stringParam = strParam;
    }

    public QuestMsg(string msg)
    {
        message = msg;
    }
}
