/// <summary>
/// 兵器（武功）种类，序号对应 ToShowString / JiChuZhaoShi 的名称表，内功在最后
/// </summary>
public enum BingQiType
{
    拳,
    刀,
    剑,
    枪,
    棍,
    暗器,
    内功
}

/// <summary>
/// 武功品阶，由低到高，基础 = 0（武功图标 rares[序号 - 1]）
/// </summary>
public enum WuGongRare
{
    /// <summary>
    /// The icon index is the ordinal minus one, e.g. 绝世 (4) uses rares[3].
    /// </summary>
    基础,
    进阶,
    上乘,
    绝门,
    绝世
}
