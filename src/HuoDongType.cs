/// <summary>
/// 活动页的分页，顺序同 HuoDongPage.Init
/// </summary>
public enum HuoDongType
{
    活动,
    练功,
    生产,
    委托,
    采集,
    买卖,
    挖矿,
    采药,
    打猎
}

/// <summary>
/// 活动选项的图标，序号对应 HuoDongOption.Sprites；行动力不用图标，放在最后
/// </summary>
public enum HuoDongIcon
{
    /// <summary>
    /// Order is the Sprites index, so inserting a value shifts every later icon.
    /// </summary>
    练功,
    练武,
    委托,
    采集,
    生产,
    买卖,
    前往,
    挖矿,
    采药,
    打猎,
    锻造,
    炼丹,
    裁缝,
    行动力
}
