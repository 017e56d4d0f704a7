using UnityEngine;

/// <summary>
/// 功力：按战斗里的算法估算角色的强弱
/// 功力 = 每招伤害 × 出手速度 × 血量 ÷ 受伤比例 ÷ 1500
/// 每招伤害 = 膂力 × (0.35 + 0.05 × 招式品阶) + (兵器伤害 + 招式平均威力) × (1 + 精通 / 100)
/// 出手速度 = 7 + 身法 / 200
/// 血量 = 3 × 体魄 + 内功血量 + 防具血量
/// 受伤比例 = 1 - (700 + 4 × 根骨) / 10000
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
        int old = zhuJue.f_gongli;
        zhuJue.f_gongli = Count(new JueSe(zhuJue));

        if (isShow)
        {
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

    static int Count(JueSe jueSe)
    {
        BingQiType bingQi = jueSe.wuQi.bingQi;

        //最大真气，招式消耗不能超过它（同BattleJueSe）
        int maxZhenQi = 4 + Mathf.FloorToInt(jueSe.neiGong / 15);

        //基础招式
        WuGongRare rare = WuGongRare.基础;
        float weiLi = new ZhaoShi(bingQi).AveWeiLi;
        int hpNeiGong = 0;
        foreach (WuGong wuGong in jueSe.wuGongs)
        {
            if (wuGong.hasZhaoShi)
            {
                if (wuGong.bingQi == bingQi && wuGong.cost <= maxZhenQi && wuGong.avgWeili > weiLi)
                {
                    weiLi = wuGong.avgWeili;
                    rare = wuGong.rare;
                }
            }
            else if (wuGong.hp > hpNeiGong)
            {
                hpNeiGong = wuGong.hp;
            }
        }

        int jingTong;
        switch (bingQi)
        {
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
                jingTong = jueSe.quanZhang;
                break;
        }

        float shangHai = jueSe.lvLi * (0.35f + 0.05f * (int)rare) + (jueSe.wuQi.shangHai + weiLi) * (1 + jingTong / 100f);
        float suDu = 7f + jueSe.shenFa / 200f;
        float xueLiang = 3 * jueSe.tiPo + hpNeiGong + jueSe.fangJu.xueLiang;
        float shouShang = Mathf.Max(0.1f, 1 - (700 + 4f * jueSe.jinGu) / 10000f);

        return Mathf.RoundToInt(shangHai * suDu * xueLiang / shouShang / BiLi);
    }
}
