/// <summary>
/// Inputs a quest's Create reads: type, host NPC, parameters, injury.
/// </summary>
public class QuestInfo
{
    public QuestType questType;
    // 任务主持人的NPC
    public M_Npc npc;

    public int intParam;

    public string stringParam;

    public M_ShangBing shangBing;
}
