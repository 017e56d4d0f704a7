/*
 * Estimates strength by reusing battle code: the private Count builds a BattleJueSe with no
 * callback, fills its zhenqi, lets getAIZhaoShi choose a skill, and combines that skill's damage
 * with the battle speed, maximum HP and defence factor. The public overloads store the rounded
 * value in f_gongli of an NPC row or of ZhuJue. The ZhuJue overload can also append the change to
 * GameResult.
 */
using UnityEngine;

/// <summary>
/// 功力：按战斗里的算法估算角色的强弱
/// 功力 = 每招伤害 × 出手速度 × 血量 ÷ 受伤比例 ÷ 1500
/// 每招伤害 = 膂力 × (0.35 + 0.05 × 招式品阶) + (兵器伤害 + 招式平均威力) × (1 + 精通 / 100)
/// 出手速度 = 7 + 身法 / 200
/// 血量 = 3 × 体魄 + 内功血量 + 防具血量
/// 受伤比例 = 1 - (700 + 4 × 根骨) / 10000（速度、血量、受伤比例和招式都取自BattleJueSe）
/// </summary>
public static class GongLi
{
    const float BiLi = 1500f;

    public static void Count(M_Npc npc)
    {
        npc.f_gongli = Count(new JueSe(npc));
    }

    public static void Count(M_ZhuJue zhuJue)
    {
        Count(zhuJue, true);
    }

    /// <summary>
    /// isShow：把功力的变化写进GameResult（调用者已GameResult.Begin）
    /// </summary>
    public static void Count(M_ZhuJue zhuJue, bool isShow)
    {
        // The old value is read before overwriting so the difference can be reported.
        int old = zhuJue.f_gongli;
        zhuJue.f_gongli = Count(new JueSe(zhuJue));

        if (isShow)
        {
            // The sign is carried by the number itself: +12 is written as "功力 +12", −5 as "功力 -5";
            // no change appends nothing.
            int change = zhuJue.f_gongli - old;
            if (change > 0)
            {
                GameResult.Append("功力 +" + change, ResultType.GOOD);
            }
            else if (change < 0)
            {
                GameResult.Append("功力 " + change, ResultType.BAD);
            }
        }
    }

    /// <summary>
    /// The same formula serves NPCs and ZhuJue because both are first wrapped in a JueSe.
    /// </summary>
    static int Count(JueSe jueSe)
    {
        //战斗里的数值：血量、速度、防御，以及满真气时会用的最强招式
        BattleJueSe battleJueSe = new BattleJueSe(jueSe, 0, BattleJueSeType.ZhuJue, null);
        // Full zhenqi keeps cost from ruling out any skill, so the pick is the one used with a
        // full bar.
        battleJueSe.zhenqi = battleJueSe.maxzhenqi;
        ZhaoShi zhaoShi = battleJueSe.getAIZhaoShi();

        //精通（同BattleJueSe.attack）
        int jingTong;
        // Picks the mastery that matches the chosen skill's weapon: 刀 and 剑 share one value, 枪 and
        // 棍 share another, and 内功 or any value not listed falls to neiGong.
        switch (zhaoShi.bingQi)
        {
            case BingQiType.拳:
                jingTong = jueSe.quanZhang;
                break;
            case BingQiType.刀:
            case BingQiType.剑:
                jingTong = jueSe.daoJian;
                break;
            case BingQiType.枪:
            case BingQiType.棍:
                jingTong = jueSe.qiangBang;
                break;
            case BingQiType.暗器:
                jingTong = jueSe.anQi;
                break;
            default:
                jingTong = jueSe.neiGong;
                break;
        }

        // With lvLi 200, skill rare 1, weapon damage 20, average power 40 and mastery 50: 200 ×
        // 0.40 = 80, plus 60 × 1.5 = 90, giving 170.
        float shangHai = jueSe.lvLi * (0.35f + 0.05f * (int)zhaoShi.rare) + (jueSe.wuQi.shangHai + zhaoShi.AveWeiLi) * (1 + jingTong / 100f);
        // The defence factor is floored at 0.1 so the division below can't blow up or go negative.
        float shouShang = Mathf.Max(0.1f, battleJueSe.getDefence(1));

        // Continuing the example with spd 8, maxhp 1000 and factor 0.9: 170 × 8 × 1000 ÷ 0.9 ÷
        // 1500 ≈ 1007.4, rounded to 1007.
        return Mathf.RoundToInt(shangHai * battleJueSe.spd * battleJueSe.maxhp / shouShang / BiLi);
    }
}
