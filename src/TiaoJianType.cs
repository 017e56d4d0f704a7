/// <summary>
/// NPC 加入条件种类：只见于 M_GNpcJiaRuTiaoJian.f_type，代码不点名任何值
/// </summary>
public enum TiaoJianType
{
}
