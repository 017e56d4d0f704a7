/// <summary>
/// 连锁的数量档位（LT_ 后为各级所需数量）
/// </summary>
public enum LianSuoType
{
    LT_1,
    LT_12,
    LT_23,
    LT_24,
    LT_35,
    LT_36,
    LT_48,
    LT_246,
    LT_369
}

/// <summary>
/// 门派连锁，名字与 MenPai 的同名成员相同（XingNang 以名字比较本派武功）
/// </summary>
public enum LianSuo_MP
{
    /// <summary>
    /// These names must match MenPai members exactly, because matching is done by name.
    /// </summary>
    无,
    少林寺,
    天龙寺,
    桃花岛,
    江湖
}

/// <summary>
/// 风格连锁
/// </summary>
public enum LianSuo_FG
{
    无,
    基础,
    刚猛
}
