/// <summary>
/// 结果提示的种类：GOOD 绿色，BAD 红色，NORMAL 不着色
/// </summary>
public enum ResultType
{
    /// <summary>
    /// NORMAL is first, so a default ResultType value is uncolored.
    /// </summary>
    NORMAL,
    GOOD,
    BAD
}
