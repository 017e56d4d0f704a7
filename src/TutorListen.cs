/// <summary>
/// 新手引导，顺序同 GameTutor.StartTutor 上报的编号 1..6
/// </summary>
public enum TutorListen
{
    /// <summary>
    /// Reordering members changes each member's underlying value.
    /// </summary>
    练功,
    行囊,
    门派任务,
    战斗,
    队友,
    赚钱
}

/// <summary>
/// 引导页上的讲解人
/// </summary>
public enum Teacher
{
    郭教头,
    掌门,
    唐寅
}
