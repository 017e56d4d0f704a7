/*
 * Gives the hero injuries after losses or events and removes them through cures or pills. Add
 * picks a free body part, a random kind and severity, looks up the amount to subtract in
 * M_GShangBing, lowers stats, stores the exact amounts in the M_ShangBing record and opens an
 * injury quest. ZhiYu reverses those stored amounts. The private switch helpers map a ShuXingType
 * to the matching M_ZhuJue field, with 膂力 as the default branch. GongLi.Count is re-run after
 * every change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主角的伤病
/// 每个部位（手臂/腰腹/胸背/腿脚）同时只有一处伤病，部位对应一项属性（GetShuXing）
/// 伤病的轻重取自M_GShangBing（f_name为程度的名字：擦伤/出血/骨折，淤阻/闭穴/断脉），减少的数值按部位取f_j_lv/f_j_gengu/f_j_tipo/f_j_shenfa
///   外伤：value1 = 属性，value2 = 属性最大值
///   内伤：value1 = 属性最大值，value2 = 寿命（f_j_old）
/// 新的伤病要在年限内去大理找胡青藤治疗（伤病任务），过了年限就成了永久伤病，只能靠丹药治愈
/// </summary>
public static class ShangBing
{
    public class group
    {
        public ShangBingBuWei BuWei;
    }

    //战斗失败后受伤的几率
    const int JiLv = 50;

    /// <summary>
    /// 战斗失败后，有一定几率受伤，返回是否受伤
    /// isGameResult：true 结果写进GameResult（战斗场景回来），false 写进EventResult（随机事件中，看视频可以消除）
    /// </summary>
    public static bool GetShangBing(bool isGameResult = true)
    {
        // The free-part check comes first, so with all four parts injured no roll is made.
        if (CanAddShangBing() && UnityEngine.Random.Range(0, 100) < JiLv)
        {
            // The flag is inverted: isGameResult true means the text goes to GameResult, which is
            // Append with isEvent false.
            Add(!isGameResult);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 还有没受伤的部位
    /// </summary>
    public static bool CanAddShangBing()
    {
        return GetFreeBuWei().Count > 0;
    }

    /// <summary>
    /// 随机事件中受伤（结果写进EventResult）
    /// </summary>
    public static group AddShangBing()
    {
        return Add(true);
    }

    /// <summary>
    /// 治好一处伤病：恢复减少的数值，删除伤病
    /// </summary>
    public static void ZhiYu(M_ShangBing shangBing)
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        ShuXingType shuXing = shangBing.f_buwei.GetShuXing();
        if (shangBing.f_type.Equals(ShangBingType.外伤))
        {
            // f_value2 holds -jian, so negating it gives the full cut back to the maximum.
            AddMax(zhuJue, shuXing, -shangBing.f_value2);
            // Gives back at most the amount that was taken, limited to the room left below the
            // maximum and never negative. For example, jian 30 on an attribute of 20 stored value1
            // -20 and value2 -30; the cure raises the maximum by 30, then the attribute by min(20,
            // max - current).
            AddShuXing(zhuJue, shuXing, Mathf.Max(0, Mathf.Min(-shangBing.f_value1, GetMax(zhuJue, shuXing) - GetShuXingZhi(zhuJue, shuXing))));
        }
        else
        {
            // An internal injury stored -jian in value1 and -f_j_old in value2, so both undo by
            // subtraction.
            AddMax(zhuJue, shuXing, -shangBing.f_value1);
            zhuJue.f_maxold -= shangBing.f_value2;
        }
        shangBing.Delete();
        GongLi.Count(zhuJue, false);
    }

    /// <summary>
    /// 服用治伤的丹药：f_usevalue为能治好的伤病数，先治重的
    /// </summary>
    public static void ChiYao(M_GItem gItem)
    {
        List<M_ShangBing> list = M_ShangBing.FindEntities(entity =>
        {
            if (gItem.f_usetype.Equals(UseType.治愈新的内伤))
                return entity.f_type.Equals(ShangBingType.内伤) && entity.f_nianxian > 0;
            if (gItem.f_usetype.Equals(UseType.治愈新的外伤))
                return entity.f_type.Equals(ShangBingType.外伤) && entity.f_nianxian > 0;
            if (gItem.f_usetype.Equals(UseType.治愈永久内伤))
                return entity.f_type.Equals(ShangBingType.内伤);
            if (gItem.f_usetype.Equals(UseType.治愈永久外伤))
                return entity.f_type.Equals(ShangBingType.外伤);
            return false;
        });
        //永久伤病在前，再按程度由重到轻
        list.Sort((x, y) =>
        {
            // Permanent injuries (f_nianxian not above 0) come first; within each group a higher
            // f_chengdu comes first.
            if ((x.f_nianxian > 0) != (y.f_nianxian > 0))
                return x.f_nianxian > 0 ? 1 : -1;
            return (int)y.f_chengdu - (int)x.f_chengdu;
        });

        // A pill heals at least one injury even when f_usevalue is 0, and never more than were
        // found. With an empty list it heals none, but the quest message is still sent.
        int count = Mathf.Min(list.Count, Mathf.Max(1, (int)gItem.f_usevalue));
        for (int i = 0; i < count; i++)
        {
            GameResult.Append(list[i].f_buwei.ToString() + "的" + list[i].f_type.ToString() + "治好了", ResultType.GOOD);
            ZhiYu(list[i]);
        }
        GameQuest.ReceiveMsg(new QuestMsg("服用丹药"));
    }

    static group Add(bool isEvent)
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        List<ShangBingBuWei> free = GetFreeBuWei();
        // Needs at least one free part, which GetShangBing checks through CanAddShangBing.
        ShangBingBuWei buWei = free[UnityEngine.Random.Range(0, free.Count)];
        ShangBingType type = UnityEngine.Random.Range(0, 2) == 0 ? ShangBingType.外伤 : ShangBingType.内伤;
        int roll = UnityEngine.Random.Range(0, 100);
        // A roll of 0–59 gives 轻伤 (60%), 60–89 gives 重伤 (30%), and 90–99 gives 致命伤 (10%).
        ShangBingChengDu chengDu = roll < 60 ? ShangBingChengDu.轻伤 : (roll < 90 ? ShangBingChengDu.重伤 : ShangBingChengDu.致命伤);

        string name = chengDu.ToShowString(type);
        M_GShangBing gShangBing = M_GShangBing.FindEntity(entity => entity.f_type.Equals(type) && entity.f_name.Equals(name));
        if (gShangBing == null)
        {
            // The table must hold a row whose f_name matches the severity name for this type, or
            // the injury cannot be built.
            throw new Exception("M_GShangBing中没有" + name);
        }

        ShuXingType shuXing = buWei.GetShuXing();
        int jian = GetJian(gShangBing, shuXing);

        M_ShangBing shangBing = M_ShangBing.NewEntity();
        shangBing.f_name = ID.create().ToString();
        shangBing.f_mingcheng = gShangBing.f_chnname;
        shangBing.f_type = type;
        shangBing.f_buwei = buWei;
        shangBing.f_chengdu = chengDu;
        shangBing.f_iscure = false;
        //治疗年限：伤得越重越要早治
        shangBing.f_nianxian = 3 - (int)chengDu;

        Append(buWei.ToString() + "受了" + type.ToString() + "（" + name + "）", isEvent);
        if (type.Equals(ShangBingType.外伤))
        {
            // The current value never drops below zero: an attribute of 20 hit for 30 loses 20,
            // and value1 is then -20 while the maximum still loses 30.
            int value1 = -Mathf.Min(jian, GetShuXingZhi(zhuJue, shuXing));
            shangBing.f_value1 = value1;
            shangBing.f_value2 = -jian;
            AddShuXing(zhuJue, shuXing, value1);
            AddMax(zhuJue, shuXing, -jian);
            // When the attribute was already 0, only the maximum line is shown.
            if (value1 != 0)
                Append(shuXing.ToString() + " " + value1, isEvent);
            Append(shuXing.ToString() + "最大值 -" + jian, isEvent);
        }
        else
        {
            shangBing.f_value1 = -jian;
            shangBing.f_value2 = -gShangBing.f_j_old;
            AddMax(zhuJue, shuXing, -jian);
            zhuJue.f_maxold -= gShangBing.f_j_old;
            Append(shuXing.ToString() + "最大值 -" + jian, isEvent);
            if (gShangBing.f_j_old > 0)
                Append("寿命 -" + gShangBing.f_j_old, isEvent);
        }

        GongLi.Count(zhuJue, false);

        QuestInfo questInfo = new QuestInfo();
        questInfo.questType = QuestType.伤病;
        questInfo.shangBing = shangBing;
        GameQuest.CreateQuest(questInfo);

        group g = new group();
        g.BuWei = buWei;
        return g;
    }

    static List<ShangBingBuWei> GetFreeBuWei()
    {
        List<ShangBingBuWei> free = new List<ShangBingBuWei>();
        foreach (ShangBingBuWei buWei in Enum.GetValues(typeof(ShangBingBuWei)))
        {
            // A part counts as free when no M_ShangBing of any type is on it.
            if (M_ShangBing.FindEntity(entity => entity.f_buwei.Equals(buWei)) == null)
            {
                free.Add(buWei);
            }
        }
        return free;
    }

    static void Append(string text, bool isEvent)
    {
        if (isEvent)
            EventResult.Append(text, ResultType.BAD);
        else
            GameResult.Append(text, ResultType.BAD);
    }

    static int GetJian(M_GShangBing gShangBing, ShuXingType shuXing)
    {
        switch (shuXing)
        {
            case ShuXingType.根骨: return gShangBing.f_j_gengu;
            case ShuXingType.体魄: return gShangBing.f_j_tipo;
            case ShuXingType.身法: return gShangBing.f_j_shenfa;
            default: return gShangBing.f_j_lv;
        }
    }

    static int GetShuXingZhi(M_ZhuJue zhuJue, ShuXingType shuXing)
    {
        switch (shuXing)
        {
            case ShuXingType.根骨: return zhuJue.f_gengu;
            case ShuXingType.体魄: return zhuJue.f_tipo;
            case ShuXingType.身法: return zhuJue.f_shenfa;
            default: return zhuJue.f_lvli;
        }
    }

    static void AddShuXing(M_ZhuJue zhuJue, ShuXingType shuXing, int value)
    {
        switch (shuXing)
        {
            case ShuXingType.根骨: zhuJue.f_gengu += value; break;
            case ShuXingType.体魄: zhuJue.f_tipo += value; break;
            case ShuXingType.身法: zhuJue.f_shenfa += value; break;
            default: zhuJue.f_lvli += value; break;
        }
    }

    //属性最大值 = 999 + f_xxx_max_plus
    static int GetMax(M_ZhuJue zhuJue, ShuXingType shuXing)
    {
        switch (shuXing)
        {
            case ShuXingType.根骨: return 999 + zhuJue.f_gengu_max_plus;
            case ShuXingType.体魄: return 999 + zhuJue.f_tipo_max_plus;
            case ShuXingType.身法: return 999 + zhuJue.f_shenfa_max_plus;
            default: return 999 + zhuJue.f_lvli_max_plus;
        }
    }

    static void AddMax(M_ZhuJue zhuJue, ShuXingType shuXing, int value)
    {
        switch (shuXing)
        {
            case ShuXingType.根骨: zhuJue.f_gengu_max_plus += value; break;
            case ShuXingType.体魄: zhuJue.f_tipo_max_plus += value; break;
            case ShuXingType.身法: zhuJue.f_shenfa_max_plus += value; break;
            default: zhuJue.f_lvli_max_plus += value; break;
        }
    }
}
