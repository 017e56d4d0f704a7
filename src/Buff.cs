/*
 * Models a timed status effect on a BattleJueSe and recycles instances through a static stack.
 * createBuff fills a pooled instance from a WuGongBuff, buffOnCreate applies the stat change, and
 * roudingBuff is the per-tick step that deals poison damage and counts time down to isFinish.
 * buffOnUpdate merges a re-application into a buff already present, and buffOnFinish undoes the
 * change and returns the instance to the pool. Most effects multiply a stat by a layer-based
 * factor on create and divide by the same factor on finish, so layer has to stay unchanged between
 * those two calls except through buffOnUpdate.
 */
using System.Collections.Generic;
using UnityEngine;
public class Buff
{
    public BuffType BuffType;
    /// <summary>
    /// Stack count. Every effect factor, the poison damage and the text from getDesc scale with it.
    /// </summary>
    public int layer;
	/// <summary>
	/// Remaining ticks. roudingBuff subtracts one per call and sets isFinish once it reaches zero
	/// or below.
	/// </summary>
	public int time;
	public float Num;
	public bool isFinish=false;
    /// <summary>
    /// 由对象池创建
    /// </summary>
    public static Buff Create()
    {
        // An empty pool allocates a new instance. Otherwise the most recently returned instance is
        // reused.
        if (poolCache.Count < 1)
        {
            return new Buff();
        }
        return poolCache.Pop();
    }
    /// <summary>
    /// 推入对象池
    /// </summary>
    private static void Push(Buff pool)
    {
        poolCache.Push(pool);
    }
    public void Clear()
    {
        // Once this runs, Create may hand the same instance out again, so the caller must drop its
        // reference.
        Push(this);
    }
    private static Stack<Buff> poolCache = new Stack<Buff>();
    /// <summary>
    /// 计算方式
    /// </summary>
    public BuffCalculateType BuffCalculate = BuffCalculateType.Loop;
    /// <summary>
    /// 叠加类型
    /// </summary>
    public BuffOverlap BuffOverlap=BuffOverlap.StackedLayer;
    /// <summary>
    /// 执行频率，单位秒
    /// </summary>
    public float CallFrequency=1f;
    /// <summary>
    /// 是否有Icon
    /// </summary>
    public bool hasIcon=true;
    /// <summary>
    /// 是否是负面效果
    /// </summary>
    public bool isDebuff=false;
    /// <summary>
    /// 效果参数
    /// </summary>
    private BuffParam param;
    /// <summary>
    /// Multiplier on poison and 烈火 amounts. Passive.onGiveBuff raises it, and createBuff resets it
    /// to 1.
    /// </summary>
    public float passiveParam = 1;
    /// <summary>
    /// Fields not assigned here, such as CallFrequency, hasIcon or Num, carry over from the
    /// previous use when Create returns a pooled instance. A fresh BuffParam is always attached, so
    /// pooled state in param never leaks.
    /// </summary>
    public static Buff createBuff(WuGongBuff wgBuff)
    {
        Buff buff = Buff.Create();
        buff.BuffType = wgBuff.buffType;
        buff.layer = wgBuff.layers;
        buff.time = wgBuff.times;
        buff.isDebuff = wgBuff.isDebuff;
        buff.isFinish = false;
        buff.passiveParam = 1;
        buff.param = new BuffParam();
        return buff;
    }
    public void roudingBuff(BattleJueSe jueSe)
    {
        switch (BuffType)
        {
            case BuffType.中毒:
                // IntParam counts ticks for poison; buffOnCreate sets it to 0. Damage lands on
                // every tenth tick.
                param.IntParam++;
                if (param.IntParam % 10 == 0)
                {
                    // Damage is round(3 × passiveParam × layer): layer 2 with passiveParam 1.5
                    // gives 9.
                    jueSe.hp -=Mathf.RoundToInt( 3*passiveParam*layer);
                    // Poison alone cannot kill: hp is clamped to at least 1.
                    if (jueSe.hp < 1)
                    {
                        jueSe.hp = 1;
                    }
                    AttackResult buffResult = new AttackResult();
                    buffResult.Damage =Mathf.RoundToInt(3*passiveParam*layer);
                    buffResult.damageType = DamageType.ZhongDu;
                    buffResult.side = AttackSide.ZhengMian;
                    jueSe.buffCallOnRouding(BuffType.中毒, buffResult);
                }
                break;
        }
        // Every buff type counts down here, whether or not it has a tick effect.
        time--;
        if (time<=0)
        {
            this.isFinish = true;
        }
    }
    public void buffOnCreate(BattleJueSe jueSe)
    {
        switch (BuffType)
        {
            case BuffType.封穴:
                // The current speed is saved in this buff's param so buffOnFinishNoClear can
                // restore it exactly after speed is forced to 0.
                param.FloatParam = jueSe.spd;
                jueSe.spd = 0;
                break;
            case BuffType.内伤:
                // Multiplicative factor 1 − 0.1 × layer. Layer 3 scales defenceRate by 0.7, and
                // the finish step divides by 0.7 to restore it.
                jueSe.defenceRate *= 1 - 0.1f * layer;
                break;
            case BuffType.寒气:
                jueSe.spd *= 1 - 0.1f * layer;
                break;
            case BuffType.坚守:
                jueSe.defenceRate *= 1 + 0.1f * layer;
                break;
            case BuffType.散攻:
                param.FloatParam = jueSe.zhenqiUp;
                jueSe.zhenqiUp = 0;
                break;
            case BuffType.目盲:
                jueSe.mingZhongRate *= (1 - 0.1f * layer);
                break;
            case BuffType.神速:
                jueSe.spd *= 1 + 0.1f * layer;
                break;
            case BuffType.神行:
                // Movement effects use 0.2 per layer, twice the step of the others. Layer 2 scales
                // moveRange by 1.4.
                jueSe.moveRange *= 1 + 0.2f * layer;
                break;
            case BuffType.缚足:
                jueSe.moveRange *= 1 - 0.2f * layer;
                break;
            case BuffType.脱臼:
                jueSe.attackRate *= 1 - 0.1f * layer;
                break;
            case BuffType.聚气:
                jueSe.zhenqiUp *= 1 + 0.1f * layer;
                break;
            case BuffType.猛攻:
                jueSe.attackRate *= 1 + 0.1f * layer;
                break;
            case BuffType.中毒:
                param.IntParam = 0;
                break;
            case BuffType.烈火:
                // An additive effect: hurtPlus rises by round(12 × passiveParam × layer), and the
                // finish step subtracts the same rounded amount.
                jueSe.hurtPlus += Mathf.RoundToInt (12 * passiveParam* layer);
                break;
            case BuffType.专注:
                break;
            default:
                break;
        }
    }
    public void buffOnFinish(BattleJueSe jueSe)
    {
        buffOnFinishNoClear(jueSe);
        // The effect is undone before the instance goes back to the pool.
        Clear();
    }
    /// <summary>
    /// Mirrors buffOnCreate case by case: it divides by the same factor or restores the saved
    /// value. buffOnUpdate uses it on its own so the instance can stay active.
    /// </summary>
    private void buffOnFinishNoClear(BattleJueSe jueSe)
    {
        switch (BuffType)
        {
            case BuffType.内伤:
                jueSe.defenceRate /= 1 - 0.1f * layer;
                break;
            case BuffType.寒气:
                jueSe.spd /= 1 - 0.1f * layer;
                break;
            case BuffType.坚守:
                jueSe.defenceRate /= 1 + 0.1f * layer;
                break;
            case BuffType.散攻:
                jueSe.zhenqiUp = param.FloatParam;
                break;
            case BuffType.目盲:
                jueSe.mingZhongRate /= (1 - 0.1f * layer);
                break;
            case BuffType.神速:
                jueSe.spd /= 1 + 0.1f * layer;
                break;
            case BuffType.神行:
                jueSe.moveRange /= 1 + 0.2f * layer;
                break;
            case BuffType.缚足:
                jueSe.moveRange /= 1 - 0.2f * layer;
                break;
            case BuffType.脱臼:
                jueSe.attackRate /= 1 - 0.1f * layer;
                break;
            case BuffType.聚气:
                jueSe.zhenqiUp /= 1 + 0.1f * layer;
                break;
            case BuffType.猛攻:
                jueSe.attackRate /= 1 + 0.1f * layer;
                break;
            case BuffType.封穴:
                jueSe.spd = param.FloatParam;
                break;
            case BuffType.中毒:
                break;
            case BuffType.烈火:
                jueSe.hurtPlus -= Mathf.RoundToInt(12 * passiveParam * layer);
                break;
            case BuffType.专注:
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// A re-application takes effect only when its layer is at least the current one; a weaker one
    /// is ignored. newBuff is not returned to the pool here.
    /// </summary>
    public void buffOnUpdate(Buff newBuff, BattleJueSe jueSe)
    {
        if (newBuff.layer >= this.layer)
        {
            // An active 封穴 is never refreshed: its layer and time stay as first applied.
            if (this.BuffType.Equals(BuffType.封穴) == false)
            {
                switch (BuffType)
                {
                    case BuffType.中毒:
                        // Poison has no stat change to swap. It only takes the new layer and time,
                        // and the tick counter in param keeps running.
                        break;
                    default:
                        // The old factor is removed before newBuff's factor is applied.
                        // newBuff.buffOnCreate uses newBuff's layer, which this buff then copies,
                        // so the later finish divides by the matching factor.
                        buffOnFinishNoClear(jueSe);
                        newBuff.buffOnCreate(jueSe);
                        break;
                }
                layer = newBuff.layer;
                time = newBuff.time;
            }
        }
    }
    public void onGetBuff(Buff buff)
    {
        // A 通脉 buff turns an incoming 封穴 into BuffType.NO. That type falls to the default branch
        // of every switch here and changes nothing.
        if (this.BuffType==BuffType.通脉)
        {
            if (buff.BuffType.Equals(BuffType.封穴))
            {
                buff.BuffType = BuffType.NO;
            }
        }
    }
    public string getDesc()
    {
        var result = "";
        switch (BuffType)
        {
            case BuffType.猛攻:
                // The number is layer followed by a literal "0%", so layer 3 shows as 30%.
                result = "伤害提升"+layer+"0%。";
                break;
            case BuffType.聚气:
                result = "真气回复速度提升" + layer + "0%。";
                break;
            case BuffType.坚守:
                result = "防御提升" + layer + "0%。";
                break;
            case BuffType.脱臼:
                result = "伤害降低" + layer + "0%。";
                break;
            case BuffType.缚足:
                // Layer is doubled to match the 0.2 step: layer 2 shows as 40%.
                result = "移动距离降低" + (layer*2) + "0%。";
                break;
            case BuffType.内伤:
                result = "防御降低" + layer + "0%。";
                break;
            case BuffType.封穴:
                result = "一段时间无法行动。";
                break;
            case BuffType.神速:
                result = "速度提升" + layer + "0%。";
                break;
            case BuffType.通脉:
                result = "一段时间内不会被封穴。";
                break;
            case BuffType.神行:
                result = "移动距离提升" + (layer*2) + "0%。";
                break;
            case BuffType.寒气:
                result = "速度降低" + layer + "0%。";
                break;
            case BuffType.烈火:
                result = "受伤时额外失去" + Mathf.RoundToInt(layer * 12 * passiveParam) + "点体力。";
                break;
            case BuffType.目盲:
                result = "命中率降低" + layer + "0%。";
                break;
            case BuffType.中毒:
                result = "持续失去" + Mathf.RoundToInt(layer * 3 * passiveParam) + "点体力。";
                break;
            case BuffType.散攻:
                result = "一段时间无法回复真气。";
                break;
            default:
                break;
        }
        return result;
    }
}
/// <summary>
/// Per-buff scratch state: IntParam is the poison tick counter, and FloatParam holds the stat saved
/// by 封穴 or 散攻.
/// </summary>
public class BuffParam
{
    public int IntParam;
    public float FloatParam;
}
/// <summary>
/// Marked serializable so Unity can store its public fields.
/// </summary>
[System.Serializable]
public class BuffBase
{
    public BuffType BuffType;
    public float Time;
    public float Num;
}
