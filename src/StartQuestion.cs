/*
 * Tallies the stat bonuses chosen during the opening questions and then reports them. Start zeroes
 * the static counters. Each Select call adds to a counter and, at the same moment, to the M_ZhuJue
 * entity at index 0. End turns the nonzero counters into GameResult lines and then calls
 * GongLi.Count on that entity. The counters exist only for the summary, since the entity is
 * already changed. Callers need the order Start, any number of Select calls, then End. End does
 * not reset anything, so a second run must call Start first.
 */
using UnityEngine;

public class StartQuestion
{
    /// <summary>
    /// Each counter holds the total granted for its choice since the last Start. xiayi can go
    /// negative.
    /// </summary>
    private static int lvli;
    private static int gengu;
    private static int tipo;
    private static int shenfa;

    private static int mingsheng;
    private static int xiayi;

    private static int wakuang;
    private static int caiyao;
    private static int dalie;
    private static int duanzao;
    private static int liandan;
    private static int caifeng;

    private static int quanzhang;
    private static int daojian;
    private static int qiangbang;
    private static int anqi;

    private static int gold;

    /// <summary>
    /// Clears only the summary counters. Changes already applied to the entity are not undone.
    /// </summary>
    public static void Start()
    {
        lvli = 0;
        gengu = 0;
        tipo = 0;
        shenfa = 0;

        mingsheng = 0;
        xiayi = 0;

        wakuang = 0;
        caiyao = 0;
        dalie = 0;
        duanzao = 0;
        liandan = 0;
        caifeng = 0;

        quanzhang = 0;
        daojian = 0;
        qiangbang = 0;
        anqi = 0;

        gold = 0;
    }

    public static void Select(string name)
    {
        // Always entity 0, so an M_ZhuJue entity must already exist before any selection.
        var zhujue = M_ZhuJue.GetEntity(0);

        // A name that matches no branch changes nothing. Attributes get +15, gathering and
        // crafting skills get +1, weapon choices get +5, and money gets +500.
        if (name.Equals("膂力"))
        {
            lvli += 15;
            zhujue.f_lvli += 15;
        }
        else if (name.Equals("根骨"))
        {
            gengu += 15;
            zhujue.f_gengu += 15;
        }
        else if (name.Equals("体魄"))
        {
            tipo += 15;
            zhujue.f_tipo += 15;
        }
        else if (name.Equals("身法"))
        {
            shenfa += 15;
            zhujue.f_shenfa += 15;
        }

        else if (name.Equals("名声"))
        {
            mingsheng += 15;
            zhujue.f_mingsheng += 15;
        }
        else if (name.Equals("正"))
        {
            xiayi += 15;
            zhujue.f_xiayi += 15;
        }
        else if (name.Equals("邪"))
        {
            // "正" and "邪" share one counter. For example, "正" once and "邪" twice gives -15, which
            // End reports as a BAD line showing 15.
            xiayi -= 15;
            zhujue.f_xiayi -= 15;
        }

        else if (name.Equals("挖矿"))
        {
            wakuang++;
            zhujue.f_wakuang += 1;
        }
        else if (name.Equals("采药"))
        {
            caiyao++;
            zhujue.f_caiyao += 1;
        }
        else if (name.Equals("打猎"))
        {
            dalie++;
            zhujue.f_dalie += 1;
        }
        else if (name.Equals("锻造"))
        {
            duanzao++;
            zhujue.f_duanzao += 1;
        }
        else if (name.Equals("炼丹"))
        {
            liandan++;
            zhujue.f_liandan += 1;
        }
        else if (name.Equals("裁缝"))
        {
            caifeng++;
            zhujue.f_caifeng += 1;
        }

        else if (name.Equals("拳法"))
        {
            quanzhang += 5;
            zhujue.f_quanzhang += 5;
            // Every weapon choice also raises f_wuxuexiuwei by the same 5. This total is kept in
            // no counter of its own.
            zhujue.f_wuxuexiuwei += 5;
        }
        else if (name.Equals("剑法"))
        {
            daojian += 5;
            zhujue.f_daojian += 5;
            zhujue.f_wuxuexiuwei += 5;
        }
        else if (name.Equals("棍法"))
        {
            qiangbang += 5;
            zhujue.f_qiangbang += 5;
            zhujue.f_wuxuexiuwei += 5;
        }
        else if (name.Equals("暗器"))
        {
            anqi += 5;
            zhujue.f_anqi += 5;
            zhujue.f_wuxuexiuwei += 5;
        }

        else if (name.Equals("钱"))
        {
            gold += 500;
            zhujue.f_gold += 500;
        }
    }

