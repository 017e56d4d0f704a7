/// <summary>
/// 背景音乐，以名字加载 Audio/BGM/名字
/// </summary>
public enum BGM
{
    Main
}

/// <summary>
/// 音效，以名字加载 Audio/SE/名字
/// </summary>
public enum SE
{
    /// <summary>
    /// Member names must match clip files under Audio/SE exactly.
    /// </summary>
    Button,
    Coin,
    DanYao,
    LianGong,
    OK1,
    OK2,
    Page
}
