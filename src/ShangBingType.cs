/// <summary>
/// 伤病种类
/// </summary>
public enum ShangBingType
{
    外伤,
    内伤
}

/// <summary>
/// 伤病程度，由轻到重
/// </summary>
public enum ShangBingChengDu
{
    /// <summary>
    /// ShangBing casts these to int: 3 minus the value gives the treatment years, and sorting uses
    /// them.
    /// </summary>
    轻伤,
    重伤,
    致命伤
}

/// <summary>
/// 伤病部位，与 ShuXingType 同序（GetShuXing：手臂→膂力，腰腹→根骨，胸背→体魄，腿脚→身法）
/// </summary>
public enum ShangBingBuWei
{
    手臂,
    腰腹,
    胸背,
    腿脚
}
