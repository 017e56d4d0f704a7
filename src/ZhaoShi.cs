/*
 * Presents a WuGong as a usable move. Every property reads through to the wrapped WuGong, and the
 * cost and weiLi setters write into it, so any other holder of the same WuGong sees the change. A
 * basic move for a BingQiType is built by creating a WuGong and filling it through setZhaoShi with
 * WuGongManager values, and isHit decides reach from the distance between the two positions.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZhaoShi
{
    private WuGong _wugong;
    public BingQiType bingQi
    {
        get { return _wugong.bingQi; }
    }
    public string name
    {
        get { return _wugong.name; }
    }
    public int cost
    {
        get { return _wugong.cost; }
        set { _wugong.cost = value; }
    }
    public WuGongRare rare
    {
        get { return _wugong.rare; }
    }
    public ZhaoShiAttackArea attackArea
    {
        get { return _wugong.attackArea; }
    }

    public ZhaoShi(WuGong wuGong)
    {
        this._wugong = wuGong;

    }

    public float delay
    {
        get { return _wugong.delay; }
    }
    public List<WuGongBuff> buffs
    {
        get { return _wugong.buffs; }
    }
    public FXType zhaoShiFX
    {
        get { return _wugong.zhaoShiFX; }
    }

    public SlashFXType slashFX
    {
        get { return _wugong.slashFX; }
    }
    public float mingZhong
    {
        get { return _wugong.zhaoShiMingZhong; }
    }
    public float weiLi
    {
        get { return _wugong.weiLi; }
        set { _wugong.weiLi = value; }
    }
    /// <summary>
    /// Returns LianSuo_MP.无 when the WuGong has no definition row, as for basic moves from the
    /// BingQiType constructor; the two LianSuo_FG getters below follow the same rule.
    /// </summary>
    public LianSuo_MP LianSuo_MP
    {
        get
        {
            if(_wugong.wuGong == null)
            {
                return global::LianSuo_MP.无;
            }
            else
            {
                return _wugong.wuGong.f_liansuo_mp;
            }
        }
    }
    public LianSuo_FG LianSuo_FG1
    {
        get {
            if (_wugong.wuGong == null)
            {
                return LianSuo_FG.无;
            }
            else
            {
                return _wugong.wuGong.f_liansuo_fg1;
            }
        }
    }
    public LianSuo_FG LianSuo_FG2
    {
        get {
            if (_wugong.wuGong == null)
            {
                return LianSuo_FG.无;
            }
            else
            {
                return _wugong.wuGong.f_liansuo_fg2;
            }
        }
    }
    public float AveWeiLi
    {
        get { return _wugong.avgWeili; }
    }
    /// <summary>
    /// 基础招式
    /// </summary>
    /// <param name="bingqi"></param>

    public ZhaoShi(BingQiType bingqi)
    {
        // The bingQi checks below read this bingqi back through the new WuGong. BingQiType.刀
        // reuses the 剑 area and BingQiType.棍 the 枪 area; any other type matches no branch and
        // keeps a null attack area and buff list.
        this._wugong = new WuGong(bingqi.JiChuZhaoShi(), bingqi, WuGongRare.基础, true);
        if (bingQi == BingQiType.拳)
        {
            // Basic moves cost 0 and carry no buffs.
            _wugong.setZhaoShi(
                0, ZhaoShiAttackArea.getNormalQuan(),
                new List<WuGongBuff>(),
                WuGongManager.getJiChuWeiLi(BingQiType.拳),
                WuGongManager.getCommonDelay(BingQiType.拳),
                WuGongManager.getCommonMingZhong(BingQiType.拳),
                SlashFXType.Quan_JiChu, FXType.ExplosionNovaSmallFire);
        }
        else if (bingQi == BingQiType.剑)
        {
            _wugong.setZhaoShi(
                0, ZhaoShiAttackArea.getNormalJian(),
                new List<WuGongBuff>(),
                WuGongManager.getJiChuWeiLi(BingQiType.剑),
                WuGongManager.getCommonDelay(BingQiType.剑),
                WuGongManager.getCommonMingZhong(BingQiType.剑),
                SlashFXType.Jian_JiChu, FXType.SwordHitBlue);
        }
        else if (bingQi == BingQiType.刀)
        {
            _wugong.setZhaoShi(
                0, ZhaoShiAttackArea.getNormalJian(),
                new List<WuGongBuff>(),
                WuGongManager.getJiChuWeiLi(BingQiType.刀),
                WuGongManager.getCommonDelay(BingQiType.刀),
                WuGongManager.getCommonMingZhong(BingQiType.刀),
                SlashFXType.Dao_JiChu, FXType.SwordHitRed);
        }
        else if (bingQi == BingQiType.枪)
        {
            _wugong.setZhaoShi(
                0, ZhaoShiAttackArea.getNormalQiang(),
                new List<WuGongBuff>(),
                WuGongManager.getJiChuWeiLi(BingQiType.枪),
                WuGongManager.getCommonDelay(BingQiType.枪),
                WuGongManager.getCommonMingZhong(BingQiType.枪),
                SlashFXType.Qiang_JiChu, FXType.SwordHitYellow);
        }
        else if (bingQi == BingQiType.棍)
        {
            _wugong.setZhaoShi(
                0, ZhaoShiAttackArea.getNormalQiang(),
                new List<WuGongBuff>(),
                WuGongManager.getJiChuWeiLi(BingQiType.棍),
                WuGongManager.getCommonDelay(BingQiType.棍),
                WuGongManager.getCommonMingZhong(BingQiType.棍),
                SlashFXType.Gun_JiChu, FXType.ExplosionNovaSmallBlue);
        }
        else if (bingQi == BingQiType.暗器)
        {
            _wugong.setZhaoShi(
                0, ZhaoShiAttackArea.getNormalAnQi(),
                new List<WuGongBuff>(),
                WuGongManager.getJiChuWeiLi(BingQiType.暗器),
                WuGongManager.getCommonDelay(BingQiType.暗器),
                WuGongManager.getCommonMingZhong(BingQiType.暗器),
                SlashFXType.AnQi_JiChu, FXType.BulletExplosionPink);
        }
    }


    /// <summary>
    /// Tests reach by distance alone; the direction between the two positions plays no part.
    /// </summary>
    public bool isHit(Vector3 attackerPos, Vector3 defenderPos, BattleJueSe attacker)
    {
        // The Vector3 arguments convert to Vector2, so z is dropped: (0,0,5) and (3,4,0) are 5
        // apart.
        float distance = Vector2.Distance(attackerPos, defenderPos);
        if (this.attackArea.areaType.Equals(AttackAreaType.扇形))
        {
            // A filled fan reaches everything up to max, and an unfilled one is a ring. Example
            // with min 1 and max 3: distance 0.5 hits when filled and misses when not, and
            // distance 2 hits either way.
            if (this.attackArea.squaldParam.isFill)
            {
                return distance.CompareTo(this.attackArea.squaldParam.max) <= 0;
            }
            else
            {
                return distance.CompareTo(this.attackArea.squaldParam.min) >= 0 && distance.CompareTo(this.attackArea.squaldParam.max) <= 0;
            }
        }
        else
        {
            // Every non-fan area compares the distance only with squareParam.width, so the width
            // acts as a radius.
            return distance.CompareTo(this.attackArea.squareParam.width) <= 0;
        }

    }
}
