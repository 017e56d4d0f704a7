/*
 * Keeps a name-keyed table of WuGongBase settings and default values for each weapon type.
 * GetWuGong builds a new WuGong from a table entry and adds the move data only when hasZhaoShi is
 * set. Three switch lookups map each BingQiType to a default hit value, delay and base power, with
 * a fallback value for unlisted types. WuGongBuff marks its buff as helpful or harmful when
 * constructed, and WuGongPassive pairs a passive type with a value.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public static class WuGongManager {
    private static Dictionary<string, WuGongBase> _wuGongList;

    static WuGongManager() {
    }

    public static WuGong GetWuGong(string name) {
        // The dictionary indexer throws KeyNotFoundException for an unknown name, so callers may
        // pass only names that are in the table.
        WuGongBase wgb = _wuGongList[name];
        // Each call builds a new WuGong from the stored entry's name, weapon type, rarity and move
        // flag.
        WuGong wg = new WuGong(wgb.name,wgb.bingQiType, wgb.rare, wgb.hasZhaoShi);
        if (wgb.hasZhaoShi) {
            wg.setZhaoShi(wgb.cost, wgb.attackArea, wgb.buffs, wgb.weili, wgb.delay, wgb.zhaoShiMingZhong, wgb.slashFX,wgb.zhaoShiFX);
        }
        return wg;
    }

    /// <summary>
    /// 获得普通攻击命中
    /// </summary>
    /// <param name="BingQiType"></param>
    /// <returns></returns>
    public static float getCommonMingZhong(BingQiType BingQiType) {
        // Listed types range from 80 to 95, and unlisted types fall back to 100, the highest value
        // here. For example, a 剑 attack reads 90.
        switch (BingQiType) {
            case BingQiType.拳:
                return 95;
            case BingQiType.剑:
                return 90;
            case BingQiType.刀:
                return 80;
            case BingQiType.枪:
                return 85;
            case BingQiType.棍:
                return 90;
            case BingQiType.暗器:
                return 80;
            default:
                return 100;
        }
    }

    /// <summary>
    /// Delays run from 330 for 拳 to 750 for 暗器, and unlisted types get 500; the unit is not defined
    /// here.
    /// </summary>
    public static int getCommonDelay(BingQiType BingQiType) {
        switch (BingQiType) {
            case BingQiType.拳:
                return 330;
            case BingQiType.剑:
                return 360;
            case BingQiType.刀:
                return 445;
            case BingQiType.枪:
                return 500;
            case BingQiType.棍:
                return 400;
            case BingQiType.暗器:
                return 750;
            default:
                return 500;
        }
    }

    /// <summary>
    /// 暗器 has the largest base power, 83.06. Unlisted types fall back to 18, just below 剑's 18.08.
    /// </summary>
    public static float getJiChuWeiLi(BingQiType BingQiType) {
        switch (BingQiType) {
            case BingQiType.拳:
                return 11.12f;
            case BingQiType.剑:
                return 18.08f;
            case BingQiType.刀:
                return 49.75f;
            case BingQiType.枪:
                return 56.42f;
            case BingQiType.棍:
                return 27.07f;
            case BingQiType.暗器:
                return 83.06f;
            default:
                return 18;
        }
    }
}

/// <summary>
/// 武功配置
/// </summary>
public class WuGongBase {
    /// <summary>
    /// 武功名称
    /// </summary>
    public string name;
    /// <summary>
    /// 兵器类型
    /// </summary>
    public BingQiType bingQiType;
    /// <summary>
    /// 固定威力
    /// </summary>
    public float weili;
    /// <summary>
    /// 武功附加状态1
    /// </summary>
    public List<WuGongBuff> buffs;
    /// <summary>
    /// 武功被动技能
    /// </summary>
    public List<WuGongPassive> passives;
    /// <summary>
    /// 武功稀有度
    /// </summary>
    public WuGongRare rare;
    /// <summary>
    /// 招式范围
    /// </summary>
    public ZhaoShiAttackArea attackArea;
    /// <summary>
    /// 是否有招式
    /// </summary>
    public bool hasZhaoShi;
    /// <summary>
    /// 招式消耗真气
    /// </summary>
    public int cost;
    /// <summary>
    /// 招式延迟时间
    /// </summary>
    public float delay;
    /// <summary>
    /// 招式技能动画
    /// </summary>
    public FXType zhaoShiFX;
    /// <summary>
    /// 招式刀光动画
    /// </summary>
    public SlashFXType slashFX;
    /// <summary>
    /// 招式命中
    /// </summary>
    public float zhaoShiMingZhong;

    /// <summary>
    /// Sets only the identity fields. Power, cost, delay, lists and effects keep their default
    /// values (0, null or the first enum value) until setZhaoShi runs.
    /// </summary>
    public WuGongBase(string Name, BingQiType BingQiType, WuGongRare Rare, bool HasZhaoShi) {
        name = Name;
        bingQiType = BingQiType;
        rare = Rare;
        hasZhaoShi = HasZhaoShi;
    }

    /// <summary>
    /// Assigns all move settings at once. The buff and passive lists are stored by reference, so
    /// later changes to the passed lists show up here.
    /// </summary>
    public void setZhaoShi(float Weili, int Cost, float Delay, List<WuGongBuff> WuGongBuffs, List<WuGongPassive> wuGongPassives,
        ZhaoShiAttackArea AttackArea, float ZhaoShiMingZhong, SlashFXType slashFXType, FXType fXType) {
        weili = Weili;
        cost = Cost;
        delay = Delay;
        buffs = WuGongBuffs;
        passives = wuGongPassives;
        attackArea = AttackArea;
        zhaoShiFX = fXType;
        zhaoShiMingZhong = ZhaoShiMingZhong;
        slashFX = slashFXType;
    }
}

public class WuGongBuff {
    public BuffType buffType;
    public BuffTarget buffTarget;
    public int layers;
    public int times;
    /// <summary>
    /// Defaults to harmful. The constructor clears it only for the six listed types, so any other
    /// BuffType counts as a debuff.
    /// </summary>
    public bool isDebuff = true;

    public WuGongBuff(BuffType type, BuffTarget target, int layer, int time) {
        buffType = type;
        buffTarget = target;
        layers = layer;
        times = time;

        if (type == BuffType.吸血
            || type == BuffType.坚守
            || type == BuffType.神速
            || type == BuffType.神行
            || type == BuffType.聚气
            || type == BuffType.专注
            ) {
            isDebuff = false;
        }
    }
}

public class WuGongPassive {
    public BeiDongType type;
    public int value;

    /// <summary>
    /// The meaning of value depends on the passive type and is not interpreted here.
    /// </summary>
    public WuGongPassive(BeiDongType beiDongType, int beigongvalue) {
        type = beiDongType;
        value = beigongvalue;
    }
}
