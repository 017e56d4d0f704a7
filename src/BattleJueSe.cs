/*
 * Builds a battle-time combatant from a character's base stats, martial arts and armour, and
 * drives it through a tick-based turn loop. The battle side calls Rounding every tick to advance
 * action progress and the internal-energy pool. When progress reaches 500, the character is handed
 * back through the callback interface to act, and actionFinish then pushes progress back by the
 * move's delay. attack resolves one hit in a fixed order: both sides' passives adjust a shared
 * AttackAddition, then come the hit roll, buffs, the damage formula, the angle bonus and finally
 * hp loss. The comparison methods and getAIBattleAction let the AI rank candidate points and pick
 * a facing, and passives are hooked into most of these steps.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class BattleJueSe
{
    private JueSe _juese;
    //当前回合状态
    public float zhenqiF;
    /// <summary>
    /// Receives turn, energy and status notifications; it is set once in the constructor and used
    /// by most methods.
    /// </summary>
    private IBattleJueSeCall _call;
    private float _zhenqiUp;
    private float _spd;
    /// <summary>
    /// How far progress overshot 500 on the tick this character became ready, e.g. jindu 503.5
    /// gives 3.5.
    /// </summary>
    public float actionYouxianji;
    public Vector3 pos;
    public Vector3 rotaion;
    public float moveRange;
    /// <summary>
    /// Sort order for AI candidate points, picked in the constructor from the weapon type.
    /// </summary>
    public System.Comparison<AIPoint> AIcomparison;
    /// <summary>
    /// Basic weapon move from slot 0, the fallback when the best move cannot be paid for.
    /// </summary>
    private ZhaoShi _mainZhaoShi;
    /// <summary>
    /// Strongest affordable move matching the weapon, chosen once in the constructor.
    /// </summary>
    private ZhaoShi _bestZhaoShi;
    private List<Buff> _buffs;
    private List<Passive> _passives;
    public bool isDead;
    public float attackRate;
    public float defenceRate;
    public float mingZhongRate;
    public float shanBiRate;
    public float delayRate;
    public int attackPlus;
    public int hurtPlus;
    public float chuantou;
    public int regHp;

    public string name { get { return _juese.name; } }
    public int old { get { return _juese.old; } }
    public int maxOld { get { return _juese.maxOld; } }
    public string touXiang { get { return _juese.touXiang; } }
    public MenPai menPai { get { return _juese.menPai; } }
    public DiWei diWei { get { return _juese.diWei; } }
    public Dengji dengJi { get { return _juese.dengJi; } }
    public int gongLi { get { return _juese.gongLi; } }
    public JueSe jueSe { get { return _juese; } }
    public int hp { set; get; }
    public int maxhp { set; get; }
    public int zhenqi { set; get; }
    public int maxzhenqi { set; get; }
    public BingQiType bingqi { set; get; }
    public ZhaoShi[] zhaoshi { set; get; }
    public int ID { get; }
    public BattleJueSeType jueSeType { get; }
    public float zhenqiUp { get { return _zhenqiUp; } set { _zhenqiUp = value; } }
    public float spd { get { return _spd; } set { _spd = value; } }
    /// <summary>
    /// Action progress: Rounding adds spd each tick, the character acts at 500, and actionFinish
    /// subtracts the move delay.
    /// </summary>
    public float jindu { set; get; }
    public List<Buff> buffList { get { return _buffs; } }
    public List<Passive> passives { get { return _passives; } }


    public BattleJueSe(JueSe jueSe, int id, BattleJueSeType type, IBattleJueSeCall call)
    {
        _juese = jueSe;
        jueSeType = type;
        ID = id;
        var hpP = 0;
        var zhenqiup = 0f;
        foreach(var w in jueSe.wuGongs)
        {
            if (w.hp > hpP)
                hpP = w.hp;
            if (w.zhenqiUp > zhenqiup)
                zhenqiup = w.zhenqiUp;
        }
        // Only the largest hp bonus among the arts counts; e.g. tiPo 50, best art hp 30 and armour
        // 20 give 150+30+20 = 200.
        hp = 3 * jueSe.tiPo + hpP + jueSe.fangJu.xueLiang;
        maxhp = hp;
        zhenqi = Mathf.FloorToInt(jueSe.neiGong / 25);
        zhenqiF = Mathf.FloorToInt(jueSe.neiGong / 25);
        // Cap on energy; e.g. neiGong 150 gives 4+10 = 14.
        maxzhenqi = 4 + Mathf.FloorToInt(jueSe.neiGong / 15);
        bingqi = _juese.wuQi.bingQi;
        // Counting starts at 1 so slot 0 is reserved for the basic move built from the weapon type
        // and the array is never empty; three arts with two moves give length 3.
        var hasZhaoShi = 1;
        for(int i = 0; i < jueSe.wuGongs.Length; i++)
        {
            if(jueSe.wuGongs[i].hasZhaoShi)
            {
                hasZhaoShi++;
            }
        }
        zhaoshi = new ZhaoShi[hasZhaoShi];
        zhaoshi[0] = new ZhaoShi(bingqi);
        var a = 1;
        for (int i = 0; i < jueSe.wuGongs.Length; i++)
        {
            if (jueSe.wuGongs[i].hasZhaoShi)
            {
                zhaoshi[a] = new ZhaoShi(jueSe.wuGongs[i]);
                a++;
            }
        }
        // E.g. shenFa 400 gives spd 9, so progress climbs from 0 to 500 in 56 ticks.
        _spd = 7f + jueSe.shenFa / 200f;
        jindu = 0f;
        _call = call;
        // Only the highest zhenqiUp among the arts counts; 50 gives 2*1.5 = 3, which Rounding
        // turns into 0.03 energy per tick.
        _zhenqiUp = 2f * (1 + zhenqiup / 100);
        attackRate = 1f;
        defenceRate = 1f;
        mingZhongRate = 1f;
        shanBiRate = 1f;
        delayRate = 1f;
        attackPlus = 0;
        hurtPlus = 0;
        chuantou = 1f;
        regHp = 0;
        // Opponents face -90 degrees and everyone else +90; getHitAngles measures hit direction
        // against this z value.
        if (type == BattleJueSeType.DuiShou)
        {
            rotaion = new Vector3(0, 0, -90);
        }
        else
        {
            rotaion = new Vector3(0, 0, 90);
        }
        moveRange = 100f + jueSe.shenFa / 10f;
        if (bingqi == BingQiType.暗器)
            AIcomparison = anqiComparision;
        else
            AIcomparison = jibenComparision;
        _mainZhaoShi = zhaoshi[0];
        _bestZhaoShi = zhaoshi[0];
        // Only moves of the weapon's type or 内功 whose cost fits maxzhenqi qualify; a higher
        // AveWeiLi replaces the current pick, and failing that a higher cost does, so a costlier
        // but weaker move can win.
        for (int i = 1; i < zhaoshi.Length; i++)
        {
            if(zhaoshi[i].bingQi == BingQiType.内功 || zhaoshi[i].bingQi == bingqi)
            {
                if(zhaoshi[i].AveWeiLi.CompareTo(_bestZhaoShi.AveWeiLi) > 0 && zhaoshi[i].cost.CompareTo(maxzhenqi) <= 0)
                {
                    _bestZhaoShi = zhaoshi[i];
                }
                else if(zhaoshi[i].cost.CompareTo(_bestZhaoShi.cost) > 0 && zhaoshi[i].cost.CompareTo(maxzhenqi) <= 0)
                {
                    _bestZhaoShi = zhaoshi[i];
                }
            }
        }
        _buffs = new List<Buff>();
        _passives = new List<Passive>();
        foreach (var wg in jueSe.wuGongs)
        {
            if (wg.passives.Count > 0)
            {
                foreach (var p in wg.passives)
                {
                    _passives.Add(Passive.onCreate(this, p));
                }
            }
        }
        // The sort runs before the lianSuos passives are appended, so those stay unsorted at the
        // end in insertion order.
        _passives.Sort((x, y) => (int)x.Type - (int)y.Type);
        foreach (var glianxuo in jueSe.lianSuos)
        {
            _passives.Add(Passive.onCreate(this, glianxuo));
        }
        isDead = false;
    }
    // 获取AI将要攻打的招式
    public ZhaoShi getAIZhaoShi()
    {
        //返回最强的招式
        if (zhenqi.CompareTo(_bestZhaoShi.cost) >= 0)
        {
            // Checks current integer energy, not the cap, so the best move is used only once
            // enough energy has built up.
            return _bestZhaoShi;
        }
        //返回普通的招式
        return _mainZhaoShi;
    }
    /// <summary>
    /// One battle tick: advance progress, regenerate energy, age buffs, then run passives and
    /// refresh the turn display.
    /// </summary>
    public void Rounding()
    {
        jindu += _spd;
        if(jindu >= 500)
        {
            actionYouxianji = jindu - 500f;
            // The callback fires inside the tick, before energy and buffs are updated for that
            // tick.
            _call.jueSeAction(this);
            // Clamped after the callback, so the overshoot is kept only in actionYouxianji.
            jindu = 500f;
        }
        var tmpZhenqi = zhenqi;
        zhenqiF += _zhenqiUp / 100;
        // Clamp keeps zhenqiF at or below the cap, so the integer zhenqi never exceeds maxzhenqi
        // from regeneration.
        if (zhenqiF > maxzhenqi)
            zhenqiF = maxzhenqi;
        zhenqi = Mathf.FloorToInt(zhenqiF);
        // The top energy display is refreshed for the main character only, and only when the
        // integer value changed.
        if(jueSeType == BattleJueSeType.ZhuJue && tmpZhenqi.CompareTo(zhenqi) != 0)
        {
            _call.updateTopZhenqi();
        }

        var needupdate = false;
        var fenxue = false;
        // Walks backwards so RemoveAt does not shift buffs that are still to be visited.
        for (int i = _buffs.Count - 1; i >= 0; i--)
        {
            _buffs[i].roudingBuff(this);
            if (_buffs[i].isFinish)
            {
                if (_buffs[i].BuffType.Equals(BuffType.封穴))
                {
                    fenxue = true;
                }
                _buffs[i].buffOnFinish(this);
                _buffs.RemoveAt(i);
                needupdate = true;
            }
        }
        // An expired 封穴 is followed by a 通脉 buff, added through addBuff so passives and same-type
        // merging still apply.
        if (fenxue)
        {
            var b = Buff.createBuff(new WuGongBuff(BuffType.通脉, BuffTarget.Self, 1, ExtensionMethods.GetBuffTime(BuffType.通脉)));
            addBuff(b);
        }
        if (needupdate)
        {
            _call.updateJueSeStatus(this);
        }
        foreach(var p in _passives)
        {
            p.onRounding();
        }
        _call.updateRound(this);
    }

    public void updateTopZhenqi()
    {
        if(jueSeType == BattleJueSeType.ZhuJue)
        {
            _call.updateTopZhenqi();
        }
    }
    // 回合结束
    public AttackResult actionFinish(ZhaoShi zhaoShi)
    {
        // No move means 300 delay; the delay is scaled by delayRate, e.g. 300 with delayRate 0.8
        // removes 240 progress.
        var delay = 300f;
        if (zhaoShi != null)
        {
            delay = zhaoShi.delay;
        }
        jindu -= delay * delayRate;
        _call.updateRound(this);
        regHp = 0;
        if (zhaoShi == null)
        {
            // Only an empty action restores hp, e.g. maxhp 250 gives 2+2 = 4.
            regHp = Mathf.FloorToInt(maxhp * 0.01f) + 2;
        }
        // Passives run after regHp is set and before it is read, so any change they make to it
        // takes effect.
        foreach(var p in _passives)
        {
            p.onActionFinish();
        }
        if (regHp > 0)
        {
            if(hp < maxhp)
            {
                var re = new AttackResult();
                re.damageType = DamageType.HuiFu;
                hp += regHp;
                if (hp > maxhp)
                    hp = maxhp;
                // Reports regHp itself, which can exceed what the clamp actually restored.
                re.Damage = regHp;
                return re;
            }
            return null;
        }
        return null;
    }

    /// <summary>
    /// Passives may set regHp during onDead; a positive value replaces hp outright instead of
    /// adding to it.
    /// </summary>
    public AttackResult onDead()
    {
        regHp = 0;
        foreach (var p in _passives)
        {
            p.onDead();
        }
        if (regHp > 0)
        {
            var re = new AttackResult();
            re.damageType = DamageType.HuiFu;
            hp = regHp;
            if (hp > maxhp)
                hp = maxhp;
            re.Damage = regHp;
            return re;
        }
        return null;
    }

    public void buffCallOnRouding(BuffType buffType, object buffParam)
    {
        _call.buffOnRouding(this, buffType, buffParam);
    }

    /// <summary>
    /// Passives and existing buffs see the incoming buff before it is stored, so they can react to
    /// or change it.
    /// </summary>
    public void addBuff(Buff buff)
    {
        foreach(var p in _passives)
        {
            p.onGetBuff(buff);
        }
        foreach (var buf in _buffs)
        {
            buf.onGetBuff(buff);
        }
        // A buff of type NO is never stored, though the hooks above have already seen it.
        if (!buff.BuffType.Equals(BuffType.NO))
        {
            for (int i = 0; i < _buffs.Count; i++)
            {
                // At most one buff per type: a repeat goes to buffOnUpdate on the existing buff,
                // and the new object is not added.
                if (_buffs[i].BuffType.Equals(buff.BuffType))
                {
                    _buffs[i].buffOnUpdate(buff, this);
                    return;
                }
            }
            _buffs.Add(buff);
            buff.buffOnCreate(this);
        }
    }

    public void updateLine()
    {
        _call.updateRound(this);
    }
    // 获取某角度的防御力
    public float getDefence(float chuantou)
    {
        // E.g. jinGu 100 with both rates at 1 gives 1 - 1100/10000 = 0.89 of the damage taken; the
        // parameter hides the chuantou field.
        return 1 - (700 + 4f * _juese.jinGu) / 10000f * defenceRate * chuantou;
    }

    //被打之前
    public void onHurtBefore(AttackAddition addition, BattleJueSe attacker, BattleAction action, float angle)
    {
        foreach (var p in _passives)
        {
            p.onHurtBefore(addition, attacker, action, angle);
        }
    }
    //攻击
    public AttackResult attack(BattleJueSe defender, BattleAction action)
    {
        // 0 means the attack comes from straight ahead of the defender's facing and 180 means
        // straight behind.
        var angle = getHitAngles(action.destination, defender);
        var re = new AttackResult();
        var addition = new AttackAddition(angle);
        foreach (var p in _passives)
        {
            p.onAttackBefore(addition, defender, action, angle);
        }
        // The attacker's passives run first and the defender's second, both writing into the same
        // addition.
        defender.onHurtBefore(addition, this, action, angle);
        // Hit when the roll is below the product, e.g. mingZhong 80 with both rates 1 hits 80% of
        // the time.
        var roll = Random.Range(0f, 100f);
        //判断攻击是否生效
        if (roll < action.zhaoShi.mingZhong * mingZhongRate * defender.shanBiRate)//命中后伤害的计算
        {
            if (action.zhaoShi.buffs.Count > 0)
            {
                foreach (var b in action.zhaoShi.buffs)
                {
                    Buff bu = Buff.createBuff(b);
                    // Self-targeted buffs refresh the attacker's status at once; others pass
                    // through the attacker's onGiveBuff hooks before reaching the defender.
                    if (b.buffTarget.Equals(BuffTarget.Self))
                    {
                        addBuff(bu);
                        _call.updateJueSeStatus(this);
                    }
                    else
                    {
                        foreach (var p in _passives)
                        {
                            p.onGiveBuff(bu);
                        }
                        defender.addBuff(bu);
                    }
                }
            }
            if (addition.buffs.Count > 0)
            {
                foreach (var b in addition.buffs)
                {
                    Buff bu = Buff.createBuff(b);
                    if (b.buffTarget.Equals(BuffTarget.Self))
                    {
                        addBuff(bu);
                        _call.updateJueSeStatus(this);
                    }
                    else
                    {
                        foreach (var p in _passives)
                        {
                            p.onGiveBuff(bu);
                        }
                        defender.addBuff(bu);
                    }
                }
            }
            // The skill that scales weapon and move power matches the move's weapon type; every
            // other type uses neiGong.
            var iNeiGong = 0;
            if (action.zhaoShi.bingQi == BingQiType.拳)//攻击力的计算
            {
                iNeiGong = _juese.quanZhang;
            }
            else if (action.zhaoShi.bingQi == BingQiType.剑 || action.zhaoShi.bingQi == BingQiType.刀)
            {
                iNeiGong = _juese.daoJian;
            }
            else if (action.zhaoShi.bingQi == BingQiType.枪 || action.zhaoShi.bingQi == BingQiType.棍)
            {
                iNeiGong = _juese.qiangBang;
            }
            else if (action.zhaoShi.bingQi == BingQiType.暗器)
            {
                iNeiGong = _juese.anQi;
            }
            else
                iNeiGong = _juese.neiGong;
            //穿透计算
            float chuan = chuantou * addition.chuantou;
            // E.g. lvLi 100, rare 1, shangHai 20, weiLi 30, stat 100, defence 0.89, all rates 1:
            // (40 + 50*2)*0.89 + 2 = 126.6.
            var damage = ((_juese.lvLi * (0.35f + 0.05f * (int)action.zhaoShi.rare)) + (_juese.wuQi.shangHai + action.zhaoShi.weiLi) * (1 + iNeiGong / 100f)) * attackRate * defender.getDefence(chuan) * addition.attackRate * addition.attackRateCheng + 2;
            // Level gap bonus from GetDengJiPercent, e.g. two levels above the defender gives 1.3.
            var gapPercent = 1f + GetDengJiPercent((int)dengJi - (int)defender.dengJi);
            damage = damage * Random.Range(0.85f, 1f) * gapPercent;
            // Back hits (135° and up) gain 25% and side hits (45° and up) 10%, both scaled by
            // cebeiRate.
            if (addition.angle >= 135f)
            {
                re.side = AttackSide.BeiMian;
                damage = damage * 1.25f * addition.cebeiRate;
            }
            else if (addition.angle >= 45f)
            {
                re.side = AttackSide.CeMian;
                damage = damage * 1.1f * addition.cebeiRate;
            }
            else
            {
                re.side = AttackSide.ZhengMian;
            }
            // -1 means no override; any other value replaces the computed damage and skips the
            // flat bonuses.
            if (addition.damage != -1)
                damage = addition.damage;
            else
                damage = damage + attackPlus + defender.hurtPlus + addition.attackPlus;
            re.damageType = DamageType.Normal;

            // A successful hit always deals at least 1.
            re.Damage = Mathf.Max(Mathf.FloorToInt(damage), 1);
        }
        else
        {
            re.damageType = DamageType.ShanBi;
        }
        // onAttackAfter runs before hp is reduced, so passives can still change the result that is
        // applied.
        foreach (var p in _passives)
        {
            p.onAttackAfter(re, defender);
        }
        if (re.damageType.Equals(DamageType.Normal))
        {
            defender.hp = defender.hp - re.Damage;
            if (defender.hp <= 0)
            {
                defender.hp = 0;
                defender.isDead = true;
            }
        }
        // Called for dodges as well as hits.
        defender.onHurt(re, this);
        return re;
    }
    //获取等级压制差异百分比
    private float GetDengJiPercent(int chazhi)
    {
        // A gap of ±1, ±2, ±3 or ±4 gives ±10%, ±30%, ±60% or ±100%; larger gaps give 0, and -4
        // makes the multiplier 0, so only flat bonuses and the minimum of 1 remain.
        if (Mathf.Abs(chazhi).Equals(1))
        {
            return chazhi * 0.1f;
        }
        else if (Mathf.Abs(chazhi).Equals(2))
        {
            return chazhi * 0.15f;
        }
        else if (Mathf.Abs(chazhi).Equals(3))
        {
            return chazhi * 0.2f;
        }
        else if (Mathf.Abs(chazhi).Equals(4))
        {
            return chazhi * 0.25f;
        }
        return 0;
    }
    //被打之后
    public void onHurt(AttackResult result, BattleJueSe attacker)
    {
        foreach (var p in _passives)
        {
            p.onHurt(result, attacker);
        }
    }
    //使用招式
    public void useZhaoShi(ZhaoShi zhaoShi)
    {
        // Cost comes out of both the integer and the fractional pool; zero-cost moves leave energy
        // alone, but passives still see the use.
        if (zhaoShi.cost > 0)
        {
            zhenqi -= zhaoShi.cost;
            zhenqiF -= zhaoShi.cost;
            if (jueSeType == BattleJueSeType.ZhuJue)
            {
                _call.updateTopZhenqi();
            }
        }
        foreach (var p in _passives)
        {
            p.onUseZhaoShi(zhaoShi);
        }
    }
    /// AI比较规则
    public int jibenComparision(AIPoint x, AIPoint y)
    {
        // Returning negative puts x first. Under 15% hp the fleeing order is used; otherwise
        // points hitting the main target come first, and ties go to a larger main-target hit
        // angle, or to points that hit anything and then to a nearer main target.
        var value = 0;
        if(hp < maxhp * 0.15f)
        {
            return taopaoComparision(x,y);
        }
        value = jingongComparision(x, y);
        if(value == 0)
        {
            if(x.isHitMainTarget)
            {
                value = y.mainTargetHitAngles.CompareTo(x.mainTargetHitAngles);
            }
            else
            {
                if(x.hitNums > 0 && y.hitNums == 0)
                    return -1;
                if(x.hitNums == 0 && y.hitNums > 0)
                    return 1;
                value = x.mainTargetDistance.CompareTo(y.mainTargetDistance);
            }
        }
        return value;
    }

    /// <summary>
    /// Ranks like jibenComparision, but among points hitting the main target a larger average
    /// distance wins, and otherwise more hits win.
    /// </summary>
    public int anqiComparision(AIPoint x, AIPoint y)
    {
        var value = 0;
        if (hp < maxhp * 0.15f)
        {
            return taopaoComparision(x, y);
        }
        value = jingongComparision(x, y);
        if (value == 0)
        {
            if (x.isHitMainTarget)
            {
                value = y.avgDistance.CompareTo(x.avgDistance);
            }
            else
            {
                value = y.hitNums.CompareTo(x.hitNums);
            }
        }
        return value;
    }

    /// <summary>
    /// Fleeing order: larger average distance first, then points that hit no one, then points
    /// hitting the main target, then a larger main-target hit angle.
    /// </summary>
    public int taopaoComparision(AIPoint x, AIPoint y)
    {
        if (x.avgDistance.CompareTo(y.avgDistance) != 0)
        {
            return y.avgDistance.CompareTo(x.avgDistance);
        }
        if (x.hitNums == 0 && y.hitNums != 0)
            return -1;
        if (y.hitNums == 0 && x.hitNums != 0)
            return 1;
        if (x.isHitMainTarget != y.isHitMainTarget)
        {
            if (x.isHitMainTarget)
                return -1;
            return 1;
        }
        if (x.isHitMainTarget && y.isHitMainTarget)
            return y.mainTargetHitAngles.CompareTo(x.mainTargetHitAngles);
        return 0;
    }

    /// <summary>
    /// Returns 0 when both or neither point hits the main target, so callers break the tie.
    /// </summary>
    public int jingongComparision(AIPoint x, AIPoint y)
    {
        if (x.isHitMainTarget != y.isHitMainTarget)
        {
            if (x.isHitMainTarget)
                return -1;
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Uses the first point as given, so the caller's sort order decides the move.
    /// </summary>
    public BattleAction getAIBattleAction(List<AIPoint> aIPoints, ZhaoShi zhaoShi)
    {
        BattleAction battleAction = new BattleAction();
        if(aIPoints.Count > 0)
        {
            var aipoint = aIPoints[0];
            battleAction.destination = aipoint.point;
            battleAction.zhaoShi = zhaoShi;
            // Targets that are hit come first; the main target leads within each group, and among
            // hit targets a larger HitAngles wins.
            aipoint.targets.Sort((x, y)=> {
                if(x.isHit && !y.isHit)
                    return -1;
                if (!x.isHit && y.isHit)
                    return 1;
                if (!x.isHit && !y.isHit)
                {
                    if (x.isMainTarget)
                        return -1;
                    if (y.isMainTarget)
                        return 1;
                    return 0;
                }
                if (x.isHit && y.isHit)
                {
                    if (x.isMainTarget)
                        return -1;
                    if (y.isMainTarget)
                        return 1;
                    return y.HitAngles.CompareTo(x.HitAngles);
                }
                return 0;
            });
            // The attack faces the first target after sorting, and hasTarget tells whether that
            // target is actually hit.
            battleAction.attackRotation = new UnityEngine.Vector3(0, 0, aipoint.targets[0].yourAngles);
            battleAction.hasTarget = aipoint.targets[0].isHit;
        }
        else
        {
            // With no candidates the character stays in place, uses the basic move and keeps its
            // facing.
            battleAction.destination = pos;
            battleAction.zhaoShi = zhaoshi[0];
            battleAction.attackRotation = rotaion;
            battleAction.hasTarget = true;
        }
        return battleAction;
    }
    private float getHitAngles(Vector3 p, BattleJueSe jueSe)
    {
        // Direction from the defender to p, measured counterclockwise from +x in the range
        // -180..180.
        var value = VectorAngle(new Vector2(p.x - jueSe.pos.x, p.y - jueSe.pos.y), new Vector2(1, 0));
        value = Mathf.Abs(value - jueSe.rotaion.z);
        if (value > 180f)
        {
            // Folds the gap into 0..180, e.g. direction 170 against rotation -90 gives 260 and
            // then 100.
            value = Mathf.Abs(360 - value);
        }
        return value;
    }
    private float VectorAngle(Vector2 from, Vector2 to)
    {
        // For to = (1,0) cross.z is -from.y, so points below the x axis get a negative angle.
        Vector3 cross = Vector3.Cross(from, to);
        float angle = Vector2.Angle(from, to); //计算夹角
        return cross.z > 0 ? -angle : angle;
    }

    /// <summary>
    /// Any active 封穴 blocks action, as does death.
    /// </summary>
    public bool canAction()
    {
        var v = true;
        if (isDead)
        {
            v = false;
        }
        for (int i = 0; i < _buffs.Count; i++)
        {
            if (_buffs[i].BuffType == BuffType.封穴)
            {
                v = false;
            }
        }
        return v;
    }

    /// <summary>
    /// Passes the finished line-up to each passive once setup is done.
    /// </summary>
    public void onInitFinish(BattleJueSe zhujue, BattleJueSe[] duiyous, BattleJueSe[] duishous)
    {
        foreach(var passive in passives)
        {
            passive.onInitFinish(zhujue, duiyous, duishous);
        }
    }
}

/// <summary>
/// One candidate destination for the AI, with hit statistics that the comparison methods rank.
/// </summary>
public class AIPoint
{
    public Vector3 point;
    public float avgDistance;
    public bool isHitMainTarget;
    public float mainTargetDistance;
    public float mainTargetHitAngles;
    public int hitNums;
    public List<AITarget> targets;
}

/// <summary>
/// One possible target seen from a candidate point; yourAngles becomes the attack rotation when it
/// sorts first.
/// </summary>
public class AITarget
{
    public int targetID;
    public bool isMainTarget;
    public float yourAngles;
    public float HitAngles;
    public float distance;
    public bool isHit;
}

/// <summary>
/// Armour; xueLiang is added to hp when a BattleJueSe is built.
/// </summary>
public class FangJu
{
    public int xueLiang;
    private string _name;

    public string name { get { return _name; } }

    public FangJu(string name,int xueliang)
    {
        this.xueLiang = xueliang;
        this._name = name;
    }
}
