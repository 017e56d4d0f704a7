/// <summary>
/// 称号品级，由低到高（目标奖励以序号存于 f_rewardvalue，称号图标按序号取）
/// </summary>
public enum ChengHaoRare
{
    /// <summary>
    /// Ordinals are stored in f_rewardvalue, so add new grades at the end only.
    /// </summary>
    初级,
    中级,
    高级
}

/// <summary>
/// 属性，序号对应称号窗口的 shuxings[4]，与主角 膂力/根骨/体魄/身法 同序
/// </summary>
public enum ShuXingType
{
    膂力,
    根骨,
    体魄,
    身法
}
