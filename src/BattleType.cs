/// <summary>
/// 战斗种类，顺序同 GameBattle.Start
/// </summary>
public enum BattleType
{
    /// <summary>
    /// Append new kinds at the end; reordering shifts the ordinals GameBattle.Start depends on.
    /// </summary>
    切磋,
    袭击,
    野怪,
    任务,
    事件,
    秘境
}

/// <summary>
/// 战斗背景，序号对应 BattleContent.background_sprs
/// </summary>
public enum BattleBackGround
{
    野外,
    室内
}
