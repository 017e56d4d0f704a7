/// <summary>
/// 门派，序号对应 ExtensionMethods.ToShowString 的名称表
/// </summary>
public enum MenPai
{
    少林寺,
    武当派,
    丐帮,
    全真教,
    华山派,
    逍遥派,
    古墓派,
    桃花岛,
    日月神教,
    五毒教,
    明教,
    白驼山,
    六扇门,
    天龙寺,
    追魂阁,
    长风镖局,
    江湖,
    //只在 QM_JiuZhuZaiMin 比较，ToShowString 没有它的名称
    峨眉
}

/// <summary>
/// 门派地位，由低到高（晋升时序号+1，CompareTo 比较高低），序号对应 ToShowString
/// </summary>
public enum DiWei
{
    /// <summary>
    /// New ranks must go in their place in the order, because promotion adds one to the ordinal and
    /// CompareTo relies on position.
    /// </summary>
    记名弟子,
    入门弟子,
    入室弟子,
    嫡传弟子,
    长老,
    护法,
    掌门
}

/// <summary>
/// 江湖等级，由低到高，序号对应 ToShowString
/// </summary>
public enum Dengji
{
    江湖新秀,
    江湖少侠,
    江湖大侠,
    一代宗师,
    绝世高人
}
