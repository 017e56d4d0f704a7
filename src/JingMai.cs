/// <summary>
/// 经脉：只见于 M_JingMai.f_jingmai，代码不点名任何值
/// </summary>
public enum JingMai
{
}
