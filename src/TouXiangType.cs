/// <summary>
/// 头像部件种类：只见于 M_TouXiang.f_type，代码不点名任何值
/// </summary>
public enum TouXiangType
{
}
