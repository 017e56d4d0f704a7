/// <summary>
/// 生产种类，顺序同 QM_ShengChan 的 sct 与 ShengchanWindow 的 switch
/// </summary>
public enum ShengChanType
{
    /// <summary>
    /// Each value is matched to its own skill fields by the _type switches in ShengchanWindow.
    /// </summary>
    锻造,
    裁缝,
    炼丹
}
