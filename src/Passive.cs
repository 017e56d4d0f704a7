/*
 * Turns one passive skill of a BattleJueSe into behaviour in battle. One onCreate overload builds
 * it from a WuGongPassive using the integer Value, the other from an M_GLianSuo using Float1 and
 * Float2, and each applies any permanent stat change at once. The remaining effects run through
 * hook methods the battle code calls at set points. onAttackBefore and onHurtBefore adjust a
 * shared AttackAddition, onAttackAfter, onHurt and onUseZhaoShi react to outcomes, and onGiveBuff
 * and onGetBuff rewrite a Buff before it takes hold. IntParam carries state between calls, such as
 * the last seen hp, a one-time revive flag or a stack count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class Passive
{
    /// <summary>
    /// Selects the branch in every switch below; types with no case in a method do nothing there.
    /// </summary>
    public BeiDongType Type;
    /// <summary>
    /// Percentage or amount from a WuGongPassive. The M_GLianSuo overload leaves it at 0.
    /// </summary>
    public int Value;

    /// <summary>
    /// Float1 and Float2 are set only by the M_GLianSuo overload.
    /// </summary>
    public float Float1 = 0;
    public float Float2 =0;
    /// <summary>
    /// Owner of the passive. In the attack hooks it is the attacker, and in the hurt hooks it is
    /// the one being hit.
    /// </summary>
    public BattleJueSe JueSe;

    public int IntParam = 0;

    public static Passive onCreate(BattleJueSe jueSe,WuGongPassive wuGongPassive)
    {
        Passive passive = new Passive();
        passive.Type = wuGongPassive.type;
        passive.Value = wuGongPassive.value;
        passive.JueSe = jueSe;
        switch (passive.Type)
        {
            case BeiDongType.金钟罩:
                jueSe.hurtPlus -= passive.Value;
                break;
            case BeiDongType.小无相功:
                // chuantou is overwritten rather than scaled: Value 30 gives 0.7.
                jueSe.chuantou = 1 - passive.Value / 100f;
                break;
            case BeiDongType.金雁功:
                // Value 20 scales moveRange by 120/100, that is 1.2.
                jueSe.moveRange = jueSe.moveRange * (100 + passive.Value) / 100;
                break;
            case BeiDongType.乾坤大挪移:
                // Value 25 multiplies shanBiRate by 0.75.
                jueSe.shanBiRate *= (100 - passive.Value) / 100f;
                break;
            case BeiDongType.混元功:
                // zhenqi and zhenqiF are kept in step throughout this class: zhenqiF holds the
                // fractional amount and zhenqi its whole part.
                jueSe.zhenqi += 1;
                jueSe.zhenqiF += 1;
                break;
            case BeiDongType.枯荣禅功:
                // −1 marks "not yet seen". The first onRounding call replaces it with maxhp before
                // any comparison.
                passive.IntParam = -1;
                break;
            case BeiDongType.玉女心经:
                passive.IntParam = -1;
                break;
            case BeiDongType.纯阳无极功:
                break;
            case BeiDongType.日月神教:
                break;
            case BeiDongType.先天气功:
                break;
            case BeiDongType.擒龙功:
                break;
            case BeiDongType.剧毒:
                break;
            case BeiDongType.五毒教:
                break;
            case BeiDongType.五毒神功:
                break;
            case BeiDongType.白驼山:
                break;
            case BeiDongType.化功大法:
                break;
            case BeiDongType.北冥神功:
                break;
            case BeiDongType.九阳神功:
                break;
            case BeiDongType.九阴真经:
                break;
            case BeiDongType.斗转星移:
                break;
            case BeiDongType.吸星大法:
                break;
            case BeiDongType.千变:
                break;
            case BeiDongType.武当派:
                break;
            case BeiDongType.破招:
                break;
            case BeiDongType.丐帮:
                break;
            case BeiDongType.华山派:
                break;
            case BeiDongType.古墓派:
                break;
            case BeiDongType.明教:
                break;
            case BeiDongType.烈焰:
                break;
            case BeiDongType.逍遥派:
                break;
            case BeiDongType.反击:
                break;
            case BeiDongType.玄阴:
                break;
            case BeiDongType.致命:
                break;
            case BeiDongType.纯阳:
                break;
            case BeiDongType.寒冰:
                break;
            case BeiDongType.紫霞神功:
                // Counts the attack-rate stacks that onUseZhaoShi has added, up to 3.
                passive.IntParam = 0;
                break;
            case BeiDongType.青龙会:
                break;
            case BeiDongType.阴柔:
                break;
            default:
                break;
        }
        return passive;
    }
    public static Passive onCreate(BattleJueSe jueSe, M_GLianSuo lianSuo)
    {
        Passive passive = new Passive();
        passive.Type = lianSuo.f_beidong;
        passive.Float1 = lianSuo.f_value1;
        passive.Float2 = lianSuo.f_value2;
        passive.JueSe = jueSe;
        switch (passive.Type)
        {
            case BeiDongType.少林寺:
                // Each attribute gains f_value1 and hp gains three times that. maxhp is then set
                // to the new current hp, and speed is recomputed from shenFa: shenFa 400 gives 7 +
                // 2 = 9.
                jueSe.jueSe.lvLi += (int)lianSuo.f_value1;
                jueSe.jueSe.jinGu += (int)lianSuo.f_value1;
                jueSe.jueSe.tiPo += (int)lianSuo.f_value1;
                jueSe.jueSe.shenFa += (int)lianSuo.f_value1;
                jueSe.hp = jueSe.hp + (int)lianSuo.f_value1 * 3;
                jueSe.maxhp = jueSe.hp;
                jueSe.spd = 7 + jueSe.jueSe.shenFa / 200f;
                break;
            case BeiDongType.全真教:
                jueSe.zhenqi += (int)lianSuo.f_value1;
                jueSe.zhenqiF += lianSuo.f_value1;
                // Both zhenqi fields are clamped together so they stay in step.
                if (jueSe.zhenqi > jueSe.maxzhenqi)
                {
                    jueSe.zhenqi = jueSe.maxzhenqi;
                    jueSe.zhenqiF = jueSe.maxzhenqi;
                }
                break;
            case BeiDongType.江湖:
                jueSe.shanBiRate *= (100 - lianSuo.f_value1) / 100f;
                break;
            case BeiDongType.天龙寺:
                foreach (ZhaoShi item in jueSe.zhaoshi)
                {
                    if (item.LianSuo_MP == LianSuo_MP.天龙寺)
                    {
                        // This changes the shared ZhaoShi objects in jueSe.zhaoshi. weiLi 50 with
                        // f_value1 10 becomes 55, and cost drops by 1.
                        item.weiLi = Mathf.Round(item.weiLi * (1 + lianSuo.f_value1 / 100f));
                        item.cost = item.cost - 1;
                    }
                }
                break;
            case BeiDongType.刚猛:
                foreach (ZhaoShi item in jueSe.zhaoshi)
                {
                    if (item.LianSuo_FG1 == LianSuo_FG.刚猛 || item.LianSuo_FG2 == LianSuo_FG.刚猛)
                    {
                        item.weiLi = Mathf.Round(item.weiLi * (1 + lianSuo.f_value1 / 100f));
                        item.cost = item.cost - 1;
                    }
                }
                break;
            case BeiDongType.灵动:
                jueSe.moveRange *= 1 + lianSuo.f_value1 / 100f;
                // f_value2 20 multiplies delayRate by 0.8.
                jueSe.delayRate *= (100 - lianSuo.f_value2) / 100f;
                break;
            case BeiDongType.御气:
                foreach (ZhaoShi item in jueSe.zhaoshi)
                {
                    if (item.rare == WuGongRare.基础 && (item.bingQi == BingQiType.刀 || item.bingQi == BingQiType.剑 || item.bingQi == BingQiType.拳))
                    {
                        // Only basic 刀, 剑 and 拳 moves get longer reach: max 4 with f_value1 50
                        // becomes 6.
                        item.attackArea.squaldParam.max = Mathf.RoundToInt(item.attackArea.squaldParam.max * (100 + lianSuo.f_value1) / 100);
                    }
                }
                break;
            case BeiDongType.调息:
                jueSe.zhenqiUp = jueSe.zhenqiUp * (100 + lianSuo.f_value1) / 100;
                break;
            case BeiDongType.突袭:
                foreach (ZhaoShi item in jueSe.zhaoshi)
                {
                    if (item.rare == WuGongRare.基础)
                    {
                        if (item.bingQi == BingQiType.暗器)
                        {
                            item.attackArea.squaldParam.isFill = true;
                        }
                    }
                }
                break;
            case BeiDongType.化劲:
                // Only passives already in jueSe.passives are raised, so this has to be created
                // after them. Value 20 with f_value1 50 becomes 30.
                foreach (Passive item in jueSe.passives)
                {
                    if (item.Type == BeiDongType.化功大法 || item.Type == BeiDongType.北冥神功 || item.Type == BeiDongType.吸星大法)
                    {
                        item.Value += Mathf.RoundToInt(item.Value * lianSuo.f_value1 / 100);
                    }
                }
                break;
            default:
                break;
        }
        return passive;
    }
    public void onActionFinish()
    {
        switch (Type)
        {
            case BeiDongType.纯阳无极功:
                // regHp is raised to at least Value and never lowered.
                JueSe.regHp = Mathf.Max(JueSe.regHp, Value);
                break;
            default:
                break;
        }
    }

    public void onAttackBefore(AttackAddition addition, BattleJueSe defender, BattleAction action,float angle)
    {
        switch (Type)
        {
            case BeiDongType.武当派:
                if (action.zhaoShi.rare == WuGongRare.基础 && (action.zhaoShi.bingQi == BingQiType.拳 || action.zhaoShi.bingQi == BingQiType.剑))
                {
                    addition.attackPlus += (int)Float1;
                }
                break;
            case BeiDongType.丐帮:
                if (action.zhaoShi.rare != WuGongRare.基础 && UnityEngine.Random.Range(0, 100) < Float1)
                {
                    // The extra 脱臼 has Float2 layers and is added only when the move carries no 脱臼
                    // buff of at least that many layers.
                    WuGongBuff buff = new WuGongBuff(BuffType.脱臼, BuffTarget.Target, (int)Float2, BuffType.脱臼.GetBuffTime());
                    bool flag = true;
                    if (action.zhaoShi.buffs.Count > 0)
                    {
                        foreach (WuGongBuff item in action.zhaoShi.buffs)
                        {
                            if (item.buffType == buff.buffType && item.layers >= buff.layers)
                            {
                                flag = false;
                                break;
                            }
                        }
                    }
                    if (flag)
                    {
                        addition.buffs.Add(buff);
                    }
                }
                break;
            case BeiDongType.华山派:
                if (action.zhaoShi.bingQi == BingQiType.剑)
                {
                    addition.attackRate += Float1 / 100f;
                }
                break;
            case BeiDongType.古墓派:
                if (defender.jueSe.sex == Sex.男)
                {
                    addition.attackRate += Float1 / 100f;
                }
                break;
            case BeiDongType.日月神教:
                // Any angle of at least 45 degrees adds Float1/100 to cebeiRate.
                if (angle>=135)
                {
                    addition.cebeiRate += Float1 / 100f;
                }else if (angle >= 45)
                {
                    addition.cebeiRate += Float1 / 100f;
                }
                break;
            case BeiDongType.青龙会:
                int Zq_gongLi = this.JueSe.gongLi;
                // With more gongLi than the defender, the kill chance is (difference ÷ own gongLi)
                // × Float1, capped at 0.2 × Float1. Own 100 against 50 with Float1 1 gives 0.5,
                // capped to 0.2, so a 20% roll sets damage to 99999.
                if (Zq_gongLi.CompareTo(defender.gongLi) > 0)
                {
                    var ZqJzSh = (JueSe.gongLi - defender.gongLi) * Float1 / JueSe.gongLi; // 判断是否满足斩杀条件
                    if (ZqJzSh > 0.2f * Float1)
                    {
                        ZqJzSh = 0.2f * Float1;
                    }
                    ZqJzSh *= 100;
                    if (UnityEngine.Random.Range(0, 100) < ZqJzSh)
                    {
                        addition.damage = 99999;
                    }
                }
                else if (Float1.CompareTo(2)==0)
                {
                    // Reached when the attacker's gongLi is not higher and Float1 is exactly 2.
                    // Own 80 against 100 gives 0.3 − 0.2 = 0.1, so a 10% chance to triple
                    // attackRateCheng. Equal gongLi gives 30%, and the floor is 1%.
                    var ZqBjSh = (0.3f - ((float)(defender.gongLi - JueSe.gongLi) / defender.gongLi)); // 判断是否满足暴击条件
                    if (ZqBjSh < 0.01f)
                    {
                        ZqBjSh = 0.01f;
                    }
                    ZqBjSh *= 100;
                    if (UnityEngine.Random.Range(0, 100) < ZqBjSh)
                    {
                        addition.attackRateCheng = addition.attackRateCheng * 3;
                    }
                }
                break;
            case BeiDongType.阴柔:
                // Picks the owner's skill stat that matches the move's weapon type; neiGong covers
                // any other type.
                int bingQiWuXue;
                if (action.zhaoShi.bingQi==BingQiType.拳)
                {
                    bingQiWuXue = JueSe.jueSe.quanZhang;
                }else if (action.zhaoShi.bingQi == BingQiType.剑 || action.zhaoShi.bingQi == BingQiType.刀)
                {
                    bingQiWuXue = JueSe.jueSe.daoJian;
                }else if (action.zhaoShi.bingQi == BingQiType.枪 || action.zhaoShi.bingQi == BingQiType.棍)
                {
                    bingQiWuXue = JueSe.jueSe.qiangBang;
                }else if (action.zhaoShi.bingQi == BingQiType.暗器)
                {
                    bingQiWuXue = JueSe.jueSe.anQi;
                }
                else
                {
                    bingQiWuXue = JueSe.jueSe.neiGong;
                }
                // Computed from lvLi weighted by 0.35 + 0.05 × the rare index, plus weapon damage
                // and weiLi scaled up by skill/100. That sum is multiplied by attackRate and
                // defender.getDefence, has 2 added, is multiplied by Float2 and is divided by
                // Float1 percent of the defender's current hp. A result above 1 always passes the
                // roll.
                float probility = ((JueSe.jueSe.lvLi * (0.35f + 0.05f * (int)action.zhaoShi.rare) + (JueSe.jueSe.wuQi.shangHai + action.zhaoShi.weiLi) * (1 + (float)(bingQiWuXue) / 100)) * JueSe.attackRate * defender.getDefence(JueSe.chuantou) + 2) * Float2 / (defender.hp * Float1 / 100);
                if (UnityEngine.Random.Range(0f, 1f) < probility)
                {
                    // The bonus is Float1 percent of the defender's current hp.
                    addition.attackPlus += Mathf.RoundToInt(defender.hp * Float1 / 100f);
                }
                break;
            case BeiDongType.千变:
                if (UnityEngine.Random.Range(0, 100) < Float1)
                {
                    addition.chuantou = 0;
                }
                break;
            case BeiDongType.致命:
                if (action.zhaoShi.rare!=WuGongRare.基础 && UnityEngine.Random.Range(0, 100) < Float1)
                {
                    // Float2 150 multiplies attackRateCheng by 1.5. Like the crit branch above, it
                    // compounds with other multipliers.
                    addition.attackRateCheng = addition.attackRateCheng * Float2 / 100f;
                }
                break;
            case BeiDongType.纯阳:
                // Scales with current zhenqi: Float1 5 with zhenqi 4 adds 0.2 to attackRate.
                addition.attackRate += Float1 * JueSe.zhenqi / 100f;
                break;
            case BeiDongType.寒冰:
                bool hasHanQi = false;
                foreach (var item in defender.buffList)
                {
                    if (item.BuffType.Equals(BuffType.寒气))
                    {
                        hasHanQi = true;
                        break;
                    }
                }
                if (hasHanQi)
                {
                    addition.attackRate += Float1 / 100f;
                }
                break;
            default:
                break;
        }
    }
    public void onAttackAfter(AttackResult result, BattleJueSe defender)
    {
        switch (Type)
        {
            case BeiDongType.化功大法:
                if (UnityEngine.Random.Range(0, 100) < Value)
                {
                    // A Value percent chance to drain 1 zhenqi from the defender, floored at 0.
                    // zhenqi is then rebuilt as the whole part of zhenqiF.
                    defender.zhenqiF = defender.zhenqiF - 1;
                    if (defender.zhenqiF < 0)
                    {
                        defender.zhenqiF = 0;
                    }
                    defender.zhenqi = Mathf.FloorToInt(defender.zhenqiF);
                    defender.updateTopZhenqi();
                }
                break;
            default:
                break;
        }
    }
    public void onHurtBefore(AttackAddition addition, BattleJueSe attacker,BattleAction action, float angle)
    {
        switch (Type)
        {
            case BeiDongType.五毒教:
                // Only the first 中毒 buff on the attacker counts. Float1 2 with 5 layers takes 0.1
                // off attackRate.
                int middu = 0;
                foreach (var item in attacker.buffList)
                {
                    if (item.BuffType.Equals(BuffType.中毒))
                    {
                        middu = item.layer;
                        break;
                    }
                }
                if (middu>0)
                {
                    addition.attackRate -= Float1 * middu / 100f;
                }
                break;
            case BeiDongType.破招:
                if (UnityEngine.Random.Range(0, 100) < Float1)
                {
                    // Sets damage to 1, which AttackAddition documents as taking priority.
                    addition.damage = 1;
                }
                break;
            case BeiDongType.护体:
                // Applies only to hits arriving at 45 degrees or more. On success the angle
                // becomes 0 and the owner turns to face the attacker, using the signed angle from
                // VectorAngle against the +x axis.
                if (angle>=45 && UnityEngine.Random.Range(0, 100) < Float1)
                {
                    addition.angle = 0;
                    //角色转方向
                    float turnSwordAnlgeNow = VectorAngle(new Vector2(attacker.pos.x - JueSe.pos.x, attacker.pos.y - JueSe.pos.y), new Vector2(1f, 0));
                    JueSe.rotaion = new Vector3(0, 0, turnSwordAnlgeNow);
                    BattleLayer.JueSeRotate(JueSe);
                }
                break;
            default:
                break;
        }
    }
    public void onHurt(AttackResult result,BattleJueSe attacker)
    {
        switch (Type)
        {
            case BeiDongType.北冥神功:
                if (UnityEngine.Random.Range(0, 100) < Value)
                {
                    JueSe.zhenqiF = JueSe.zhenqiF + 1;
                    if (JueSe.zhenqiF > JueSe.maxzhenqi)
                    {
                        JueSe.zhenqiF = JueSe.maxzhenqi;
                    }
                    JueSe.zhenqi = Mathf.FloorToInt(JueSe.zhenqiF);
                    JueSe.updateTopZhenqi();
                }
                break;
            case BeiDongType.斗转星移:
                if (result.damageType == DamageType.ShanBi)
                {
                    // Only a dodged hit, marked by DamageType.ShanBi, advances jindu by Value,
                    // followed by updateLine.
                    JueSe.jindu = JueSe.jindu + Value;
                    JueSe.updateLine();
                }
                break;
            case BeiDongType.反击:
                int zhaoshiFanjiJuli=0;
                ZhaoShi zhaoShiBenMing = null;
                // Uses the first basic 拳 or 剑 move. Without one the range stays 0 and no counter
                // is queued.
                foreach (var item in JueSe.zhaoshi)
                {
                    if (item.rare == WuGongRare.基础)
                    {
                        if (item.bingQi == BingQiType.拳 || item.bingQi == BingQiType.剑)
                        {
                            zhaoshiFanjiJuli = item.attackArea.squaldParam.max;
                            zhaoShiBenMing = item;
                            break;
                        }
                    }
                }
                if (zhaoshiFanjiJuli>0 && Vector2.Distance(attacker.pos, JueSe.pos)<=zhaoshiFanjiJuli && UnityEngine.Random.Range(0, 100) < Float1)
                {
                    // The counter stands at the owner's own position, faces the attacker and is
                    // handed to BattleLayer.addCounter rather than run here.
                    BattleAction battleAction = new BattleAction();
                    battleAction.destination = JueSe.pos;
                    battleAction.zhaoShi = zhaoShiBenMing;
                    float turnSwordAnlgeNow = VectorAngle(new Vector2(attacker.pos.x - JueSe.pos.x, attacker.pos.y - JueSe.pos.y), new Vector2(1f, 0));
                    battleAction.attackRotation = new Vector3(0, 0, turnSwordAnlgeNow);
                    battleAction.hasTarget = true;
                    BattleLayer.addCounter(JueSe, battleAction);
                }
                break;
            default:
                break;
        }
    }
    public void onInitFinish(BattleJueSe zhujue, BattleJueSe[] duiyous,BattleJueSe[] duishous)
    {
        switch (Type)
        {
            case BeiDongType.明教:
                // Raises hp for the owner's side only, and maxhp follows the new hp: Float1 20
                // turns 500 into 600. Several such passives compound.
                if (JueSe.jueSeType.Equals(BattleJueSeType.DuiShou))
                {
                    foreach (var item in duishous)
                    {
                        item.hp += Mathf.RoundToInt(item.hp * Float1 / 100f);
                        item.maxhp = item.hp;
                    }
                }
                else
                {
                    foreach (var item in duiyous)
                    {
                        item.hp += Mathf.RoundToInt(item.hp * Float1 / 100f);
                        item.maxhp = item.hp;
                    }
                    zhujue.hp += Mathf.RoundToInt(zhujue.hp * Float1 / 100f);
                    zhujue.maxhp = zhujue.hp;
                }
                break;
            default:
                break;
        }
    }
    public void onDead()
    {
        switch (Type)
        {
            case BeiDongType.先天气功:
                // IntParam starts at 0 for this type and becomes 1 after one revive, so the owner
                // is revived only once. With maxhp 355, regHp becomes 35.
                if (this.IntParam==0)
                {
                    JueSe.regHp = Mathf.FloorToInt(JueSe.maxhp * 0.1f);
                    JueSe.isDead = false;
                    this.IntParam = 1;
                }
                break;
            default:
                break;
        }
    }

    public void onUseZhaoShi(ZhaoShi zhaoShi)
    {
        switch (Type)
        {
            case BeiDongType.逍遥派:
                WuGongRare rare = zhaoShi.rare;
                if (!rare.Equals(WuGongRare.基础) && JueSe.hp < JueSe.maxhp)
                {
                    // The heal is round(maxhp × Float1 × cost / 100), capped at the missing hp.
                    // maxhp 1000, Float1 2 and cost 3 give 60.
                    var hp =Mathf.Min(JueSe.maxhp - JueSe.hp,Mathf.RoundToInt( JueSe.maxhp * Float1 * zhaoShi.cost / 100));
                    JueSe.hp += hp;
                    AttackResult attackResult = new AttackResult();
                    attackResult.damageType = DamageType.HuiFu;
                    attackResult.Damage = hp;
                    BattleLayer.showRegenration(JueSe, attackResult);
                }
                break;
            case BeiDongType.玄阴:
                if (UnityEngine.Random.Range(0, 100) < Float1)
                {

                    // A Float1 percent chance to refund the move's full cost as zhenqi, capped at
                    // maxzhenqi.
                    JueSe.zhenqiF = JueSe.zhenqiF + zhaoShi.cost;
                    if (JueSe.zhenqiF > JueSe.maxzhenqi)
                    {
                        JueSe.zhenqiF = JueSe.maxzhenqi;
                    }
                    JueSe.zhenqi = Mathf.FloorToInt(JueSe.zhenqiF);
                    JueSe.updateTopZhenqi();
                }
                break;
            case BeiDongType.吸星大法:
                if (UnityEngine.Random.Range(0, 100) < Value)
                {
                    JueSe.zhenqiF = JueSe.zhenqiF + 1;
                    if (JueSe.zhenqiF > JueSe.maxzhenqi)
                    {
                        JueSe.zhenqiF = JueSe.maxzhenqi;
                    }
                    JueSe.zhenqi = Mathf.FloorToInt(JueSe.zhenqiF);
                    JueSe.updateTopZhenqi();
                }
                break;
            case BeiDongType.紫霞神功:
                if (IntParam < 3)
                {
                    // Dividing out the previous rate keeps the total at 1 + stacks/100: after
                    // three uses attackRate is 1.03 times its starting value.
                    float beforeRate = 1 + IntParam / 100f;
                    float afterRate = 1 + (IntParam + 1)/ 100f;
                    JueSe.attackRate = JueSe.attackRate * afterRate/ beforeRate;
                    IntParam++;
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Runs on the receiving side. 九阳神功 may double layer on a non-debuff, and 九阴真经 may cancel a
    /// debuff by setting its type to NO.
    /// </summary>
    public void onGetBuff(Buff buff)
    {
        switch (Type)
        {
            case BeiDongType.九阳神功:
                if (!buff.isDebuff && UnityEngine.Random.Range(0, 100) < Value)
                {
                    buff.layer = buff.layer * 2;
                }
                break;
            case BeiDongType.九阴真经:
                if (buff.isDebuff && UnityEngine.Random.Range(0, 100) < Value)
                {
                    buff.BuffType = BuffType.NO;
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Runs on the giving side. The changes must land before the buff's buffOnCreate, because that
    /// method and buffOnFinish read layer and passiveParam.
    /// </summary>
    public void onGiveBuff(Buff buff)
    {
        switch (Type)
        {
            case BeiDongType.擒龙功:
                if (buff.BuffType.CompareTo(BuffType.脱臼)==0)
                {
                    buff.layer++;
                }
                break;
            case BeiDongType.五毒神功:
                if (buff.BuffType.CompareTo(BuffType.中毒) == 0)
                {
                    buff.layer += 5;
                }
                break;
            case BeiDongType.白驼山:
                if (buff.BuffType.Equals(BuffType.中毒))
                {
                    // Extends duration by Float1 percent: time 10 with Float1 30 becomes 13.
                    buff.time += Mathf.RoundToInt(buff.time * Float1 / 100f);
                }
                break;
            case BeiDongType.擒拿:
                if (buff.BuffType.Equals(BuffType.脱臼))
                {
                    buff.time += Mathf.RoundToInt(buff.time * Float1 / 100f);
                }
                else if (buff.BuffType.Equals(BuffType.封穴))
                {
                    buff.time += Mathf.RoundToInt(buff.time * Float2 / 100f);
                }
                break;
            case BeiDongType.剧毒:
                if (buff.BuffType.Equals(BuffType.中毒))
                {
                    // Raises the multiplier Buff.roudingBuff uses for poison damage: Float1 50
                    // adds 0.5.
                    buff.passiveParam += Float1 / 100f;
                }
                break;
            case BeiDongType.烈焰:
                if (buff.BuffType.Equals(BuffType.烈火))
                {
                    buff.time += Mathf.RoundToInt(buff.time * Float1 / 100f);
                    buff.passiveParam += Float2 / 100f;
                }
                break;
            case BeiDongType.寒冰:
                break;
            default:
                break;
        }
    }
    public void onRounding()
    {
        switch (Type)
        {
            case BeiDongType.玉女心经:
                // IntParam holds the hp seen on the last call, so the check runs only after hp
                // changes.
                if (IntParam == -1)
                {
                    IntParam = JueSe.maxhp;
                }
                if (IntParam.CompareTo(JueSe.hp) != 0)
                {
                    float passiveLine = Value / 100f;
                    bool LastIsSatisfy = ((float)IntParam / JueSe.maxhp).CompareTo(passiveLine) <= 0;
                    bool NowIsSatisfy = ((float)JueSe.hp / JueSe.maxhp).CompareTo(passiveLine) <= 0;
                    // attackRate changes only when the hp share crosses the Value percent line.
                    // With Value 30 and maxhp 1000, hp falling from 400 to 250 multiplies it by
                    // 1.25, and rising back to 350 divides it out.
                    if (LastIsSatisfy != NowIsSatisfy)
                    {
                        if (NowIsSatisfy)
                        {
                            JueSe.attackRate *= 1.25f;
                        }
                        else
                        {
                            JueSe.attackRate /= 1.25f;
                        }
                    }
                    IntParam = JueSe.hp;
                }
                break;
            case BeiDongType.枯荣禅功:
                if (IntParam == -1)
                {
                    IntParam = JueSe.maxhp;
                }
                if (IntParam.CompareTo(JueSe.hp) != 0)
                {
                    // The defence bonus is 1 + lost share × Value/100. With Value 50 and maxhp
                    // 1000, hp falling from 1000 to 600 takes the rate from 1 to 1.2, so
                    // defenceRate is scaled by 1.2.
                    float beforeRate = 1 + (JueSe.maxhp - IntParam) / (float)JueSe.maxhp * Value / 100;
                    float afterRate = 1 + (JueSe.maxhp - JueSe.hp) / (float)JueSe.maxhp * Value / 100;
                    JueSe.defenceRate = JueSe.defenceRate * afterRate / beforeRate;
                    IntParam = JueSe.hp;
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Returns the angle from `from` to `to` in degrees, negated when the z component of their
    /// cross product is positive. Both Vector2 values are widened to Vector3 with z 0 for the cross
    /// product.
    /// </summary>
    float VectorAngle(Vector2 from, Vector2 to)
    {
        Vector3 right = Vector3.Cross(from, to);
        float angle = Vector2.Angle(from, to);    //夹角0到180,顺逆时针都有可能
        return right.z > 0 ? -angle : angle;
    }
}
/// <summary>
/// 攻击附加码值
/// </summary>
public class AttackAddition
{
    /// <summary>
    /// 附加攻击力数值
    /// </summary>
    public int attackPlus = 0;
    /// <summary>
    /// 攻击倍率，默认1
    /// </summary>
    public float attackRate = 1;
    /// <summary>
    /// 攻击乘算倍率，默认1
    /// </summary>
    public float attackRateCheng = 1;
    /// <summary>
    /// 攻击角度
    /// </summary>
    public float angle;
    /// <summary>
    /// 伤害值优先
    /// </summary>
    public int damage = -1;
    /// <summary>
    /// 千变 sets this to 0 in onAttackBefore.
    /// </summary>
    public int chuantou = 1;
    public List<WuGongBuff> buffs = new List<WuGongBuff>();
    /// <summary>
    /// Side-attack multiplier. 日月神教 adds to it based on the hit angle.
    /// </summary>
    public float cebeiRate = 1;
    public AttackAddition(float a)
    {
        angle = a;
    }
}
