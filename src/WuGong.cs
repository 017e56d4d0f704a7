/*
 * Turns a character's martial-art row into a WuGong by reading its M_GWuGong definition, the
 * M_GWuGongDetail row for its current level, its M_AttackArea and the M_GWeiLi average.
 * BingQiType.内功 arts get HP, zhenqi and passive values; every other type gets cost, weiLi, delay,
 * attack area, hit chance, effects and up to three buffs. Basic moves are built through the
 * four-argument constructor and setZhaoShi instead, which leaves wuGong null.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class WuGong
{
    private BingQiType _bingqi;

    private string _name;
    private int _cost;
    private WuGongRare _rare;
    private bool _haszhaoshi;
    /// <summary>
    /// Definition row that ZhaoShi reads for its chain keys; null for objects built by the
    /// four-argument constructor.
    /// </summary>
    public M_GWuGong wuGong;

    /// <summary>
    /// 招式独有
    /// </summary>
    private float _weiLi;
    private int _level;
    private float _delay;
    private ZhaoShiAttackArea _attackArea;
    private List<WuGongBuff> _buffs;
    private List<WuGongPassive> _passives;
    private FXType _zhaoShiFX;
    private SlashFXType _slashFX;
    private float _zhaoShiMingZhong;

    /// <summary>
    /// 内功独有
    /// </summary>
    private int _hp;
    private float _zhenqiUp;

    private float _avgWeili;
    public BingQiType bingQi
    {
        get { return _bingqi; }
    }
    public string name
    {
        get { return _name; }
    }
    public int cost
    {
        get { return _cost; }
        set { _cost = value; }
    }
    public WuGongRare rare
    {
        get { return _rare; }
    }
    public bool hasZhaoShi
    {
        get { return _haszhaoshi; }
    }
    /// <summary>
    /// Every lookup matches on names, and the detail row also matches on f_currentlv, so a
    /// different level reads a different detail row.
    /// </summary>
    public WuGong(M_JSWugong jSWugong)
    {
        M_GWuGong gWuGong = M_GWuGong.FindEntity(delegate (M_GWuGong entity)
        {
            return entity.f_name.Equals(jSWugong.f_wugongname);
        });
        M_GWuGongDetail gWuGongDetail = M_GWuGongDetail.FindEntity(delegate (M_GWuGongDetail entity)
        {
            return entity.f_wugongname.Equals(jSWugong.f_wugongname) && entity.f_lv.Equals(jSWugong.f_currentlv);
        });


        M_AttackArea attackArea = M_AttackArea.FindEntity(delegate (M_AttackArea entity)
        {
            return entity.f_name.Equals(gWuGong.f_attackareaname);
        });

      


        this._name = gWuGong.f_chnname;
        this._bingqi = jSWugong.f_wugongtype;
        this._rare = gWuGong.f_rare;
        this.wuGong = gWuGong;
        List<WuGongBuff> buffs = new List<WuGongBuff>();
        List<WuGongPassive> passives = new List<WuGongPassive>();

        // This branch decides which fields are filled. The other branch's fields keep their
        // defaults, and hasZhaoShi records which branch ran.
        if (this._bingqi.Equals(BingQiType.内功))
        {
            this._haszhaoshi = false;
            this._zhenqiUp = gWuGongDetail.f_zhenqiup;
            this._hp = gWuGongDetail.f_hp;


            // Each of the three passive slots is added only when it is not BeiDongType.NO, taking
            // f_b1value to f_b3value by slot; the buff slots below read the same three values.
            if (!gWuGong.f_beidong1.Equals(BeiDongType.NO))
            {
                passives.Add(new WuGongPassive(gWuGong.f_beidong1, gWuGongDetail.f_b1value));
            }

            if (!gWuGong.f_beidong2.Equals(BeiDongType.NO))
            {
                passives.Add(new WuGongPassive(gWuGong.f_beidong2, gWuGongDetail.f_b2value));
            }

            if (!gWuGong.f_beidong3.Equals(BeiDongType.NO))
            {
                passives.Add(new WuGongPassive(gWuGong.f_beidong3, gWuGongDetail.f_b3value));
            }

        }
        else
        {
            this._haszhaoshi = true;
            this._cost = gWuGong.f_cost;

            this._weiLi = gWuGongDetail.f_weili;
            this._attackArea = new ZhaoShiAttackArea(attackArea);
            this._delay = gWuGong.f_jiange;

            // Each buff slot is added only when it is not BuffType.NO. Its target comes from the
            // definition, its value from the level detail and its duration from GetBuffTime.
            if (!gWuGong.f_buff1.Equals(BuffType.NO))
            {
                buffs.Add(new WuGongBuff(gWuGong.f_buff1, gWuGong.f_bufftarget1, gWuGongDetail.f_b1value, gWuGong.f_buff1.GetBuffTime()));
            }
            if (!gWuGong.f_buff2.Equals(BuffType.NO))
            {
                buffs.Add(new WuGongBuff(gWuGong.f_buff2, gWuGong.f_bufftarget2, gWuGongDetail.f_b2value, gWuGong.f_buff2.GetBuffTime()));
            }
            if (!gWuGong.f_buff3.Equals(BuffType.NO))
            {
                buffs.Add(new WuGongBuff(gWuGong.f_buff3, gWuGong.f_bufftarget3, gWuGongDetail.f_b3value, gWuGong.f_buff3.GetBuffTime()));
            }

            this._zhaoShiFX = gWuGong.f_hitfx;
            this._zhaoShiMingZhong = gWuGong.f_mingzhong;
            this._slashFX = gWuGong.f_slashfx;
        }

        // Both lists are set even when empty, so buffs and passives are never null from this
        // constructor.
        this._buffs = buffs;
        this._passives = passives;
        // Average power is looked up by rarity and current level for every type, including
        // BingQiType.内功.
        M_GWeiLi weili = M_GWeiLi.FindEntity(delegate (M_GWeiLi entity)
        {
            return entity.f_rare.Equals(gWuGong.f_rare) && entity.f_lv.Equals(jSWugong.f_currentlv);
        });

        this._avgWeili = weili.f_avgweili;
    }

    /// <summary>
    /// Sets identity only. Cost, weiLi, attack area, buffs and passives stay at their defaults,
    /// with both lists null, until setZhaoShi runs.
    /// </summary>
    public WuGong(string name, BingQiType bingqi, WuGongRare rare, bool haszhaoshi)
    {
        this._name = name;
        this._bingqi = bingqi;
        this._rare = rare;
        this._haszhaoshi = haszhaoshi;
    }
    /// <summary>
    /// Fills the move fields of a WuGong built by the four-argument constructor. The buff list is
    /// stored as passed, not copied, while the attack area is stored as attackarea.clone().
    /// Passives become a new empty list, and avgWeili is fixed at 18.
    /// </summary>
    public void setZhaoShi(int cost,
        ZhaoShiAttackArea attackarea,
        List<WuGongBuff> WuGongBuffs,
        float weili,
        float zhaoShiDelay,
        float zhaoShiMingZhong,
        SlashFXType slashFX,
        FXType zhaoShiFX)
    {
        this._cost = cost;
        this._weiLi = weili;
        this._attackArea = attackarea.clone();
        this._delay = zhaoShiDelay;
        this._buffs = WuGongBuffs;
        this._zhaoShiFX = zhaoShiFX;
        this._zhaoShiMingZhong = zhaoShiMingZhong;
        this._slashFX = slashFX;
        this._passives = new List<WuGongPassive>();
        this._avgWeili = 18;
    }

    /// <summary>
    /// 招式独有
    /// </summary>
    public float weiLi
    {
        get { return _weiLi; }
        set { this._weiLi = value; }
    }

    
    public float delay
    {
        get { return _delay; }
    }
    public ZhaoShiAttackArea attackArea
    {
        get { return _attackArea; }
    }
    public List<WuGongBuff> buffs
    {
        get { return _buffs; }
    }
    public List<WuGongPassive> passives
    {
        get { return _passives; }
    }
    public FXType zhaoShiFX
    {
        get { return _zhaoShiFX; }
    }
    public SlashFXType slashFX
    {
        get { return _slashFX; }
    }
    public float zhaoShiMingZhong
    {
        get { return _zhaoShiMingZhong; }
    }

    /// <summary>
    /// 内功独有
    /// </summary>
    public int hp
    {
        get { return _hp; }
    }
    public float zhenqiUp
    {
        get { return _zhenqiUp; }
    }

    public float avgWeili
    {
        get { return _avgWeili; }
    }
}
