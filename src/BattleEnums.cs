/// <summary>
/// 战斗角色类型（TouXiangKuang的背景颜色表按此顺序）
/// </summary>
public enum BattleJueSeType
{
    /// <summary>
    /// The explicit 0, 1 and 2 are read as positions in the head-frame colour table, so renumbering
    /// a member changes which colour its characters get.
    /// </summary>
    ZhuJue = 0,
    DuiYou = 1,
    DuiShou = 2
}

/// <summary>
/// 新手战斗演示点的类型
/// </summary>
public enum BattleTutorPointType
{
    位置,
    攻击范围
}

/// <summary>
/// 状态（NO为未填的默认值；其后按Buff.getDesc的顺序，ExtensionMethods.GetBuffTime按此顺序取持续时间，排在表外的为0）
/// </summary>
public enum BuffType
{
    /// <summary>
    /// NO holds the value 0, so an unset BuffType field reads as NO; the members after it are read
    /// by position, so moving one changes the duration and description it gets.
    /// </summary>
    NO,
    猛攻,
    聚气,
    坚守,
    脱臼,
    缚足,
    内伤,
    封穴,
    神速,
    通脉,
    神行,
    寒气,
    烈火,
    目盲,
    中毒,
    散攻,
    专注,
    吸血,
    力贯
}

public enum BuffTarget
{
    Self,
    Target
}

public enum BuffOverlap
{
    StackedLayer
}

public enum BuffCalculateType
{
    Loop
}

/// <summary>
/// 被动（内功被动、连锁被动）
/// </summary>
public enum BeiDongType
{
    NO,
    金钟罩,
    小无相功,
    金雁功,
    乾坤大挪移,
    混元功,
    枯荣禅功,
    玉女心经,
    纯阳无极功,
    日月神教,
    先天气功,
    擒龙功,
    剧毒,
    五毒教,
    五毒神功,
    白驼山,
    化功大法,
    北冥神功,
    九阳神功,
    九阴真经,
    斗转星移,
    吸星大法,
    千变,
    武当派,
    破招,
    丐帮,
    华山派,
    古墓派,
    明教,
    烈焰,
    逍遥派,
    反击,
    玄阴,
    致命,
    纯阳,
    寒冰,
    紫霞神功,
    青龙会,
    阴柔,
    少林寺,
    全真教,
    江湖,
    天龙寺,
    刚猛,
    灵动,
    御气,
    调息,
    突袭,
    化劲,
    护体,
    擒拿
}

/// <summary>
/// 招式范围：扇形（角度、最小/最大半径）、矩形（宽为向前的长度、高为横向宽度）
/// </summary>
public enum AttackAreaType
{
    Squald,
    Square,
    /// <summary>
    /// 扇形 is an alias with the same value as Squald, so the two can't both appear as case labels in
    /// one switch.
    /// </summary>
    扇形 = Squald
}

/// <summary>
/// 挥砍特效（BattleEffect.slashFXPrefabs按此顺序，火球术起为大招，用daZhaoPrefabs）
/// </summary>
public enum SlashFXType
{
    Quan_JiChu,
    Dao_JiChu,
    Jian_JiChu,
    Qiang_JiChu,
    Gun_JiChu,
    AnQi_JiChu,
    /// <summary>
    /// BattleLayer.attackSteps waits 0.7s instead of 0.1s for any value at or after 火球术, so members
    /// added after it also get the longer pause.
    /// </summary>
    火球术
}

/// <summary>
/// 击中特效（BattleEffect.hitFXPrefabs按此顺序）
/// </summary>
public enum FXType
{
    ExplosionNovaSmallFire,
    SwordHitRed,
    SwordHitBlue,
    SwordHitYellow,
    ExplosionNovaSmallBlue,
    BulletExplosionPink
}

/// <summary>
/// 招式按钮的稀有度（与WuGongRare同序，基础为普通；无为空按钮）
/// </summary>
public enum ZhaoShiRare
{
    普通,
    进阶,
    上乘,
    绝门,
    绝世,
    无
}

public enum DamageType
{
    /// <summary>
    /// attackSteps plays the dodge animation only for ShanBi; every other value, HuiFu and ZhongDu
    /// included, plays the hurt sound and hit effect.
    /// </summary>
    Normal,
    ShanBi,
    HuiFu,
    ZhongDu
}

public enum AttackSide
{
    ZhengMian,
    CeMian,
    BeiMian
}
