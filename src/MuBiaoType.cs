/// <summary>
/// 目标种类，目标页按序号排列
/// </summary>
public enum MuBiaoType
{
    地位,
    累计武功,
    本派武功,
    累计队友,
    队友资质,
    亲密度,
    采集,
    生产武器,
    生产防具,
    生产丹药,
    获得武器,
    获得防具,
    长风镖局,
    六扇门,
    追魂阁
}

/// <summary>
/// 目标奖励种类
/// </summary>
public enum MuBiaoRewardType
{
    /// <summary>
    /// f_rewardvalue means the silver amount, the item count or the title rarity ordinal,
    /// respectively.
    /// </summary>
    银两,
    材料,
    称号
}