    public static void End()
    {
        // Starts a fresh result list before the fixed opening line and the per-counter lines are
        // appended.
        GameResult.Begin();
        GameResult.Append("你感到一股暖意自丹田而生", ResultType.GOOD);

        if (lvli > 0)
        {
            GameResult.Append("膂力 +" + lvli, ResultType.GOOD);
        }
        if (gengu > 0)
        {
            GameResult.Append("根骨 +" + gengu, ResultType.GOOD);
        }
        if (tipo > 0)
        {
            GameResult.Append("体魄 +" + tipo, ResultType.GOOD);
        }
        if (shenfa > 0)
        {
            GameResult.Append("身法 +" + shenfa, ResultType.GOOD);
        }

        if (mingsheng > 0)
        {
            GameResult.Append("名声 +" + mingsheng, ResultType.GOOD);
        }
        if (xiayi > 0)
        {
            GameResult.Append("侠义值 +" + xiayi, ResultType.GOOD);
        }
        // Exactly zero produces no line at all.
        if (xiayi < 0)
        {
            GameResult.Append("侠义值 -" + Mathf.Abs(xiayi), ResultType.BAD);
        }

        if (wakuang > 0)
        {
            GameResult.Append("挖矿等级 +" + wakuang, ResultType.GOOD);
        }
        if (caiyao > 0)
        {
            GameResult.Append("采药等级 +" + caiyao, ResultType.GOOD);
        }
        if (dalie > 0)
        {
            GameResult.Append("打猎等级 +" + dalie, ResultType.GOOD);
        }
        if (duanzao > 0)
        {
            GameResult.Append("锻造等级 +" + duanzao, ResultType.GOOD);
        }
        if (liandan > 0)
        {
            GameResult.Append("炼丹等级 +" + liandan, ResultType.GOOD);
        }
        if (caifeng > 0)
        {
            GameResult.Append("裁缝等级 +" + caifeng, ResultType.GOOD);
        }

        // Each weapon counter yields its own 武学修为 line. For example, picking 拳法 twice and 剑法 once
        // lists "+10" and then "+5" separately.
        if (quanzhang > 0)
        {
            GameResult.Append("武学修为 +" + quanzhang, ResultType.GOOD);
            GameResult.Append("拳掌精通 +" + quanzhang, ResultType.GOOD);
        }
        if (daojian > 0)
        {
            GameResult.Append("武学修为 +" + daojian, ResultType.GOOD);
            GameResult.Append("刀剑精通 +" + daojian, ResultType.GOOD);
        }
        if (qiangbang > 0)
        {
            GameResult.Append("武学修为 +" + qiangbang, ResultType.GOOD);
            GameResult.Append("枪棒精通 +" + qiangbang, ResultType.GOOD);
        }
        if (anqi > 0)
        {
            GameResult.Append("武学修为 +" + anqi, ResultType.GOOD);
            GameResult.Append("暗器精通 +" + anqi, ResultType.GOOD);
        }
        if (gold > 0)
        {
            GameResult.Append("获得了 " + gold.ToGoldString().NoSpace(), ResultType.GOOD);
        }

        // Runs after every bonus has been written to the entity.
        GongLi.Count(M_ZhuJue.GetEntity(0));
    }
}
