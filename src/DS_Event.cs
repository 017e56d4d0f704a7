/// <summary>
/// DS.setEvent / DS.setTutorEvent 上报的事件名
/// </summary>
public enum DS_Event
{
    /// <summary>
    /// Events are reported by name, so renaming a member changes the name sent for it.
    /// </summary>
    xinshou,
    suishu,
    siwang,
    duiyou,
    xinrensheng,
    menpai,
    wugong,
    yunbiao,
    xuanshang,
    miling,
    chongxue,
    wakuang,
    caiyao,
    dalie,
    duanzao,
    liandan,
    caifeng,
    jinsheng,
    mijing,
    xingdongli,
    tongqian,
    zhenqi,
    zaizhan,
    xisuidan,
    baoxiang,
    xiaochu,
    hejie
}

/// <summary>
/// DS.setCost 上报的消费类型（序号与名字一起上报）
/// </summary>
public enum DS_Cost
{
    /// <summary>
    /// Both position and name are reported, so inserting or reordering members changes the values
    /// sent for existing ones.
    /// </summary>
    买卖,
    学习武功,
    和解,
    治疗,
    收买,
    随机事件
}
