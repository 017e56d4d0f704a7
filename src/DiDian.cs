/// <summary>
/// 地点，以名字对应地图按钮（ToEnum）与区域预制体，顺序同 DiQuPage 的 switch
/// </summary>
public enum DiDian
{
    /// <summary>
    /// Names must match the map buttons; reordering breaks the DiQuPage switch.
    /// </summary>
    丐帮总坛,
    光明顶,
    华山,
    大理,
    姑苏,
    少室山,
    桃花岛,
    武当山,
    洛阳,
    活死人墓,
    终南山,
    缥缈峰,
    苗疆,
    黑木岭,
    牛家村
}

/// <summary>
/// 区域解锁条件
/// </summary>
public enum UnlockDiQuType
{
    年龄
}
