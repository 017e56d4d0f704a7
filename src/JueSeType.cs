/// <summary>
/// 性别，男 = 0（ZhuJueTouXiang 以 f_sex == 0 判断男）
/// </summary>
public enum Sex
{
    男,
    女
}

/// <summary>
/// 角色种类，地区页按序号排列 NPC
/// </summary>
public enum JueSeType
{
    /// <summary>
    /// Area pages list NPCs in this member order, so inserting or moving a member reorders them.
    /// </summary>
    普通,
    龙套,
    教头,
    商人,
    医生,
    百晓生,
    委托人,
    任务NPC橙,
    任务NPC红,
    任务互动橙,
    任务互动红,
    野怪,
    练功,
    练武,
    挖矿,
    采药,
    打猎,
    砍柴,
    挑水,
    打扫,
    宝箱
}

/// <summary>
/// NPC 资质，由低到高（[em序号+1] 着色，CompareTo 比较高低）
/// </summary>
public enum NPC_Rare
{
    /// <summary>
    /// Rank order is member order; the colour index is the ordinal plus one.
    /// </summary>
    平庸,
    良好,
    出众,
    卓越,
    超凡,
    特殊
}

/// <summary>
/// NPC 成长类型，顺序同 NPCLayer 的 switch
/// </summary>
public enum NPC_ChengZhangType
{
    平均,
    膂力,
    根骨,
    体魄,
    身法,
    膂力身法,
    根骨膂力,
    体魄根骨,
    身法体魄
}

/// <summary>
/// NPC 武功类型：代码只拿 M_Npc.f_wugongtype 与 M_GNPCWuGongType.f_type 相比，不点名任何值
/// </summary>
public enum NPC_WuGongType
{
}
