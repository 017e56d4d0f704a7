/// <summary>
/// 战斗角色回调（由BattleLayer实现）
/// </summary>
public interface IBattleJueSeCall
{
    //角色进度到头，轮到行动
    void jueSeAction(BattleJueSe jueSe);
    //主角真气变化
    void updateTopZhenqi();
    //角色状态变化（血量、状态）
    void updateJueSeStatus(BattleJueSe jueSe);
    //角色进度变化
    void updateRound(BattleJueSe jueSe);
    //状态在回合中生效（如中毒掉血）
    void buffOnRouding(BattleJueSe jueSe, BuffType buffType, object buffParam);
}
