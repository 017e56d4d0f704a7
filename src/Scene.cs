/// <summary>
/// 场景名，LoadScene.Load 以 "Scenes/" + 名字 加载。
/// </summary>
public enum Scene
{
    /// <summary>
    /// Each name must match a scene file under Scenes/, because the load path is built from it.
    /// </summary>
    StartScene,
    MainScene,
    BattleScene
}
