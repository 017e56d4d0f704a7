/// <summary>
/// 场景之间传递的参数
/// </summary>
public static class ScenesParam {
    //战斗结束回到MainScene时，GameBattle按它结算
    public static BattleInfo battleInfo;
    //BattleScene按它布阵
    public static BattleParams battleParams;
    //死亡后回到StartScene时的参数
    public static StartInfo startInfo;

    /// <summary>
    /// Result of a battle, carried back to MainScene. isWin is not set by either constructor and
    /// starts false.
    /// </summary>
    public class BattleInfo {
        public BattleType type;
        public M_Npc npc;
        public string missionMsg;
        public bool isWin;

        /// <summary>
        /// Battles without a mission message get an empty string.
        /// </summary>
        public BattleInfo(BattleType type, M_Npc npc) : this(type, npc, "") {
        }

        public BattleInfo(BattleType type, M_Npc npc, string missionMsg) {
            this.type = type;
            this.npc = npc;
            this.missionMsg = missionMsg;
        }
    }

    /// <summary>
    /// Everything BattleScene needs to set up a fight. The three flags are not constructor
    /// parameters and start false.
    /// </summary>
    public class BattleParams {
        public JueSe zhuJue;
        public JueSe[] duiYou;
        public JueSe[] duiShou;
        public BattleBackGround backGround;
        //新手教学战斗
        public bool isTutor;
        //看广告后，真气开场即满
        public bool isMaxZhenQi;
        //看广告请来高手后再战
        public bool isReBattle;

        public BattleParams(JueSe zhuJue, JueSe[] duiYou, JueSe[] duiShou, BattleBackGround backGround) {
            this.zhuJue = zhuJue;
            this.duiYou = duiYou;
            this.duiShou = duiShou;
            this.backGround = backGround;
        }
    }

    /// <summary>
    /// Passed back to StartScene after death. isNewGame is set only through the field.
    /// </summary>
    public class StartInfo {
        //这一世得到的经脉点数
        public int point;
        public bool isNewGame;

        public StartInfo(int point) {
            this.point = point;
        }
    }
}
