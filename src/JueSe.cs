/*
 * Builds the runtime record of a character from an M_Npc row, from the M_ZhuJue row, or from
 * explicit values, and exposes its stats, skill levels, martial arts, weapon and armour through
 * plain get/set properties. The two row-based constructors floor each attribute sum at zero, turn
 * matching M_JSWugong rows into WuGong objects and resolve equipment from M_XingNang or M_PeiFang.
 * They then pass the same M_JSWugong list to initLianSuo, which counts the rows by LianSuo_MP and
 * LianSuo_FG key and uses getMenPaiLianSuo and getFengGeLianSuo to pick the M_GLianSuo entries
 * that go into lianSuos.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class JueSe
{


    private string _firstName;
    private string _lastName;
    private int _old;
    private int _maxold;
    private string _touxiang;
    private MenPai _menpai;
    private DiWei _diwei;
    private Dengji _dengji;
    private int _money;
    private int _gongli;
    private int _xingdongli;
    private int _maxxingdongli;
    private int _lvli;
    private int _jingu;
    private int _tipo;
    private int _shenfa;
    private int _neigong;
    private int _quanzhang;
    private int _daojian;
    private int _qiangbang;
    private int _anqi;
    private WuGong[] _wugongs;
    private WuQi _wuqi;
    private FangJu _fangju;
    private Sex _sex;
    /// <summary>
    /// Active M_GLianSuo entries: built by initLianSuo, empty after the full-value constructor and
    /// null after the parameterless one.
    /// </summary>
    public List<M_GLianSuo> lianSuos;

    public string name
    {
        // Joins the two parts with no separator, so "A" and "B" give "AB".
        get { return _firstName + _lastName; }
    }
    public string firstName
    {
        get { return _firstName; }
        set { _firstName = value; }
    }
    public string lastName
    {
        get { return _lastName; }
        set { _lastName = value; }
    }

    public int old
    {
        get { return _old; }
        set { _old = value; }
    }

    public int maxOld
    {
        get { return _maxold; }
        set { _maxold = value; }
    }

    public string touXiang
    {
        get { return _touxiang; }
        set { _touxiang = value; }
    }

    public MenPai menPai
    {
        get { return _menpai; }
        set { _menpai = value; }
    }
    public DiWei diWei
    {
        get { return _diwei; }
        set { _diwei = value; }
    }
    public Dengji dengJi
    {
        get { return _dengji; }
        set { _dengji = value; }
    }
    public int money
    {
        get { return _money; }
        set { _money = value; }
    }
    public int gongLi
    {
        get { return _gongli; }
        set { _gongli = value; }
    }
    //目前行动力
    public int xingDongLi
    {
        get { return _xingdongli; }
        set { _xingdongli = value; }
    }
    //最大行动力
    public int maxXingDongLi
    {
        get { return _maxxingdongli; }
        set { _maxxingdongli = value; }
    }

    public int lvLi
    {
        get { return _lvli; }
        set { _lvli = value; }
    }
    public int jinGu
    {
        get { return _jingu; }
        set { _jingu = value; }
    }
    public int tiPo
    {
        get { return _tipo; }
        set { _tipo = value; }
    }
    public int shenFa
    {
        get { return _shenfa; }
        set { _shenfa = value; }
    }

    public int neiGong
    {
        get { return _neigong; }
        set { _neigong = value; }
    }
    public int quanZhang
    {
        get { return _quanzhang; }
        set { _quanzhang = value; }
    }
    public int daoJian
    {
        get { return _daojian; }
        set { _daojian = value; }
    }
    public int qiangBang
    {
        get { return _qiangbang; }
        set { _qiangbang = value; }
    }
    public int anQi
    {
        get { return _anqi; }
        set { _anqi = value; }
    }

    public WuGong[] wuGongs
    {
        get { return _wugongs; }
        set { _wugongs = value; }
    }
    public WuQi wuQi
    {
        get { return _wuqi; }
        set { _wuqi = value; }
    }
    public FangJu fangJu
    {
        get { return _fangju; }
        set { _fangju = value; }
    }
    public Sex sex
    {
        get { return _sex; }
        set { _sex = value; }
    }

    /// <summary>
    /// Leaves every field at its default, including lianSuos as null, so the character is filled
    /// only through the setters.
    /// </summary>
    public JueSe()
    {

    }

    /// <summary>
    /// Builds a character from an NPC row with a fixed age of 30 and max age of 65, and zero money,
    /// xingDongLi and maxXingDongLi, whatever the row holds.
    /// </summary>
    public JueSe(M_Npc npc)
    {
        this._firstName = npc.f_xing;
        this._lastName = npc.f_ming;
        this._old = 30;
        this._maxold = 65;
        this._menpai = npc.f_menpai;
        this._diwei = npc.f_diwei;
        this._dengji = npc.f_dengji;
        this._money = 0;
        this._gongli = npc.f_gongli;
        this._xingdongli = 0;
        this._maxxingdongli = 0;
        // Each attribute is base plus bonus, floored at zero: f_lvli 5 with f_lvli_plus -8 gives 0
        // rather than -3. The skill levels below are copied with no floor.
        this._lvli = Mathf.Max(0, npc.f_lvli + npc.f_lvli_plus);
        this._tipo = Mathf.Max(0, npc.f_tipo + npc.f_tipo_plus);
        this._jingu = Mathf.Max(0, npc.f_gengu + npc.f_gengu_plus);
        this._shenfa = Mathf.Max(0, npc.f_shenfa + npc.f_shenfa_plus);
        this._neigong = npc.f_neigong;
        this._quanzhang = npc.f_quanzhang;
        this._daojian = npc.f_daojian;
        this._qiangbang = npc.f_qiangbang;
        this._anqi = npc.f_anqi;


        this._sex = npc.f_sex;

        // Martial arts are matched by this NPC's f_name against f_juesename; initLianSuo reuses
        // the same list at the end.
        List<M_JSWugong> jsWugongs = M_JSWugong.FindEntities(delegate (M_JSWugong entity)
        {
            return entity.f_juesename.Equals(npc.f_name);
        });

        this._wugongs = new WuGong[jsWugongs.Count];

        for (int i = 0; i < jsWugongs.Count; i++)
        {
            this._wugongs[i] = new WuGong(jsWugongs[i]);

        }


        // With a positive weapon id, an M_XingNang row with that f_zhuangbeiid supplies the name,
        // type and damage. If none matches, the NPC's own weapon name and type are used with
        // f_zhushuxingmin from the M_PeiFang row whose product name equals that weapon name.
        if (npc.f_wuqingid > 0)
        {
            M_XingNang xingnang = M_XingNang.FindEntity(delegate (M_XingNang entity)
            {
                return entity.f_zhuangbeiid.Equals(npc.f_wuqingid);
            }); 

            if (xingnang != null)
            {

                this._wuqi = new WuQi(xingnang.f_name, xingnang.f_type.GetBingQiType(), xingnang.f_zhushuxing);
            }
            else
            {
                M_PeiFang peifang = M_PeiFang.FindEntity(delegate (M_PeiFang entity)
                {
                    return entity.f_chanwuname.Equals(npc.f_wuqiname);
                });

                this._wuqi = new WuQi(npc.f_wuqiname, npc.f_bingqitype, peifang.f_zhushuxingmin);
            }
        }
        else
        {
            // Without a weapon id, the same M_PeiFang fallback is used directly.
            M_PeiFang peifang = M_PeiFang.FindEntity(delegate (M_PeiFang entity)
            {
                return entity.f_chanwuname.Equals(npc.f_wuqiname);
            });


            this._wuqi = new WuQi(npc.f_wuqiname, npc.f_bingqitype, peifang.f_zhushuxingmin);
        }



        // Armour uses the same id lookup, but when no M_XingNang row matches, or there is no id,
        // it keeps the NPC's armour name with a value of 0.
        if (npc.f_fangjuid > 0)
        {
            M_XingNang xingnang = M_XingNang.FindEntity(delegate (M_XingNang entity)
            {
                return entity.f_zhuangbeiid.Equals(npc.f_fangjuid);
            });
            if (xingnang != null)
            {
                this._fangju = new FangJu(xingnang.f_name, xingnang.f_zhushuxing);
            }
            else
            {
                M_PeiFang peifang = M_PeiFang.FindEntity(delegate (M_PeiFang entity)
                {
                    return entity.f_chanwuname.Equals(npc.f_fangjuname);
                });
                this._fangju = new FangJu(npc.f_fangjuname, 0);
            }

        }
        else
        { 
            M_PeiFang peifang = M_PeiFang.FindEntity(delegate (M_PeiFang entity)
            {
                return entity.f_chanwuname.Equals(npc.f_fangjuname);
            });

            this._fangju = new FangJu(npc.f_fangjuname, 0);
        }

        this._touxiang = npc.f_touxiang;




        // Runs last and creates lianSuos, which stays null on this path until this call.
        this.initLianSuo(jsWugongs);
    }

    /// <summary>
    /// Builds the player character, taking age, money and action values from the row, unlike the
    /// NPC constructor.
    /// </summary>
    public JueSe(M_ZhuJue zhujue)
    {
        this._firstName = zhujue.f_xing;
        this._lastName = zhujue.f_ming;
        this._old = zhujue.f_old;
        this._maxold = zhujue.f_maxold;
        this._menpai = zhujue.f_menpai;
        this._diwei = zhujue.f_diwei;
        this._dengji = zhujue.f_dengji;
        this._money = zhujue.f_gold;
        this._gongli = zhujue.f_gongli;
        this._xingdongli = zhujue.f_xingdongli;
        this._maxxingdongli = zhujue.f_maxxingdongli;
        this._lvli = Mathf.Max(0, zhujue.f_lvli + zhujue.f_lvli_plus);
        this._tipo = Mathf.Max(0, zhujue.f_tipo + zhujue.f_tipo_plus);
        // Uses f_genfu_plus as the bonus for _jingu, with the same zero floor.
        this._jingu = Mathf.Max(0, zhujue.f_gengu + zhujue.f_genfu_plus);
        this._shenfa = Mathf.Max(0, zhujue.f_shenfa + zhujue.f_shenfa_plus);
        this._neigong = zhujue.f_neigong;
        this._quanzhang = zhujue.f_quanzhang;
        this._daojian = zhujue.f_daojian;
        this._qiangbang = zhujue.f_qiangbang;
        this._anqi = zhujue.f_anqi;

        this._sex = zhujue.f_sex;

        List<M_JSWugong> jsWugongs = M_JSWugong.FindEntities(delegate (M_JSWugong entity)
        {
            // The player's martial arts are the M_JSWugong rows whose f_juesename is the literal
            // "ZhuJue".
            return entity.f_juesename.Equals("ZhuJue");
        });

        this._wugongs = new WuGong[jsWugongs.Count];

        for (int i = 0; i < jsWugongs.Count; i++)
        {
            this._wugongs[i] = new WuGong(jsWugongs[i]);

        }

        // Equipment comes only from M_XingNang here, with no M_PeiFang fallback. An id of 0 or
        // below gives an unnamed BingQiType.拳 weapon with damage 0.
        if (zhujue.f_wuqiid > 0)
        {
            M_XingNang xingnang = M_XingNang.FindEntity(delegate (M_XingNang entity)
            {
                return entity.f_zhuangbeiid.Equals(zhujue.f_wuqiid);
            });
            this._wuqi = new WuQi(xingnang.f_name, xingnang.f_type.GetBingQiType(), xingnang.f_zhushuxing);

        }
        else
        {
            this._wuqi = new WuQi("", BingQiType.拳, 0);
        }



        // An armour id of 0 or below gives an unnamed armour with value 0.
        if (zhujue.f_fangjuid > 0)
        {
            M_XingNang xingnang = M_XingNang.FindEntity(delegate (M_XingNang entity)
            {
                return entity.f_zhuangbeiid.Equals(zhujue.f_fangjuid);
            });
            this._fangju = new FangJu(xingnang.f_name, xingnang.f_zhushuxing);
        }
        else
        {
            this._fangju = new FangJu("", 0);
        }

        this._touxiang = "ZhuJue";

        this.initLianSuo(jsWugongs);
    }


    /// <summary>
    /// Counts each martial-art row once under its LianSuo_MP and once or twice under LianSuo_FG,
    /// then resolves the M_GLianSuo entries those counts reach. Two levels are computed first
    /// because later lookups depend on them: taoHuaDaoLv feeds the count bonus, and jiChuLv gates
    /// the LianSuo_MP.江湖 case.
    /// </summary>
    void initLianSuo(List<M_JSWugong> wugongs)
    {
        this.lianSuos = new List<M_GLianSuo>();

        Dictionary<LianSuo_MP, int> dirMP = new Dictionary<LianSuo_MP, int>();
        Dictionary<LianSuo_FG, int> dirFG = new Dictionary<LianSuo_FG, int>();


        int taoHuaDaoLv;
        int jiChuLv;

        for (int i = 0; i < wugongs.Count; i++)
        {
            if (dirMP.ContainsKey(wugongs[i].f_liansuo_mp))
            {
                dirMP[wugongs[i].f_liansuo_mp]++;
            }
            else
            {
                dirMP.Add(wugongs[i].f_liansuo_mp, 1);
            }

            // f_liansuo_fg1 is counted whatever its value, including LianSuo_FG.无, while
            // f_liansuo_fg2 is skipped when it is LianSuo_FG.无. Example: rows (fg1 X, fg2 无) and
            // (fg1 X, fg2 Y) give X=2 and Y=1.
            if (dirFG.ContainsKey(wugongs[i].f_liansuo_fg1))
            {
                dirFG[wugongs[i].f_liansuo_fg1]++;
            }
            else
            {
                dirFG.Add(wugongs[i].f_liansuo_fg1, 1);
            }

            

            if (!wugongs[i].f_liansuo_fg2.Equals(LianSuo_FG.无))
            {
                if (dirFG.ContainsKey(wugongs[i].f_liansuo_fg2))
                {
                    dirFG[wugongs[i].f_liansuo_fg2]++;
                }
                else
                {
                    dirFG.Add(wugongs[i].f_liansuo_fg2, 1);
                }
            }

        }

        taoHuaDaoLv = 0;
        jiChuLv = 0;

        // Evaluated with no bonus and isShow false, so only its level is taken. The loop below
        // skips this key, so its entry is not added to lianSuos.
        if (dirMP.ContainsKey(LianSuo_MP.桃花岛))
        {
            M_GLianSuo liansuo = getMenPaiLianSuo(LianSuo_MP.桃花岛, dirMP[LianSuo_MP.桃花岛], 0,0, false);
            if (liansuo != null)
            {
                taoHuaDaoLv = liansuo.f_lv;
            }
        }

        // Resolved after taoHuaDaoLv because this lookup uses that bonus. Like the LianSuo_MP.桃花岛
        // entry, it is not added to lianSuos.
        if (dirFG.ContainsKey(LianSuo_FG.基础))
        {
            M_GLianSuo liansuo = getFengGeLianSuo(LianSuo_FG.基础, dirFG[LianSuo_FG.基础], taoHuaDaoLv, false);
            if (liansuo != null)
            {
                jiChuLv = liansuo.f_lv;
            }
        }

        // Adds the highest reachable entry for each remaining key, in the dictionary's enumeration
        // order; LianSuo_MP.江湖 gets jiChuLv and no bonus level.
        foreach (KeyValuePair<LianSuo_MP, int> item in dirMP)
        {
            if(item.Key.Equals(LianSuo_MP.江湖))
            {
                getMenPaiLianSuo(item.Key, item.Value, 0, jiChuLv, true);
            }
            else if (!item.Key.Equals(LianSuo_MP.桃花岛))
            {
                getMenPaiLianSuo(item.Key, item.Value, taoHuaDaoLv, 0, true);
            }
            
        }

        foreach (KeyValuePair<LianSuo_FG, int> item in dirFG)
        {
            if (!item.Key.Equals(LianSuo_FG.基础))
            {
                getFengGeLianSuo(item.Key, item.Value, taoHuaDaoLv, true);
            }

        }

    }


    /// <summary>
    /// Returns the highest-level M_GLianSuo for the key that the count reaches, or null, and
    /// appends it to lianSuos when isShow is true. For keys other than LianSuo_MP.江湖, an entry is
    /// reached when value plus the bonus is at least f_qty, and jichulv is ignored.
    /// </summary>
    M_GLianSuo getMenPaiLianSuo(LianSuo_MP key, int value, int taohuadaolv, int jichulv, bool isShow)
    {

        
            List<M_GLianSuo> MPliansuo = M_GLianSuo.FindEntities(delegate (M_GLianSuo entity)
        {
            return entity.f_menpai.Equals(key);
        });

        // Sorts by f_lv descending, so the first entry that passes has the highest level.
        MPliansuo.Sort(delegate (M_GLianSuo x, M_GLianSuo y)
        {
            return y.f_lv - x.f_lv;
        });

        for (int i = 0; i < MPliansuo.Count; i++)
        {
            if (!key.Equals(LianSuo_MP.江湖))
            {
                int jia = 0;
                // With taohuadaolv 2, entries needing 2 or more get one extra count; with
                // taohuadaolv 1, only entries needing 3 or more do. Example: value 2, taohuadaolv
                // 1 and f_qty 3 give 2 + 1 >= 3, so the entry is reached; with taohuadaolv 0 it
                // would not be.
                if (taohuadaolv == 2 && MPliansuo[i].f_qty >= 2)
                {
                    jia = 1;
                }
                else if (taohuadaolv == 1 && MPliansuo[i].f_qty >= 3)
                {
                    jia = 1;
                }

                if (value + jia >= MPliansuo[i].f_qty)
                {
                    if (isShow)
                    {
                        lianSuos.Add(MPliansuo[i]);
                    }
                    return MPliansuo[i];
                }
            }
            else
            {
                // For LianSuo_MP.江湖 the test is reversed. An entry whose f_qty is at least value
                // is returned at once, and one with f_qty below value is returned only when
                // jichulv is above 0; otherwise the next lower level is tried. Example: value 3,
                // top f_qty 2 and jichulv 0 skip that entry.
                if (value > MPliansuo[i].f_qty)
                {
                    if (jichulv > 0)
                    {
                        if (isShow)
                        {
                            lianSuos.Add(MPliansuo[i]);
                        }
                        return MPliansuo[i];
                    }
                }
                else
                {
                    if (isShow)
                    {
                        lianSuos.Add(MPliansuo[i]);
                    }
                    return MPliansuo[i];
                }
            }
        }
        return null;
    }
    


    /// <summary>
    /// Runs the same search as the non-江湖 path of getMenPaiLianSuo over rows matched by f_fengge.
    /// It sorts by f_lv descending, applies the taohuadaolv bonus and returns the first entry where
    /// value plus the bonus is at least f_qty, or null.
    /// </summary>
    M_GLianSuo getFengGeLianSuo(LianSuo_FG key, int value, int taohuadaolv, bool isShow)
    {


        
            List<M_GLianSuo> FGliansuo = M_GLianSuo.FindEntities(delegate (M_GLianSuo entity)
            {
                return entity.f_fengge.Equals(key);
            });

            FGliansuo.Sort(delegate (M_GLianSuo x, M_GLianSuo y)
            {
                return y.f_lv - x.f_lv;
            });

            for (int i = 0; i < FGliansuo.Count; i++)
            {
                int jia = 0;
                if (taohuadaolv == 2 && FGliansuo[i].f_qty >= 2)
                {
                    jia = 1;
                }
                else if (taohuadaolv == 1 && FGliansuo[i].f_qty >= 3)
                {
                    jia = 1;
                }

                if (value + jia >= FGliansuo[i].f_qty)
                {
                    if (isShow)
                    {
                        lianSuos.Add(FGliansuo[i]);
                    }
                    return FGliansuo[i];
                }
            }
            
        return null;
    }

        


    /// <summary>
    /// Takes every value as given, with no zero floor. touXiang and sex stay at their defaults, and
    /// lianSuos starts empty without being computed from wugongs.
    /// </summary>
    public JueSe(string firstName, string lastName, int old, int maxOld, MenPai menpai, DiWei diWei, Dengji dengji, int money, int gongli, int xingdongli, int maxxingdongli, int lvli, int jingu, int tipo, int shenfa, int neigong, int quanzhang, int daojian, int qiangbang, int anqi, WuGong[] wugongs, WuQi wuqi, FangJu fangju)
    {
        this._firstName = firstName;
        this._lastName = lastName;
        this._old = old;
        this._maxold = maxOld;
        this._menpai = menpai;
        this._diwei = diWei;
        this._dengji = dengji;
        this._money = money;
        this._gongli = gongli;
        this._xingdongli = xingdongli;
        this._maxxingdongli = maxxingdongli;
        this._lvli = lvli;
        this._tipo = tipo;
        this._jingu = jingu;
        this._shenfa = shenfa;
        this._neigong = neigong;
        this._quanzhang = quanzhang;
        this._daojian = daojian;
        this._qiangbang = qiangbang;
        this._anqi = anqi;
        this._wugongs = wugongs;
        this._wuqi = wuqi;
        this._fangju = fangju;
        lianSuos = new List<M_GLianSuo>();
    }

    /// <summary>
    /// Overwrites the four attributes with no zero floor; the parameter order is lvli, jingu, tipo,
    /// shenfa.
    /// </summary>
    public void setAttribute(int lvli, int jingu, int tipo, int shenfa)
    {
        this._lvli = lvli;
        this._tipo = tipo;
        this._jingu = jingu;
        this._shenfa = shenfa;
    }

    public void setWuGongSkill(int neigong, int quanzhang, int daojian, int qiangbang, int anqi)
    {
        this._neigong = neigong;
        this._quanzhang = quanzhang;
        this._daojian = daojian;
        this._qiangbang = qiangbang;
        this._anqi = anqi;
    }
}
