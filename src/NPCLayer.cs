/*
 * Generates and edits M_Npc data through a Unity panel of Text and Toggle controls. Start picks
 * the M_Npc entities that pass a filter and runs next() on each. next() rebuilds that character's
 * M_JSWugong rows and derives f_xiuwei and related fields, and the npc field is left on the last
 * match. attrRandom, jiyiRandom and xihaoRandom reroll the current npc's four base values and
 * level, its six jiyi counts with growth rates, and its f_l_* flags, and write each result to both
 * the entity and the bound controls. The change* handlers adjust those values afterwards, and
 * reCountJiYi keeps the max labels, totals and f_rare consistent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NPCLayer : MonoBehaviour
{
    public Text namelabel;
    public Text typelabel;
    public Text rarelabel;
    public Text currentavg;
    public Text maxavg;

    /// <summary>
    /// attrRandom fills each stat array the same way: slot 0 holds the initial value, 1 the current
    /// value, 2 the max and 3 the per-level growth. lvTexts is different: slots 0, 1 and 3 get
    /// fixed strings and slot 2 gets the rolled level.
    /// </summary>
    public Text[] lvTexts;
    public Text[] lvliTexts;
    public Text[] genguTexts;
    public Text[] tipoTexts;
    public Text[] shenfaTexts;

    /// <summary>
    /// total shows the sum of the six jiyi counts, and totalMax shows that sum plus the planned
    /// growth. Each *Max label shows one count plus its growth points. The change handlers parse
    /// these labels back, so they must always hold an integer.
    /// </summary>
    public Text total;
    public Text totalMax;
    public Text wakuang;
    public Text caiyao;
    public Text dalie;
    public Text duanzao;
    public Text liandan;
    public Text caifeng;
    public Text wakuangMax;
    public Text caiyaoMax;
    public Text dalieMax;
    public Text duanzaoMax;
    public Text liandanMax;
    public Text caifengMax;

    /// <summary>
    /// These mirror the six f_l_* flags. xihaoRandom sets both sides, and the changeQin through
    /// changeJiu handlers copy a toggle value into its flag.
    /// </summary>
    public Toggle qin;
    public Toggle qi;
    public Toggle shu;
    public Toggle hua;
    public Toggle cha;
    public Toggle jiu;

    private List<M_Npc> npcs;
    private int index = 0;

    /// <summary>
    /// The entity that every public method reads and writes. Start leaves it on the last entity it
    /// processed, and the other methods act on that one entity only.
    /// </summary>
    private M_Npc npc;

    // Start is called before the first frame update
    void Start()
    {
        // All three tests must pass: f_type is 普通, 龙套 or 野怪, f_area is neither null nor empty, and
        // f_chushizhi equals 875. A record with an empty f_area is rejected before f_chushizhi is
        // checked.
        npcs = M_Npc.FindEntities((entity) =>
        {
            if (entity.f_type.Equals(JueSeType.普通) || entity.f_type.Equals(JueSeType.龙套) || entity.f_type.Equals(JueSeType.野怪))
            {
                if (!string.IsNullOrEmpty(entity.f_area))
                {
                    return entity.f_chushizhi.Equals(875);
                }
            }
            return false;
        });

        // Each match is assigned to npc before next() runs, because next() reads the field instead
        // of taking an argument.
        foreach (var v in npcs)
        {
            npc = v;
            next();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Rerolls the current npc's level and four base values from f_changzhangtype, f_zuizhongzhi
    /// and f_chushizhi. It stores the initial value, current value and per-level growth for each,
    /// reassigns f_rare, and rolls f_mingsheng and f_xiayi. A, B, C and D map to lvli, gengu, tipo
    /// and shenfa in that order.
    /// </summary>
    public void attrRandom()
    {
        // Every weight set below sums to 22.5, for example 7 + 5 + 4.5 + 6. An f_changzhangtype
        // outside the listed cases keeps this even split.
        float[] credits = new float[] { 5.625f, 5.625f, 5.625f, 5.625f };
        switch (npc.f_changzhangtype)
        {
            case NPC_ChengZhangType.平均:
                credits = new float[] { 5.625f, 5.625f, 5.625f, 5.625f };
                break;
            case NPC_ChengZhangType.膂力:
                credits = new float[] { 7.5f, 5f, 5f, 5f };
                break;
            case NPC_ChengZhangType.根骨:
                credits = new float[] { 5, 7.5f, 5, 5 };
                break;
            case NPC_ChengZhangType.体魄:
                credits = new float[] { 5, 5, 7.5f, 5 };
                break;
            case NPC_ChengZhangType.身法:
                credits = new float[] { 5, 5, 5, 7.5f };
                break;
            case NPC_ChengZhangType.膂力身法:
                credits = new float[] { 7f, 5f, 4.5f, 6 };
                break;
            case NPC_ChengZhangType.根骨膂力:
                credits = new float[] { 6f, 7f, 5f, 4.5f };
                break;
            case NPC_ChengZhangType.体魄根骨:
                credits = new float[] { 4.5f, 6f, 7f, 5f };
                break;
            case NPC_ChengZhangType.身法体魄:
                credits = new float[] { 5f, 4.5f, 6f, 7f };
                break;
        }


        // Twenty random 0.1 bumps raise the weight total to 24.5, which is why the scaling below
        // divides by 24.5. The four values credits[i] * 4 / 24.5 then sum to 4, so the scaled
        // figures average the base they multiply.
        for (int i = 0; i < 20; i++)
        {
            var ii = UnityEngine.Random.Range(0, 4);
            credits[ii] += 0.1f;
        }

        // Initial values centre on 250. An untouched 5.625 weight gives 250 * 5.625 * 4 / 24.5 ≈
        // 229.6, which rounds to 230. A weight bumped five times to 6.125 gives exactly 250.
        int qingtunA = Mathf.RoundToInt(250 * credits[0] * 4f / 24.5f);
        int qingtunB = Mathf.RoundToInt(250 * credits[1] * 4f / 24.5f);
        int qingtunC = Mathf.RoundToInt(250 * credits[2] * 4f / 24.5f);
        int qingtunD = Mathf.RoundToInt(250 * credits[3] * 4f / 24.5f);

        // maxx collects how far the max values go past 999. canma lists the indices 0-3 still
        // below 999 that can absorb that overflow.
        int maxx = 0;
        List<int> canma = new List<int>();
        // Max values use the same scaling on f_zuizhongzhi. For example, f_zuizhongzhi 950 with
        // weight 8.0 gives 950 * 8 * 4 / 24.5 ≈ 1240.8, rounded to 1241. That puts 242 into maxx,
        // holds maxA at 999, and leaves index 0 out of canma.
        int maxA = Mathf.RoundToInt(npc.f_zuizhongzhi * credits[0] * 4f / 24.5f);
        if (maxA >= 999)
        {
            maxx += (maxA - 999);
            maxA = 999;
        }
        else
        {
            canma.Add(0);
        }
        int maxB = Mathf.RoundToInt(npc.f_zuizhongzhi * credits[1] * 4f / 24.5f);
        if (maxB >= 999)
        {
            maxx += (maxB - 999);
            maxB = 999;
        }
        else
        {
            canma.Add(1);
        }
        int maxC = Mathf.RoundToInt(npc.f_zuizhongzhi * credits[2] * 4f / 24.5f);
        if (maxC >= 999)
        {
            maxx += (maxC - 999);
            maxC = 999;
        }
        else
        {
            canma.Add(2);
        }
        int maxD = Mathf.RoundToInt(npc.f_zuizhongzhi * credits[3] * 4f / 24.5f);
        if (maxD >= 999)
        {
            maxx += (maxD - 999);
            maxD = 999;
        }
        else
        {
            canma.Add(3);
        }

        // Hands out the overflow one point at a time to a random index from canma. An index is
        // removed as soon as its value reaches 999, so redistribution never pushes a value past
        // the cap.
        if (maxx > 0)
        {
            for (int i = 0; i < maxx; i++)
            {
                var index = UnityEngine.Random.Range(0, canma.Count);
                var ii = canma[index];
                switch (ii)
                {
                    case 0:
                        maxA++;
                        if (maxA >= 999)
                        {
                            canma.RemoveAt(index);
                        }
                        break;
                    case 1:
                        maxB++;
                        if (maxB >= 999)
                        {
                            canma.RemoveAt(index);
                        }
                        break;
                    case 2:
                        maxC++;
                        if (maxC >= 999)
                        {
                            canma.RemoveAt(index);
                        }
                        break;
                    case 3:
                        maxD++;
                        if (maxD >= 999)
                        {
                            canma.RemoveAt(index);
                        }
                        break;
                }
            }
        }

        // Growth per level spreads the gap between initial and max over ten steps. Initial 230 and
        // max 930 give 70.
        float chengzhangA = (maxA - qingtunA) / 10f;
        float chengzhangB = (maxB - qingtunB) / 10f;
        float chengzhangC = (maxC - qingtunC) / 10f;
        float chengzhangD = (maxD - qingtunD) / 10f;

        // The level is how many average growth steps f_chushizhi sits above 250, capped at 9.
        // Growths averaging 70 with f_chushizhi 875 give (875 - 250) / 70 ≈ 8.93, which rounds to
        // 9. There is no lower clamp, so f_chushizhi below 250 gives a negative level.
        int level = Mathf.Min(9, Mathf.RoundToInt((npc.f_chushizhi - 250) / ((chengzhangA + chengzhangB + chengzhangC + chengzhangD) / 4f)));

        // Each current value is its initial value plus level growth steps, rounded separately.
        // Because of that rounding, the four current values need not average exactly f_chushizhi.
        int currentA = qingtunA + Mathf.RoundToInt(chengzhangA * level);
        int currentB = qingtunB + Mathf.RoundToInt(chengzhangB * level);
        int currentC = qingtunC + Mathf.RoundToInt(chengzhangC * level);
        int currentD = qingtunD + Mathf.RoundToInt(chengzhangD * level);


        // jiyiRandom, reCountJiYi and the jiyi change handlers all read f_lv as 10 - f_lv. Run
        // attrRandom before jiyiRandom when both are rerolled, so the jiyi spread matches the new
        // level.
        npc.f_lv = level;
        npc.f_lv_0 = level;

        npc.f_lvli = currentA;
        npc.f_lvli_0 = qingtunA;
        npc.f_lvli_up = chengzhangA;

        npc.f_gengu = currentB;
        npc.f_gengu_0 = qingtunB;
        npc.f_gengu_up = chengzhangB;

        npc.f_tipo = currentC;
        npc.f_tipo_0 = qingtunC;
        npc.f_tipo_up = chengzhangC;

        npc.f_shenfa = currentD;
        npc.f_shenfa_0 = qingtunD;
        npc.f_shenfa_up = chengzhangD;

        // Tiers come only from f_zuizhongzhi, and reCountJiYi reuses these thresholds when a
        // character leaves 特殊. This overwrites any earlier 特殊 without looking at the jiyi counts.
        if (npc.f_zuizhongzhi >= 900)
        {
            npc.f_rare = NPC_Rare.超凡;
        }
        else if (npc.f_zuizhongzhi >= 800)
        {
            npc.f_rare = NPC_Rare.卓越;
        }
        else if (npc.f_zuizhongzhi >= 700)
        {
            npc.f_rare = NPC_Rare.出众;
        }
        else if (npc.f_zuizhongzhi >= 600)
        {
            npc.f_rare = NPC_Rare.良好;
        }
        else
        {
            npc.f_rare = NPC_Rare.平庸;
        }

        namelabel.text = npc.f_xing + npc.f_ming;
        typelabel.text = npc.f_changzhangtype.ToString();
        rarelabel.text = npc.f_rare.ToString();

        // These labels show f_chushizhi and f_zuizhongzhi, which this method reads but never
        // changes.
        currentavg.text = npc.f_chushizhi.ToString();
        maxavg.text = npc.f_zuizhongzhi.ToString();

        lvTexts[0].text = "1";
        lvTexts[1].text = "0";
        lvTexts[2].text = level.ToString();
        lvTexts[3].text = "10";

        lvliTexts[3].text = chengzhangA.ToString();
        lvliTexts[0].text = qingtunA.ToString();
        lvliTexts[1].text = currentA.ToString();
        lvliTexts[2].text = maxA.ToString();

        genguTexts[3].text = chengzhangB.ToString();
        genguTexts[0].text = qingtunB.ToString();
        genguTexts[1].text = currentB.ToString();
        genguTexts[2].text = maxB.ToString();

        tipoTexts[3].text = chengzhangC.ToString();
        tipoTexts[0].text = qingtunC.ToString();
        tipoTexts[1].text = currentC.ToString();
        tipoTexts[2].text = maxC.ToString();

        shenfaTexts[3].text = chengzhangD.ToString();
        shenfaTexts[0].text = qingtunD.ToString();
        shenfaTexts[1].text = currentD.ToString();
        shenfaTexts[2].text = maxD.ToString();


        // UnityEngine.Random.Range with int arguments excludes the upper bound, so 江湖新秀 gets 0-9
        // and 绝世高人 gets 70-99. An unlisted f_dengji leaves f_mingsheng unchanged.
        switch (npc.f_dengji)
        {
            case Dengji.江湖新秀:
                npc.f_mingsheng = UnityEngine.Random.Range(0, 10);
                break;
            case Dengji.江湖少侠:
                npc.f_mingsheng = UnityEngine.Random.Range(10, 25);
                break;
            case Dengji.江湖大侠:
                npc.f_mingsheng = UnityEngine.Random.Range(25, 60);
                break;
            case Dengji.一代宗师:
                npc.f_mingsheng = UnityEngine.Random.Range(60, 90);
                break;
            case Dengji.绝世高人:
                npc.f_mingsheng = UnityEngine.Random.Range(70, 100);
                break;
        }

        // The upper bound is exclusive here as well: 少林寺 gets 50-99 and 白驼山 gets -100 to -81. An
        // unlisted f_menpai keeps its previous f_xiayi.
        switch (npc.f_menpai)
        {
            case MenPai.少林寺:
                npc.f_xiayi = UnityEngine.Random.Range(50, 100);
                break;
            case MenPai.武当派:
                npc.f_xiayi = UnityEngine.Random.Range(60, 100);
                break;
            case MenPai.丐帮:
                npc.f_xiayi = UnityEngine.Random.Range(-20, 50);
                break;
            case MenPai.古墓派:
                npc.f_xiayi = UnityEngine.Random.Range(-20, 20);
                break;
            case MenPai.逍遥派:
                npc.f_xiayi = UnityEngine.Random.Range(-30, 10);
                break;
            case MenPai.五毒教:
                npc.f_xiayi = UnityEngine.Random.Range(-80, -30);
                break;
            case MenPai.日月神教:
                npc.f_xiayi = UnityEngine.Random.Range(-100, -50);
                break;
            case MenPai.全真教:
                npc.f_xiayi = UnityEngine.Random.Range(40, 90);
                break;
            case MenPai.华山派:
                npc.f_xiayi = UnityEngine.Random.Range(20, 70);
                break;
            case MenPai.天龙寺:
                npc.f_xiayi = UnityEngine.Random.Range(30, 80);
                break;
            case MenPai.明教:
                npc.f_xiayi = UnityEngine.Random.Range(-50, 0);
                break;
            case MenPai.桃花岛:
                npc.f_xiayi = UnityEngine.Random.Range(-30, 30);
                break;
            case MenPai.白驼山:
                npc.f_xiayi = UnityEngine.Random.Range(-100, -80);
                break;
            case MenPai.六扇门:
                npc.f_xiayi = UnityEngine.Random.Range(50, 100);
                break;
            case MenPai.追魂阁:
                npc.f_xiayi = UnityEngine.Random.Range(-100, -50);
                break;
            case MenPai.长风镖局:
                npc.f_xiayi = UnityEngine.Random.Range(-25, 25);
                break;
            case MenPai.江湖:
                npc.f_xiayi = UnityEngine.Random.Range(-100, 100);
                break;
        }
    }

    /// <summary>
    /// Rerolls the six jiyi counts and their per-level growth rates. The number of initial points
    /// depends on f_dengji, and the number still to gain depends on how many levels remain below
    /// 10. Both come from one shared token pool without replacement, so each kind's initial count
    /// plus its growth is at most four.
    /// </summary>
    public void jiyiRandom()
    {
        // With the exclusive upper bound, 江湖新秀 gets 1-3 initial points and 绝世高人 gets 11-18. An
        // unlisted f_dengji gives none.
        int ii = 0;
        switch (npc.f_dengji)
        {
            case Dengji.江湖新秀:
                ii = UnityEngine.Random.Range(1, 4);
                break;
            case Dengji.江湖少侠:
                ii = UnityEngine.Random.Range(2, 7);
                break;
            case Dengji.江湖大侠:
                ii = UnityEngine.Random.Range(5, 11);
                break;
            case Dengji.一代宗师:
                ii = UnityEngine.Random.Range(9, 15);
                break;
            case Dengji.绝世高人:
                ii = UnityEngine.Random.Range(11, 19);
                break;
        }

        // With remaining = 10 - f_lv, the points to gain range from max(1, ceil(remaining * 0.5))
        // to ceil(remaining * 1.5) - 1. f_lv 6 gives Range(2, 6), so 2-5 points. f_lv 9 gives
        // Range(1, 2), so exactly 1.
        int max = UnityEngine.Random.Range(Mathf.Max(1, Mathf.CeilToInt((10 - npc.f_lv) * 0.5f)), Mathf.CeilToInt((10 - npc.f_lv) * 1.5f));

        npc.f_wakuang = 0;
        npc.f_caiyao = 0;
        npc.f_dalie = 0;
        npc.f_duanzao = 0;
        npc.f_liandan = 0;
        npc.f_caifeng = 0;

        // The pool holds four tokens per kind, 24 in all. Each draw removes its token, which caps
        // every kind at four across both loops below; the largest initial draw, 18, always fits.
        List<YaoQingType> cans = new List<YaoQingType>();
        cans.Add(YaoQingType.挖矿);
        cans.Add(YaoQingType.挖矿);
        cans.Add(YaoQingType.挖矿);
        cans.Add(YaoQingType.挖矿);
        cans.Add(YaoQingType.采药);
        cans.Add(YaoQingType.采药);
        cans.Add(YaoQingType.采药);
        cans.Add(YaoQingType.采药);
        cans.Add(YaoQingType.打猎);
        cans.Add(YaoQingType.打猎);
        cans.Add(YaoQingType.打猎);
        cans.Add(YaoQingType.打猎);
        cans.Add(YaoQingType.锻造);
        cans.Add(YaoQingType.锻造);
        cans.Add(YaoQingType.锻造);
        cans.Add(YaoQingType.锻造);
        cans.Add(YaoQingType.炼丹);
        cans.Add(YaoQingType.炼丹);
        cans.Add(YaoQingType.炼丹);
        cans.Add(YaoQingType.炼丹);
        cans.Add(YaoQingType.裁缝);
        cans.Add(YaoQingType.裁缝);
        cans.Add(YaoQingType.裁缝);
        cans.Add(YaoQingType.裁缝);


        for (int i = 0; i < ii; i++)
        {
            int index = UnityEngine.Random.Range(0, cans.Count);
            YaoQingType type = cans[index];
            cans.RemoveAt(index);
            switch (type)
            {
                case YaoQingType.挖矿:
                    npc.f_wakuang++;
                    break;
                case YaoQingType.采药:
                    npc.f_caiyao++;
                    break;
                case YaoQingType.打猎:
                    npc.f_dalie++;
                    break;
                case YaoQingType.锻造:
                    npc.f_duanzao++;
                    break;
                case YaoQingType.炼丹:
                    npc.f_liandan++;
                    break;
                case YaoQingType.裁缝:
                    npc.f_caifeng++;
                    break;
            }
        }

        // The _0 fields keep a copy of the initial counts, and the change handlers keep them equal
        // to the current counts.
        npc.f_wakuang_0 = npc.f_wakuang;
        npc.f_caiyao_0 = npc.f_caiyao;
        npc.f_dalie_0 = npc.f_dalie;
        npc.f_duanzao_0 = npc.f_duanzao;
        npc.f_liandan_0 = npc.f_liandan;
        npc.f_caifeng_0 = npc.f_caifeng;

        int up_wakuang = 0;
        int up_caiyao = 0;
        int up_dalie = 0;
        int up_duanzao = 0;
        int up_liandan = 0;
        int up_caifeng = 0;
        // Growth points come from the leftover tokens, so a kind that already has four initial
        // points cannot grow. The Count test ends the loop early if the pool empties before max
        // draws.
        for (int i = 0; i < max && cans.Count > 0; i++)
        {
            int index = UnityEngine.Random.Range(0, cans.Count);
            YaoQingType type = cans[index];
            cans.RemoveAt(index);
            switch (type)
            {
                case YaoQingType.挖矿:
                    up_wakuang++;
                    break;
                case YaoQingType.采药:
                    up_caiyao++;
                    break;
                case YaoQingType.打猎:
                    up_dalie++;
                    break;
                case YaoQingType.锻造:
                    up_duanzao++;
                    break;
                case YaoQingType.炼丹:
                    up_liandan++;
                    break;
                case YaoQingType.裁缝:
                    up_caifeng++;
                    break;
            }
        }

        // Stored as a rate per remaining level: 3 growth points at f_lv 6 give 3 / 4 = 0.75.
        // reCountJiYi turns the rate back into points with Mathf.RoundToInt((10 - f_lv) * rate).
        npc.f_wakuang_up = up_wakuang / (float)(10 - npc.f_lv);
        npc.f_caiyao_up = up_caiyao / (float)(10 - npc.f_lv);
        npc.f_dalie_up = up_dalie / (float)(10 - npc.f_lv);
        npc.f_duanzao_up = up_duanzao / (float)(10 - npc.f_lv);
        npc.f_liandan_up = up_liandan / (float)(10 - npc.f_lv);
        npc.f_caifeng_up = up_caifeng / (float)(10 - npc.f_lv);


        wakuang.text = npc.f_wakuang.ToString();
        caiyao.text = npc.f_caiyao.ToString();
        dalie.text = npc.f_dalie.ToString();
        duanzao.text = npc.f_duanzao.ToString();
        liandan.text = npc.f_liandan.ToString();
        caifeng.text = npc.f_caifeng.ToString();

        // Each max label holds count plus growth points. The change handlers parse these labels
        // later, so they carry the editable growth target.
        wakuangMax.text = (npc.f_wakuang + up_wakuang).ToString();
        caiyaoMax.text = (npc.f_caiyao + up_caiyao).ToString();
        dalieMax.text = (npc.f_dalie + up_dalie).ToString();
        duanzaoMax.text = (npc.f_duanzao + up_duanzao).ToString();
        liandanMax.text = (npc.f_liandan + up_liandan).ToString();
        caifengMax.text = (npc.f_caifeng + up_caifeng).ToString();

        total.text = (npc.f_wakuang + npc.f_caiyao + npc.f_dalie + npc.f_duanzao + npc.f_liandan + npc.f_caifeng).ToString();
        totalMax.text = (npc.f_wakuang + npc.f_caiyao + npc.f_dalie + npc.f_duanzao + npc.f_liandan + npc.f_caifeng + up_wakuang + up_caiyao + up_dalie + up_duanzao + up_liandan + up_caifeng).ToString();
    }

    /// <summary>
    /// Clears all six toggles and f_l_* flags, then sets one or two of them at random. A 少林寺 npc
    /// cannot get 酒类.
    /// </summary>
    public void xihaoRandom()
    {
        qin.isOn = false;
        qi.isOn = false;
        shu.isOn = false;
        hua.isOn = false;
        cha.isOn = false;
        jiu.isOn = false;

        npc.f_l_qin = false;
        npc.f_l_qi = false;
        npc.f_l_shu = false;
        npc.f_l_hua = false;
        npc.f_l_cha = false;
        npc.f_l_jiu = false;

        List<ItemType> cans = new List<ItemType>() { ItemType.琴谱, ItemType.棋谱, ItemType.书法, ItemType.绘画, ItemType.茶类, ItemType.酒类 };

        if (npc.f_menpai.Equals(MenPai.少林寺))
        {
            cans = new List<ItemType>() { ItemType.琴谱, ItemType.棋谱, ItemType.书法, ItemType.绘画, ItemType.茶类 };
        }

        // Range(1, 3) yields 1 or 2. Each picked type is removed from cans, so a second pick
        // always differs from the first.
        var count = UnityEngine.Random.Range(1, 3);
        for (int i = 0; i < count; i++)
        {
            var type = cans[UnityEngine.Random.Range(0, cans.Count)];
            switch (type)
            {
                case ItemType.琴谱:
                    npc.f_l_qin = true;
                    qin.isOn = true;
                    break;
                case ItemType.棋谱:
                    npc.f_l_qi = true;
                    qi.isOn = true;
                    break;
                case ItemType.书法:
                    npc.f_l_shu = true;
                    shu.isOn = true;
                    break;
                case ItemType.绘画:
                    npc.f_l_hua = true;
                    hua.isOn = true;
                    break;
                case ItemType.茶类:
                    npc.f_l_cha = true;
                    cha.isOn = true;
                    break;
                case ItemType.酒类:
                    npc.f_l_jiu = true;
                    jiu.isOn = true;
                    break;
            }
            cans.Remove(type);
        }
    }

    /// <summary>
    /// Rebuilds the current npc's M_JSWugong rows and derives f_xiuwei, f_neigong and the four
    /// weapon-type values from them. It first picks the lowest-f_rare wugong matching f_bingqitype
    /// and the lowest-f_rare 内功. It then adds more entries of the same f_wugongtype, up to a count
    /// set by f_chushizhi, and creates a row for each entry that has qualifying M_GWeiLi data.
    /// </summary>
    public void next()
    {
        var jiaoses = M_JSWugong.FindEntities((entity) =>
        {
            return entity.f_juesename.Equals(npc.f_name);
        });

        // Old rows for this f_juesename are deleted first, so rerunning next() replaces the
        // character's list instead of adding to it.
        foreach (var jsWugong in jiaoses)
        {
            jsWugong.Delete();
        }

        var wugongs = M_GNPCWuGongType.FindEntities((entity) =>
        {
            return entity.f_type.Equals(npc.f_wugongtype);
        });


        List<string> wugongnames = new List<string>();

        M_GWuGong minBingQi = null;
        M_GWuGong minNeiGong = null;

        // Each M_GNPCWuGongType entry is resolved to its M_GWuGong by name. One M_GWuGong can fill
        // both slots only if its f_type equals both f_bingqitype and 内功.
        foreach (var g in wugongs)
        {
            var gWugong = g;

            var wuGong = M_GWuGong.FindEntity((e) =>
            {
                return e.f_name.Equals(gWugong.f_wugongname);
            });

            if (wuGong.f_type.Equals(npc.f_bingqitype))
            {
                // The held candidate is replaced only when it compares greater, so on equal f_rare
                // the first entry found is kept.
                if (minBingQi == null || minBingQi.f_rare.CompareTo(wuGong.f_rare) > 0)
                {
                    minBingQi = wuGong;
                }
            }
            if (wuGong.f_type.Equals(BingQiType.内功))
            {
                if (minNeiGong == null || minNeiGong.f_rare.CompareTo(wuGong.f_rare) > 0)
                {
                    minNeiGong = wuGong;
                }
            }
        }

        // A slot with no match is logged with the npc name and left out, which frees one more
        // place for the fill below.
        if (minBingQi != null)
            wugongnames.Add(minBingQi.f_name);
        else
            UnityEngine.Debug.Log("WG:" + npc.f_name);

        if (minNeiGong != null)
            wugongnames.Add(minNeiGong.f_name);
        else
            UnityEngine.Debug.Log("NG:" + npc.f_name);


        // Gets the remaining entries of the same f_wugongtype, excluding the slot picks. The
        // comparer returns a negative value when x's f_rare has the lower integer value, so an
        // ascending sort puts lower f_rare first and the fill takes those.
        wugongs = M_GNPCWuGongType.FindEntities((entity) =>
        {
            return entity.f_type.Equals(npc.f_wugongtype) && !wugongnames.Contains(entity.f_wugongname);
        }, null, (x, y) =>
        {
            var wuGongX = M_GWuGong.FindEntity((e) =>
            {
                return e.f_name.Equals(x.f_wugongname);
            });
            var wuGongY = M_GWuGong.FindEntity((e) =>
            {
                return e.f_name.Equals(y.f_wugongname);
            });
            return (int)wuGongX.f_rare - (int)wuGongY.f_rare;
        });


        int avg = npc.f_chushizhi;
        // The target count is 2 + floor((f_chushizhi - 300) / 50), capped at 10, minus the entries
        // already picked. At 875 this is 2 + 11 = 13, capped to 10, so with both slots found 8
        // more are taken. At 300 the target is 2 and nothing is added, and a negative result also
        // adds nothing.
        int add = Mathf.Min(10, 2 + Mathf.FloorToInt((avg - 300) / 50f)) - wugongnames.Count;

        for (int i = 0; i < Mathf.Min(add, wugongs.Count); i++)
        {
            wugongnames.Add(wugongs[i].f_wugongname);
        }

        // Re-queries the chosen entries by name. The loop order comes from this query, not from
        // the order in which names were added.
        wugongs = M_GNPCWuGongType.FindEntities((entity) =>
        {
            return entity.f_type.Equals(npc.f_wugongtype) && wugongnames.Contains(entity.f_wugongname);
        });

        int zongxiuwei = 0;

        foreach (var g in wugongs)
        {
            var gWugong = g;

            var wuGong = M_GWuGong.FindEntity((e) =>
            {
                return e.f_name.Equals(gWugong.f_wugongname);
            });

            // Selects M_GWeiLi rows with this wugong's f_rare and an f_npcshuxing at or below
            // f_chushizhi, sorted highest f_lv first. weilis[0] gives the level the new row starts
            // at.
            var weilis = M_GWeiLi.FindEntities((entity) =>
            {
                return entity.f_rare.Equals(wuGong.f_rare) && entity.f_npcshuxing.CompareTo(avg) <= 0;
            }, null, (x, y) =>
            {
                return y.f_lv - x.f_lv;
            });
            if (weilis.Count > 0)
            {
                // The row gets a fresh ID as its name and is tied to the npc through f_juesename,
                // the same field the delete step matches on.
                var l0 = M_JSWugong.NewEntity();
                l0.f_name = ID.create().ToString();
                l0.f_juesename = npc.f_name;
                l0.f_currentexp = 0;
                l0.f_currentlv = weilis[0].f_lv;
                l0.f_wugongname = gWugong.f_wugongname;
                l0.f_maxexp = 100;
                l0.f_maxlv = 9;
                l0.f_wugongtype = wuGong.f_type;
                l0.f_liansuo_mp = wuGong.f_liansuo_mp;
                l0.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                l0.f_liansuo_fg2 = wuGong.f_liansuo_fg2;

                // Every qualifying row's f_npcxiuwei is summed, not only the top one, so a wugong
                // with several qualifying tiers adds more to the total.
                foreach (var wl in weilis)
                {
                    zongxiuwei += wl.f_npcxiuwei;
                }
            }
            else
            {
                // A wugong with no qualifying M_GWeiLi rows still gets a level-0 row if it is one
                // of the two slot picks. Fill entries in that case get no row.
                if ((minBingQi != null && wuGong.f_name.Equals(minBingQi.f_name)) || (minNeiGong != null && wuGong.f_name.Equals(minNeiGong.f_name)))
                {
                    var l0 = M_JSWugong.NewEntity();
                    l0.f_name = ID.create().ToString();
                    l0.f_juesename = npc.f_name;
                    l0.f_currentexp = 0;
                    l0.f_currentlv = 0;
                    l0.f_wugongname = gWugong.f_wugongname;
                    l0.f_maxexp = 100;
                    l0.f_maxlv = 9;
                    l0.f_wugongtype = wuGong.f_type;
                    l0.f_liansuo_mp = wuGong.f_liansuo_mp;
                    l0.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                    l0.f_liansuo_fg2 = wuGong.f_liansuo_fg2;
                }
            }
        }

        // f_xiuwei and f_neigong take the total capped at 100. The four weapon-type fields start
        // at a third of it, using integer division: a total of 250 gives 83 before RoundToInt sees
        // it.
        npc.f_xiuwei = Mathf.Min(100, zongxiuwei);
        npc.f_neigong = Mathf.Min(100, zongxiuwei);
        npc.f_quanzhang = Mathf.RoundToInt(zongxiuwei / 3);
        npc.f_daojian = Mathf.RoundToInt(zongxiuwei / 3);
        npc.f_qiangbang = Mathf.RoundToInt(zongxiuwei / 3);
        npc.f_anqi = Mathf.RoundToInt(zongxiuwei / 3);

        // The field matching f_bingqitype is then raised to the capped total. 刀 and 剑 share
        // f_daojian, and 枪 and 棍 share f_qiangbang. Any other type leaves all four fields at a
        // third.
        switch (npc.f_bingqitype)
        {
            case BingQiType.拳:
                npc.f_quanzhang = Mathf.Min(100, zongxiuwei);
                break;
            case BingQiType.刀:
                npc.f_daojian = Mathf.Min(100, zongxiuwei);
                break;
            case BingQiType.剑:
                npc.f_daojian = Mathf.Min(100, zongxiuwei);
                break;
            case BingQiType.枪:
                npc.f_qiangbang = Mathf.Min(100, zongxiuwei);
                break;
            case BingQiType.棍:
                npc.f_qiangbang = Mathf.Min(100, zongxiuwei);
                break;
            case BingQiType.暗器:
                npc.f_anqi = Mathf.Min(100, zongxiuwei);
                break;
        }
    }

    #region 状态变化

    /// <summary>
    /// Recomputes the jiyi totals and max labels from the current counts and stored rates, then
    /// moves f_rare into or out of 特殊. Growth points are rebuilt as Mathf.RoundToInt((10 - f_lv) *
    /// rate), so a rate of 0.75 at f_lv 6 gives 3.
    /// </summary>
    private void reCountJiYi()
    {
        total.text = (npc.f_wakuang + npc.f_caiyao + npc.f_dalie + npc.f_duanzao + npc.f_liandan + npc.f_caifeng).ToString();
        int jyxs = 10 - npc.f_lv;
        int up_wakuang = Mathf.RoundToInt(jyxs * npc.f_wakuang_up);
        int up_caiyao = Mathf.RoundToInt(jyxs * npc.f_caiyao_up);
        int up_dalie = Mathf.RoundToInt(jyxs * npc.f_dalie_up);
        int up_duanzao = Mathf.RoundToInt(jyxs * npc.f_duanzao_up);
        int up_liandan = Mathf.RoundToInt(jyxs * npc.f_liandan_up);
        int up_caifeng = Mathf.RoundToInt(jyxs * npc.f_caifeng_up);
        wakuangMax.text = (npc.f_wakuang + up_wakuang).ToString();
        caiyaoMax.text = (npc.f_caiyao + up_caiyao).ToString();
        dalieMax.text = (npc.f_dalie + up_dalie).ToString();
        duanzaoMax.text = (npc.f_duanzao + up_duanzao).ToString();
        liandanMax.text = (npc.f_liandan + up_liandan).ToString();
        caifengMax.text = (npc.f_caifeng + up_caifeng).ToString();
        totalMax.text = (npc.f_wakuang + npc.f_caiyao + npc.f_dalie + npc.f_duanzao + npc.f_liandan + npc.f_caifeng + up_wakuang + up_caiyao + up_dalie + up_duanzao + up_liandan + up_caifeng).ToString();

        var maxTotal = npc.f_wakuang + npc.f_caiyao + npc.f_dalie + npc.f_duanzao + npc.f_liandan + npc.f_caifeng + up_wakuang + up_caiyao + up_dalie + up_duanzao + up_liandan + up_caifeng;
        // temp becomes true when the planned total reaches 20, or when any one kind's count plus
        // growth reaches 5. The first test that passes is enough.
        var temp = false;
        if (maxTotal >= 20)
        {
            temp = true;
        }
        else if (npc.f_wakuang + up_wakuang >= 5)
        {
            temp = true;
        }
        else if (npc.f_caiyao + up_caiyao >= 5)
        {
            temp = true;
        }
        else if (npc.f_dalie + up_dalie >= 5)
        {
            temp = true;
        }
        else if (npc.f_duanzao + up_duanzao >= 5)
        {
            temp = true;
        }
        else if (npc.f_liandan + up_liandan >= 5)
        {
            temp = true;
        }
        else if (npc.f_caifeng + up_caifeng >= 5)
        {
            temp = true;
        }

        // Only 平庸, 良好 and 出众 are promoted to 特殊, and 卓越 and 超凡 never change here. A 特殊 character
        // that no longer qualifies gets its tier back from f_zuizhongzhi.
        if (npc.f_rare.Equals(NPC_Rare.平庸) || npc.f_rare.Equals(NPC_Rare.良好) || npc.f_rare.Equals(NPC_Rare.出众))
        {
            if (temp)
            {
                npc.f_rare = NPC_Rare.特殊;
                rarelabel.text = npc.f_rare.ToString();
            }
        }
        else if (npc.f_rare.Equals(NPC_Rare.特殊))
        {
            if (!temp)
            {
                if (npc.f_zuizhongzhi >= 900)
                {
                    npc.f_rare = NPC_Rare.超凡;
                }
                else if (npc.f_zuizhongzhi >= 800)
                {
                    npc.f_rare = NPC_Rare.卓越;
                }
                else if (npc.f_zuizhongzhi >= 700)
                {
                    npc.f_rare = NPC_Rare.出众;
                }
                else if (npc.f_zuizhongzhi >= 600)
                {
                    npc.f_rare = NPC_Rare.良好;
                }
                else
                {
                    npc.f_rare = NPC_Rare.平庸;
                }
                rarelabel.text = npc.f_rare.ToString();
            }
        }
    }

    /// <summary>
    /// Adds ii to f_wakuang, clamped to 0-5, and keeps the shown max. The max label is parsed and
    /// raised to the new count if it is lower. The rate is then set so that count plus rate times
    /// remaining levels gives that max again. For example, count 2→3 with max label 4 at f_lv 6
    /// gives rate (4 - 3) / 4 = 0.25, and reCountJiYi shows 3 + round(4 * 0.25) = 4.
    /// </summary>
    public void changeWakuang(int ii)
    {
        npc.f_wakuang += ii;
        if (npc.f_wakuang < 0)
        {
            npc.f_wakuang = 0;
        }
        if (npc.f_wakuang > 5)
        {
            npc.f_wakuang = 5;
        }
        npc.f_wakuang_0 = npc.f_wakuang;

        wakuang.text = npc.f_wakuang.ToString();
        // The label is the source of the target here, and the stored rate is not read. int.Parse
        // throws FormatException if the label does not hold an integer.
        var max = int.Parse(wakuangMax.text);
        if (max < npc.f_wakuang)
        {
            max = npc.f_wakuang;
        }
        int jyxs = 10 - npc.f_lv;
        npc.f_wakuang_up = (max - npc.f_wakuang) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Same steps as changeWakuang, applied to f_caiyao and its two labels.
    /// </summary>
    public void changeCaiyao(int ii)
    {
        npc.f_caiyao += ii;
        if (npc.f_caiyao < 0)
        {
            npc.f_caiyao = 0;
        }
        if (npc.f_caiyao > 5)
        {
            npc.f_caiyao = 5;
        }
        npc.f_caiyao_0 = npc.f_caiyao;

        caiyao.text = npc.f_caiyao.ToString();
        var max = int.Parse(caiyaoMax.text);
        if (max < npc.f_caiyao)
        {
            max = npc.f_caiyao;
        }
        int jyxs = 10 - npc.f_lv;
        npc.f_caiyao_up = (max - npc.f_caiyao) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Same steps as changeWakuang, applied to f_dalie and its two labels.
    /// </summary>
    public void changeDalie(int ii)
    {
        npc.f_dalie += ii;
        if (npc.f_dalie < 0)
        {
            npc.f_dalie = 0;
        }
        if (npc.f_dalie > 5)
        {
            npc.f_dalie = 5;
        }
        npc.f_dalie_0 = npc.f_dalie;

        dalie.text = npc.f_dalie.ToString();
        var max = int.Parse(dalieMax.text);
        if (max < npc.f_dalie)
        {
            max = npc.f_dalie;
        }
        int jyxs = 10 - npc.f_lv;
        npc.f_dalie_up = (max - npc.f_dalie) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Same steps as changeWakuang, applied to f_duanzao and its two labels.
    /// </summary>
    public void changeDuanzao(int ii)
    {
        npc.f_duanzao += ii;
        if (npc.f_duanzao < 0)
        {
            npc.f_duanzao = 0;
        }
        if (npc.f_duanzao > 5)
        {
            npc.f_duanzao = 5;
        }
        npc.f_duanzao_0 = npc.f_duanzao;

        duanzao.text = npc.f_duanzao.ToString();
        var max = int.Parse(duanzaoMax.text);
        if (max < npc.f_duanzao)
        {
            max = npc.f_duanzao;
        }
        int jyxs = 10 - npc.f_lv;
        npc.f_duanzao_up = (max - npc.f_duanzao) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Same steps as changeWakuang, applied to f_liandan and its two labels.
    /// </summary>
    public void changeLiandan(int ii)
    {
        npc.f_liandan += ii;
        if (npc.f_liandan < 0)
        {
            npc.f_liandan = 0;
        }
        if (npc.f_liandan > 5)
        {
            npc.f_liandan = 5;
        }
        npc.f_liandan_0 = npc.f_liandan;

        liandan.text = npc.f_liandan.ToString();
        var max = int.Parse(liandanMax.text);
        if (max < npc.f_liandan)
        {
            max = npc.f_liandan;
        }
        int jyxs = 10 - npc.f_lv;
        npc.f_liandan_up = (max - npc.f_liandan) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Same steps as changeWakuang, applied to f_caifeng and its two labels.
    /// </summary>
    public void changeCaifeng(int ii)
    {
        npc.f_caifeng += ii;
        if (npc.f_caifeng < 0)
        {
            npc.f_caifeng = 0;
        }
        if (npc.f_caifeng > 5)
        {
            npc.f_caifeng = 5;
        }
        npc.f_caifeng_0 = npc.f_caifeng;

        caifeng.text = npc.f_caifeng.ToString();
        var max = int.Parse(caifengMax.text);
        if (max < npc.f_caifeng)
        {
            max = npc.f_caifeng;
        }
        int jyxs = 10 - npc.f_lv;
        npc.f_caifeng_up = (max - npc.f_caifeng) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Adds ii to the value in wakuangMax, clamps it to 0-5 and writes it back. If the count is
    /// above the new max, the count and f_wakuang_0 are lowered to it, and then the rate is set
    /// from the gap. Lowering the max from 4 to 2 with count 3 at f_lv 6 drops the count to 2 and
    /// the rate to 0.
    /// </summary>
    public void changeWakuangMax(int ii)
    {
        var max = int.Parse(wakuangMax.text);
        max += ii;
        if (max < 0)
        {
            max = 0;
        }
        if (max > 5)
        {
            max = 5;
        }
        wakuangMax.text = max.ToString();
        int jyxs = 10 - npc.f_lv;
        if (npc.f_wakuang > max)
        {
            npc.f_wakuang = max;
            npc.f_wakuang_0 = max;
            wakuang.text = npc.f_wakuang.ToString();
        }
        npc.f_wakuang_up = (max - npc.f_wakuang) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Same steps as changeWakuangMax, applied to f_caiyao and its labels.
    /// </summary>
    public void changeCaiyaoMax(int ii)
    {
        var max = int.Parse(caiyaoMax.text);
        max += ii;
        if (max < 0)
        {
            max = 0;
        }
        if (max > 5)
        {
            max = 5;
        }
        caiyaoMax.text = max.ToString();
        int jyxs = 10 - npc.f_lv;
        if (npc.f_caiyao > max)
        {
            npc.f_caiyao = max;
            npc.f_caiyao_0 = max;
            caiyao.text = npc.f_caiyao.ToString();
        }
        npc.f_caiyao_up = (max - npc.f_caiyao) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Same steps as changeWakuangMax, applied to f_dalie and its labels.
    /// </summary>
    public void changeDalieMax(int ii)
    {
        var max = int.Parse(dalieMax.text);
        max += ii;
        if (max < 0)
        {
            max = 0;
        }
        if (max > 5)
        {
            max = 5;
        }
        dalieMax.text = max.ToString();
        int jyxs = 10 - npc.f_lv;
        if (npc.f_dalie > max)
        {
            npc.f_dalie = max;
            npc.f_dalie_0 = max;
            dalie.text = npc.f_dalie.ToString();
        }
        npc.f_dalie_up = (max - npc.f_dalie) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Same steps as changeWakuangMax, applied to f_duanzao and its labels.
    /// </summary>
    public void changeDuanzaoMax(int ii)
    {
        var max = int.Parse(duanzaoMax.text);
        max += ii;
        if (max < 0)
        {
            max = 0;
        }
        if (max > 5)
        {
            max = 5;
        }
        duanzaoMax.text = max.ToString();
        int jyxs = 10 - npc.f_lv;
        if (npc.f_duanzao > max)
        {
            npc.f_duanzao = max;
            npc.f_duanzao_0 = max;
            duanzao.text = npc.f_duanzao.ToString();
        }
        npc.f_duanzao_up = (max - npc.f_duanzao) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Same steps as changeWakuangMax, applied to f_liandan and its labels.
    /// </summary>
    public void changeLiandanMax(int ii)
    {
        var max = int.Parse(liandanMax.text);
        max += ii;
        if (max < 0)
        {
            max = 0;
        }
        if (max > 5)
        {
            max = 5;
        }
        liandanMax.text = max.ToString();
        int jyxs = 10 - npc.f_lv;
        if (npc.f_liandan > max)
        {
            npc.f_liandan = max;
            npc.f_liandan_0 = max;
            liandan.text = npc.f_liandan.ToString();
        }
        npc.f_liandan_up = (max - npc.f_liandan) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Same steps as changeWakuangMax, applied to f_caifeng and its labels.
    /// </summary>
    public void changeCaifengMax(int ii)
    {
        var max = int.Parse(caifengMax.text);
        max += ii;
        if (max < 0)
        {
            max = 0;
        }
        if (max > 5)
        {
            max = 5;
        }
        caifengMax.text = max.ToString();
        int jyxs = 10 - npc.f_lv;
        if (npc.f_caifeng > max)
        {
            npc.f_caifeng = max;
            npc.f_caifeng_0 = max;
            caifeng.text = npc.f_caifeng.ToString();
        }
        npc.f_caifeng_up = (max - npc.f_caifeng) / (float)jyxs;

        reCountJiYi();
    }

    /// <summary>
    /// Copies a toggle state into its f_l_* flag on the current npc. The six handlers do not count
    /// how many flags are set, so the one-or-two rule of xihaoRandom applies only when rolling.
    /// </summary>
    public void changeQin(bool isOn)
    {
        npc.f_l_qin = isOn;
    }

    public void changeQi(bool isOn)
    {
        npc.f_l_qi = isOn;
    }

    public void changeShu(bool isOn)
    {
        npc.f_l_shu = isOn;
    }

    public void changeHua(bool isOn)
    {
        npc.f_l_hua = isOn;
    }

    public void changeCha(bool isOn)
    {
        npc.f_l_cha = isOn;
    }

    public void changeJiu(bool isOn)
    {
        npc.f_l_jiu = isOn;
    }

    #endregion
}
