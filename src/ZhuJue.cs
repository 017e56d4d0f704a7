/*
 * Fills the player's status panel and runs the year-end turn, reading and writing the first
 * M_ZhuJue and M_MenPaiInfo records of a BGDatabase store. The live component stores itself in a
 * static field, so static entry points such as UpdateInfo, NextYear and ToNextYear can reach its
 * UI. A year ends along NextYear → NextYear2 → nextYear → toNextYear → nextyearAction, and
 * dialogue branches can stop that chain early at several points. nextyearAction ages the player,
 * levels teammates, re-equips NPCs and restocks shops. NextYearDialogue then picks the single
 * conversation that opens the new year: an event, a rank promotion, the MianBi talk, or the sect
 * task or policy menu.
 */
using System;
using BansheeGz.BGDatabase;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// Holds the scene references for one status panel in public fields. updateInfo overwrites their
/// texts, sizes and button states from the database on every call.
/// </summary>
public class ZhuJue : MonoBehaviour
{
    /// <summary>
    /// Labels for the 名声, 侠义 and 门派贡献 lines, followed by the four base attributes, which updateInfo
    /// writes as plain numbers.
    /// </summary>
    public Text mingsheng;
    public Text xiayi;
    public Text gongxian;
    public Text lvli;
    public Text gengu;
    public Text tipo;
    public Text shenfa;
    /// <summary>
    /// Bonus labels beside the four attributes. updateInfo leaves a label empty at zero and wraps
    /// any other value in one of two rich-text colors. Only positive values get an explicit '+',
    /// because negative numbers already print their minus sign.
    /// </summary>
    public Text lvli_plus;
    public Text gengu_plus;
    public Text tipo_plus;
    public Text shenfa_plus;
    /// <summary>
    /// Bars whose width updateInfo sets in proportion to the attribute, with a value of 999 mapping
    /// to a width of 1090.
    /// </summary>
    public RectTransform lvlibar;
    public RectTransform gengubar;
    public RectTransform tipobar;
    public RectTransform shenfabar;
    /// <summary>
    /// Overlay bars sized from the absolute value of each f_*_max_plus field. Their height is
    /// copied from the matching main bar, not from their own.
    /// </summary>
    public RectTransform lvlibar_disabled;
    public RectTransform gengubar_disabled;
    public RectTransform tipobar_disabled;
    public RectTransform shenfabar_disabled;
    /// <summary>
    /// Martial labels: xiuwei shows f_wuxuexiuwei alone, and the other five each show one skill
    /// value over that same total.
    /// </summary>
    public Text xiuwei;
    public Text quanzhang;
    public Text daojian;
    public Text qiangbang;
    public Text anqi;
    public Text neigong;
    /// <summary>
    /// Six JiYi widgets, each initialised in updateInfo with the matching gathering or crafting
    /// value from the player record.
    /// </summary>
    public JiYi wakuang;
    public JiYi caiyao;
    public JiYi dalie;
    public JiYi duanzao;
    public JiYi liandan;
    public JiYi caifeng;
    /// <summary>
    /// Prefab cloned under shenti once for every header and once for every entry in the injury
    /// list. Its init is called with a string, a ShangBingType or an M_ShangBing.
    /// </summary>
    public ShangBingLabel shangBing;
    public Transform shenti;
    /// <summary>
    /// updateInfo only ever disables the first four buttons. nextyearAction re-enables three of
    /// them in the exact year their age is reached, and showXingNangButton enables the first. The
    /// ad button is set both ways on every refresh.
    /// </summary>
    public Button button_xingnang;
    public Button button_menpai;
    public Button button_jianghu;
    public Button button_duiyou;
    public Button button_adsdanyao;

    /// <summary>
    /// Set by Awake and cleared by OnDestroy so that static entry points reach the live panel.
    /// UpdateInfo and ToNextYear check it for null; NextYear2 and showXingNangButton use it without
    /// a check.
    /// </summary>
    private static ZhuJue instance;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        init();
    }

    private void OnDestroy()
    {
        instance = null;
    }

    private void init()
    {
        // Without a player record, both ShowHideNextYear(true) and the refresh are skipped.
        if (M_ZhuJue.CountEntities == 0)
        {
            return;
        }
        GameMiddle.ShowHideNextYear(true);
        updateInfo();
    }

    /// <summary>
    /// Static refresh that does nothing when no panel is alive, so data code can call it from
    /// anywhere.
    /// </summary>
    public static void UpdateInfo()
    {
        if (instance != null)
            instance.updateInfo();
    }

    public void updateInfo()
    {
        // Index 0 is the only player record this class ever reads.
        M_ZhuJue entity = M_ZhuJue.GetEntity(0);

        // These thresholds mirror nextyearAction, which turns each button on when f_old becomes
        // exactly 14, 15 or 20. Here buttons are only switched off, so at or above a threshold the
        // button keeps whatever state it already had.
        if (entity.f_old < 14)
        {
            button_xingnang.interactable = false;
        }

        if (entity.f_old < 15)
        {
            button_menpai.interactable = false;
        }


        if (entity.f_old < 20)
        {
            button_jianghu.interactable = false;
        }

        // The team button goes off when no NPC has f_isteammate set. Like the age checks, nothing
        // here turns it back on.
        if (M_Npc.FindEntities(e => e.f_isteammate).Count == 0)
        {
            button_duiyou.interactable = false;
        }

        mingsheng.text = "名声：" + entity.f_mingsheng;
        xiayi.text = "侠义：" + entity.f_xiayi;

        // With no sect (江湖) the contribution line is blank. Below 掌门 it shows progress toward the
        // current rank's cap, written as value/cap. At 掌门 it shows a dash, because CompareTo puts
        // no rank above it for promotion.
        if (entity.f_menpai.Equals(MenPai.江湖))
        {
            gongxian.text = "";
        }
        else
        {
            if (entity.f_diwei.CompareTo(DiWei.掌门) < 0)
            {
                gongxian.text = "门派贡献：" + entity.f_gongxian + "/" + entity.f_diwei.getMaxGongXian();
            }
            else
            {
                gongxian.text = "门派贡献：——";
            }
        }


        lvli.text = "" + entity.f_lvli;
        gengu.text = "" + entity.f_gengu;
        tipo.text = "" + entity.f_tipo;
        shenfa.text = "" + entity.f_shenfa;

        // The same three-way format repeats for all four bonuses. The root-bone bonus is read from
        // the field f_genfu_plus, the name the player record uses here and in SelectMenPaiRenWu.
        if (entity.f_lvli_plus > 0)
        {
            lvli_plus.text = "<color=#578454>+" + entity.f_lvli_plus + "</color>";
        }
        else if (entity.f_lvli_plus < 0)
        {
            lvli_plus.text = "<color=#A0373A>" + entity.f_lvli_plus + "</color>";
        }
        else
        {
            lvli_plus.text = "";
        }

        if (entity.f_genfu_plus > 0)
        {
            gengu_plus.text = "<color=#578454>+" + entity.f_genfu_plus + "</color>";
        }
        else if (entity.f_genfu_plus < 0)
        {
            gengu_plus.text = "<color=#A0373A>" + entity.f_genfu_plus + "</color>";
        }
        else
        {
            gengu_plus.text = "";
        }

        if (entity.f_tipo_plus > 0)
        {
            tipo_plus.text = "<color=#578454>+" + entity.f_tipo_plus + "</color>";
        }
        else if (entity.f_tipo_plus < 0)
        {
            tipo_plus.text = "<color=#A0373A>" + entity.f_tipo_plus + "</color>";
        }
        else
        {
            tipo_plus.text = "";
        }

        if (entity.f_shenfa_plus > 0)
        {
            shenfa_plus.text = "<color=#578454>+" + entity.f_shenfa_plus + "</color>";
        }
        else if (entity.f_shenfa_plus < 0)
        {
            shenfa_plus.text = "<color=#A0373A>" + entity.f_shenfa_plus + "</color>";
        }
        else
        {
            shenfa_plus.text = "";
        }

        xiuwei.text = "" + entity.f_wuxuexiuwei;
        quanzhang.text = entity.f_quanzhang + " / " + entity.f_wuxuexiuwei;
        daojian.text = entity.f_daojian + " / " + entity.f_wuxuexiuwei;
        qiangbang.text = entity.f_qiangbang + " / " + entity.f_wuxuexiuwei;
        anqi.text = entity.f_anqi + " / " + entity.f_wuxuexiuwei;
        neigong.text = entity.f_neigong + " / " + entity.f_wuxuexiuwei;
        // Width = value / 999 * 1090, keeping the bar's current height. An attribute of 500 gives
        // about 545.5, and values above 999 draw wider than 1090.
        lvlibar.sizeDelta = new Vector2(entity.f_lvli / 999f * 1090f, lvlibar.sizeDelta.y);
        gengubar.sizeDelta = new Vector2(entity.f_gengu / 999f * 1090f, gengubar.sizeDelta.y);
        tipobar.sizeDelta = new Vector2(entity.f_tipo / 999f * 1090f, tipobar.sizeDelta.y);
        shenfabar.sizeDelta = new Vector2(entity.f_shenfa / 999f * 1090f, shenfabar.sizeDelta.y);
        // Because the overlay uses the absolute value, a max_plus of -100 draws the same bar,
        // about 109.1 wide, as +100. Its height is taken from the main bar.
        lvlibar_disabled.sizeDelta = new Vector2(Mathf.Abs(entity.f_lvli_max_plus / 999f) * 1090f, lvlibar.sizeDelta.y);
        gengubar_disabled.sizeDelta = new Vector2(Mathf.Abs(entity.f_gengu_max_plus / 999f) * 1090f, gengubar.sizeDelta.y);
        tipobar_disabled.sizeDelta = new Vector2(Mathf.Abs(entity.f_tipo_max_plus / 999f) * 1090f, tipobar.sizeDelta.y);
        shenfabar_disabled.sizeDelta = new Vector2(Mathf.Abs(entity.f_shenfa_max_plus / 999f) * 1090f, shenfabar.sizeDelta.y);
        // Each JiYi receives only the raw value; how it is drawn is up to JiYi.init.
        wakuang.init(entity.f_wakuang);
        caiyao.init(entity.f_caiyao);
        dalie.init(entity.f_dalie);
        duanzao.init(entity.f_duanzao);
        liandan.init(entity.f_liandan);
        caifeng.init(entity.f_caifeng);

        // Keeps only uncured injuries. The comparer returns y minus x, so the list is sorted by
        // f_type descending, and the grouping below depends on equal types being next to each
        // other.
        List<M_ShangBing> shangBings = M_ShangBing.FindEntities(e =>
        {
            return !e.f_iscure.Equals(true);
        }, null, (x, y) => y.f_type - x.f_type);

        // Old labels are removed first, so repeated refreshes do not pile up duplicates.
        shenti.transform.removeAllChildren();
        if (shangBings.Count == 0)
        {
            // With no uncured injury, a single label with the healthy text is shown instead of the
            // list.
            Instantiate(shangBing, shenti).init("身体健康");
        }
        else
        {
            // Writes a header for the first type, then a new header each time the type changes
            // while walking the sorted list, plus one entry per injury. Types A, A, B give: header
            // A, entry, entry, header B, entry.
            ShangBingType type = shangBings[0].f_type;
            Instantiate(shangBing, shenti).init(type);
            for (int i = 0; i < shangBings.Count; i++)
            {
                if (!shangBings[i].f_type.Equals(type))
                {
                    type = shangBings[i].f_type;
                    Instantiate(shangBing, shenti).init(type);
                }
                Instantiate(shangBing, shenti.transform).init(shangBings[i]);
            }
        }

        // The pill ad button needs ads ready, the 丹药 slot showable, and an age of at least 14. It
        // is recomputed both ways on every refresh.
        button_adsdanyao.interactable = Ads.OK && Ads.IsCanShow(AdsType.丹药) && entity.f_old >= 14;
    }

    public void showXingNang()
    {
        // Each page-opening handler calls ShowHideNextYear(false) before switching pages. back
        // only calls GamePage.Back and does not restore it here.
        GameMiddle.ShowHideNextYear(false);
        GamePage.ShowXingNang();

        // The tutorial step advances after the bag page opens. showMenPai advances it before its
        // lookup, and showHuoDong after opening its page.
        GameTutor.Next();
    }

    public void showWuGong()
    {
        GameMiddle.ShowHideNextYear(false);
        GamePage.ShowWuGong();
    }

    public void back()
    {
        GamePage.Back();
    }

    public void showJiangHu()
    {
        GameMiddle.ShowHideNextYear(false);
        GamePage.ShowDaDiTu();
    }

    public void showMenPai()
    {
        GameTutor.Next();
        M_ZhuJue entity = M_ZhuJue.GetEntity(0);
        GameMiddle.ShowHideNextYear(false);
        // Used when the sect has no case below, such as 江湖, so 牛家村 is opened.
        DiDian didian = DiDian.牛家村;
        switch (entity.f_menpai)
        {
            case MenPai.少林寺:
                didian = DiDian.少室山;
                break;
            case MenPai.武当派:
                didian = DiDian.武当山;
                break;
            case MenPai.丐帮:
                didian = DiDian.丐帮总坛;
                break;
            case MenPai.古墓派:
                didian = DiDian.活死人墓;
                break;
            case MenPai.逍遥派:
                didian = DiDian.缥缈峰;
                break;
            case MenPai.日月神教:
                didian = DiDian.黑木岭;
                break;
            case MenPai.五毒教:
                didian = DiDian.苗疆;
                break;
        }
        GamePage.ShowDiQu(didian);
    }

    public void showDuiYou()
    {
        GameMiddle.ShowHideNextYear(false);
        GamePage.ShowDuiYou();
    }

    public void showHuoDong()
    {
        GameMiddle.ShowHideNextYear(false);
        GamePage.ShowHuoDong(HuoDongType.活动);
        GameTutor.Next();
    }

    /// <summary>
    /// Entry point for ending the year from outside.
    /// </summary>
    public static void NextYear()
    {
        #region 年关日任务
        // An unfinished 门派任务 halts the year change behind the ConfirmNextYear dialogue and does
        // not advance the year. Without one, the year advances at once through NextYear2.
        M_RenWu renWu = M_RenWu.FindEntity(entity => entity.f_missiontype.Equals(MissionType.门派任务) && !entity.f_isfinish);
        if (renWu != null)
        {
            QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
            dialogueInfo.conversation = "ConfirmNextYear";
            GameDialogue.StartConversation(null, dialogueInfo);
        }
        else
        {
            NextYear2();
        }
        #endregion
    }

    public static void NextYear2()
    {
        // The ads check and the save both run before nextYear, so the save records the state as it
        // was before any year-end change.
        Ads.check();
        DB.Save();
        GameTutor.Next();
        instance.nextYear();
    }

    public void nextYear()
    {
        // The player and sect records are fetched up front. Only the branches below use them, and
        // each branch can stop the year change.
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // GameQuest.nextYear runs before the age-13 branch, so its effects happen even when that
        // branch returns. Its result only matters for players older than 13.
        bool result = GameQuest.nextYear();
        M_MenPaiInfo menPaiInfo = M_MenPaiInfo.GetEntity(0);
        // At age 13 the year stops here for the XuanZeMenPai conversation with an NPC found by
        // name, and that NPC's teammate flag is cleared first. toNextYear is not called on this
        // path.
        if (zhuJue.f_old == 13)
        {
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("郭教头"));
            npc.f_isteammate = false;
            QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
            dialogueInfo.conversation = "XuanZeMenPai";
            GameDialogue.StartConversation(npc, dialogueInfo);
            return;
        }
        // A true result opens NoComplete with the sect's f_isguanshiren NPC and records a menpai
        // DS event, again without calling toNextYear.
        if (result)
        {
            QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
            dialogueInfo.conversation = "NoComplete";
            GameDialogue.StartConversation(M_Npc.FindEntity(entity => entity.f_isguanshiren && entity.f_menpai.Equals(zhuJue.f_menpai)), dialogueInfo);
            DS.setEvent(DS_Event.menpai);
            return;
        }
        // A 掌门 with a policy already set sees the yearly policy results first, and toNextYear is
        // not called here. While f_fangzhen is 无, the year goes straight on.
        if (zhuJue.f_diwei.Equals(DiWei.掌门))//掌门选择方针、年底结算
        {
            if (!menPaiInfo.f_fangzhen.Equals(FangZhen.无))
            {
                showMenPaiChengGuo();
                return;
            }
        }

        toNextYear();
    }

    /// <summary>
    /// Applies the chosen policy's yearly gains and shows them in MenPaiChengGuo through the
    /// chengguo variable. The order of the calls sets the order of the lines, so 凝2战1生1 lists 战
    /// first, then 生, then 凝. 扩大规模 raises the sect level by one instead of an attribute. A policy
    /// with no case, 无 included, leaves chengguo empty.
    /// </summary>
    private void showMenPaiChengGuo()
    {
        M_MenPaiInfo menPaiInfo = M_MenPaiInfo.GetEntity(0);
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        string chengguo = "";

        switch (menPaiInfo.f_fangzhen)
        {
            case FangZhen.战2凝1:
                chengguo = AddMenPaiAttr(menPaiInfo, "战", 2, chengguo);
                chengguo = AddMenPaiAttr(menPaiInfo, "凝", 1, chengguo);
                break;
            case FangZhen.生2凝1:
                chengguo = AddMenPaiAttr(menPaiInfo, "生", 2, chengguo);
                chengguo = AddMenPaiAttr(menPaiInfo, "凝", 1, chengguo);
                break;
            case FangZhen.凝2战1生1:
                chengguo = AddMenPaiAttr(menPaiInfo, "战", 1, chengguo);
                chengguo = AddMenPaiAttr(menPaiInfo, "生", 1, chengguo);
                chengguo = AddMenPaiAttr(menPaiInfo, "凝", 2, chengguo);
                break;
            case FangZhen.战3凝1:
                chengguo = AddMenPaiAttr(menPaiInfo, "战", 3, chengguo);
                chengguo = AddMenPaiAttr(menPaiInfo, "凝", 1, chengguo);
                break;
            case FangZhen.生3凝1:
                chengguo = AddMenPaiAttr(menPaiInfo, "生", 3, chengguo);
                chengguo = AddMenPaiAttr(menPaiInfo, "凝", 1, chengguo);
                break;
            case FangZhen.战2生2凝2:
                chengguo = AddMenPaiAttr(menPaiInfo, "战", 2, chengguo);
                chengguo = AddMenPaiAttr(menPaiInfo, "生", 2, chengguo);
                chengguo = AddMenPaiAttr(menPaiInfo, "凝", 2, chengguo);
                break;
            case FangZhen.扩大规模:
                chengguo = "门派等级 +1";
                menPaiInfo.f_lv++;
                break;
        }
        QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
        dialogueInfo.conversation = "MenPaiChengGuo";
        dialogueInfo.variables["chengguo"] = chengguo;
        GameDialogue.StartConversation(M_Npc.FindEntity(entity => entity.f_isguanshiren && entity.f_menpai.Equals(zhuJue.f_menpai)), dialogueInfo);
    }

    /// <summary>
    /// Adds to one sect attribute a random gain from 25t to 35t-1, since the integer Range excludes
    /// its top. The gain is clipped to the room left below the level cap, and a line is appended to
    /// chengguo. With a cap of 300, a value of 280 and t=2, the roll is 50–69 and is clipped to 20.
    /// At or above the cap the gain is zero or negative, and nothing is added or written. Any type
    /// other than 战 or 生 goes to 凝聚力.
    /// </summary>
    private string AddMenPaiAttr(M_MenPaiInfo menPaiInfo, string type, int t, string chengguo)
    {
        int add = 0;
        if (type.Equals("战"))
        {
            add = Math.Min(menPaiInfo.f_lv.GetMenPaiMaxAttr() - menPaiInfo.f_zhandouli, UnityEngine.Random.Range(25 * t, 35 * t));
            if (add > 0)
            {
                menPaiInfo.f_zhandouli = menPaiInfo.f_zhandouli + add;
                // Lines are separated by newlines, with no leading newline before the first.
                if (chengguo.Length > 0)
                    chengguo += "\n";
                chengguo = chengguo + "战斗力 +" + add;
            }
        }
        else if (type.Equals("生"))
        {
            add = Math.Min(menPaiInfo.f_lv.GetMenPaiMaxAttr() - menPaiInfo.f_shengchanli, UnityEngine.Random.Range(25 * t, 35 * t));
            if (add > 0)
            {
                menPaiInfo.f_shengchanli = menPaiInfo.f_shengchanli + add;
                if (chengguo.Length > 0)
                    chengguo += "\n";
                chengguo = chengguo + "生产力 +" + add;
            }
        }
        else
        {
            add = Math.Min(menPaiInfo.f_lv.GetMenPaiMaxAttr() - menPaiInfo.f_ningjuli, UnityEngine.Random.Range(25 * t, 35 * t));
            if (add > 0)
            {
                menPaiInfo.f_ningjuli = menPaiInfo.f_ningjuli + add;
                if (chengguo.Length > 0)
                    chengguo += "\n";
                chengguo = chengguo + "凝聚力 +" + add;
            }
        }
        return chengguo;
    }

    /// <summary>
    /// Joins a sect at 记名弟子 with contribution reset to 0, then runs MenPaiShengJi to show the
    /// joining dialogue and give its rewards.
    /// </summary>
    public static void SelectMenPai(MenPai menPai)
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        zhuJue.f_menpai = menPai;
        zhuJue.f_gongxian = 0;
        zhuJue.f_diwei = DiWei.记名弟子;
        // Every sect member except the f_isguanshiren NPC gets an _u20 suffix on a non-empty area.
        // nextyearAction strips it again in the year the player turns 20.
        List<M_Npc> list = M_Npc.FindEntities(entity => entity.f_menpai.Equals(menPai) && !entity.f_isguanshiren);
        foreach (M_Npc npc in list)
        {
            if (!string.IsNullOrEmpty(npc.f_area))
            {
                npc.f_area = npc.f_area + "_u20";
            }
        }
        MenPaiShengJi();
    }

    /// <summary>
    /// Creates a 掌门试炼 quest and opens its dialogue with the sect's f_isguanshiren NPC. CheckShengJi
    /// calls this instead of a normal promotion from 护法.
    /// </summary>
    public static void ZhangMenShiLian()
    {
        QuestInfo info = new QuestInfo();
        info.questType = QuestType.掌门试炼;
        QuestDialogueInfo dialogueInfo = GameQuest.CreateQuest(info);
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        GameDialogue.StartConversation(M_Npc.FindEntity(entity => entity.f_isguanshiren && entity.f_menpai.Equals(zhuJue.f_menpai)), dialogueInfo);
    }

    /// <summary>
    /// Announces the current rank and applies its rewards, reading f_diwei as already set, so
    /// callers update the rank first. SelectMenPai sets 记名弟子 and CheckShengJi increments the rank.
    /// The method fills the dialogue variables, changes the outfit code, releases storehouse stock,
    /// grants the rank's manuals and completes matching 地位 goals.
    /// </summary>
    public static void MenPaiShengJi()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        M_Npc npc = M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_isguanshiren);
        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "MenPaiShengJi";
        info.variables["menpai"] = zhuJue.f_menpai.ToShowString();
        info.variables["diwei"] = zhuJue.f_diwei.ToShowString();

        // The salary text appears only from 入室弟子 upward, which relies on the declaration order of
        // DiWei for CompareTo.
        if (zhuJue.f_diwei.CompareTo(DiWei.入室弟子) >= 0)
        {
            info.variables["fenglu"] = "每年的俸禄会增加到[em6]" + zhuJue.f_diwei.GetFengLu().ToGoldString().NoSpace() + "[/em6]。";
        }
        else
        {
            info.variables["fenglu"] = "";
        }

        // The jingtong and jiaotou variables are set only at 入室弟子. A sect with no case leaves both
        // unset.
        if (zhuJue.f_diwei.Equals(DiWei.入室弟子))
        {
            switch (zhuJue.f_menpai)
            {
                case MenPai.少林寺:
                    info.variables["jingtong"] = "拳掌精通";
                    info.variables["jiaotou"] = "圆奘";
                    break;
                case MenPai.武当派:
                    info.variables["jingtong"] = "刀剑精通";
                    info.variables["jiaotou"] = "俞晚舟";
                    break;
                case MenPai.丐帮:
                    info.variables["jingtong"] = "枪棒精通";
                    info.variables["jiaotou"] = "鲁烈";
                    break;
                case MenPai.古墓派:
                    info.variables["jingtong"] = "拳掌精通";
                    info.variables["jiaotou"] = "林倩儿";
                    break;
                case MenPai.逍遥派:
                    info.variables["jingtong"] = "暗器精通";
                    info.variables["jiaotou"] = "巫行云";
                    break;
                case MenPai.日月神教:
                    info.variables["jingtong"] = "刀剑精通";
                    info.variables["jiaotou"] = "向天王";
                    break;
                case MenPai.五毒教:
                    info.variables["jingtong"] = "暗器精通";
                    info.variables["jiaotou"] = "何钩问";
                    break;
            }
        }
        // The outfit key is a sex prefix, then a sect part, then a tier number. A non-男 member of
        // 武当派 reaching 长老 gets yfb_wudang_02. Only 记名弟子, 长老 and 掌门 write f_yifu, so any other rank
        // keeps the previous outfit.
        string yifu = "";
        if (zhuJue.f_sex.Equals(Sex.男))
        {
            yifu = "yfa_";
        }
        else
        {
            yifu = "yfb_";
        }

        switch (zhuJue.f_menpai)
        {
            case MenPai.少林寺:
                yifu = yifu + "shaolin_";
                break;
            case MenPai.武当派:
                yifu = yifu + "wudang_";
                break;
            case MenPai.丐帮:
                yifu = yifu + "gaibang_";
                break;
            case MenPai.古墓派:
                yifu = yifu + "gumu_";
                break;
            case MenPai.逍遥派:
                yifu = yifu + "xiaoyao_";
                break;
            case MenPai.日月神教:
                yifu = yifu + "riyue_";
                break;
            case MenPai.五毒教:
                yifu = yifu + "wudu_";
                break;
        }

        if (zhuJue.f_diwei.Equals(DiWei.记名弟子))
        {
            yifu += "01";
            zhuJue.f_yifu = yifu;
            // Joining 少林寺 also overwrites the front hair, back hair and hat codes.
            if (zhuJue.f_menpai.Equals(MenPai.少林寺))
            {
                zhuJue.f_qianfa = "qa_heshang";
                zhuJue.f_houfa = "ha_00";
                zhuJue.f_maozi = "mza_00";
            }
        }
        else if (zhuJue.f_diwei.Equals(DiWei.长老))
        {
            yifu += "02";
            zhuJue.f_yifu = yifu;
        }
        else if (zhuJue.f_diwei.Equals(DiWei.掌门))
        {
            yifu += "03";
            zhuJue.f_yifu = yifu;
        }
        // Any rank above 记名弟子 moves that rank's reserved storehouse stock into the shared stock.
        if (zhuJue.f_diwei.CompareTo(DiWei.记名弟子) > 0)
        {
            AddShangPinToKuFang();
        }
        // Grants the manuals whose sect and rank both equal the player's current ones, so each
        // rank's manuals are given exactly when that rank is announced.
        List<M_ChuanShou> chuanshous = M_ChuanShou.FindEntities(entity =>
        {
            if (entity.f_menpai.Equals(zhuJue.f_menpai))
            {
                return entity.f_diwei.Equals(zhuJue.f_diwei);
            }
            return false;
        });

        string wugong = "";
        foreach (M_ChuanShou chuanshou in chuanshous)
        {
            M_GItem mij = M_GItem.FindEntity(entity => entity.f_name.Equals(chuanshou.f_mijiname));
            if (wugong.Length > 0)
            {
                wugong += "和";
            }
            // Names are joined with 和 and wrapped in [emN], where N is the rarity value plus 1.
            // Rarity 2 gives [em3]…[/em3].
            wugong = wugong + "[em" + ((int)mij.f_rare + 1) + "]" + mij.f_chnname + "[/em" + ((int)mij.f_rare + 1) + "]";
            // Each manual becomes a new bag item owned by ZhuJue, with quantity 1 and the new flag
            // set.
            M_XingNang item = M_XingNang.NewEntity();
            item.f_name = ID.create().ToString();
            item.f_daojuname = mij.f_name;
            item.f_juesename = "ZhuJue";
            item.f_qty = 1;
            item.f_type = mij.f_type;
            item.f_rare = mij.f_rare;
            item.f_isnew = true;
        }
        info.variables["wugong"] = wugong;
        GameDialogue.StartConversation(npc, info);

        // Goals of type 地位 whose parameter equals the rank's display string get value 1. Only the
        // current goal also becomes claimable.
        foreach (M_MuBiao muBiao in M_MuBiao.FindEntities(entity => entity.f_type.Equals(MuBiaoType.地位) && zhuJue.f_diwei.ToShowString().Equals(entity.f_param)))
        {
            muBiao.f_value = 1;
            if (muBiao.f_iscurrent)
            {
                muBiao.f_canget = true;
            }
        }
        DS.setEvent(DS_Event.jinsheng);
    }

    /// <summary>
    /// Static form of toNextYear that does nothing when no panel is alive.
    /// </summary>
    public static void ToNextYear()
    {
        if (instance != null)
            instance.toNextYear();
    }

    /// <summary>
    /// Refreshes the panel, starts the year animation, and defers nextyearAction through
    /// scheduleOnce with the value 1, so the animation can start before the data changes.
    /// nextyearAction hides the animation at its end.
    /// </summary>
    public void toNextYear()
    {
        updateInfo();
        GameMiddle.ShowNextYearAnimation();
        this.scheduleOnce(() =>
        {
            nextyearAction();
        }, 1);
    }

    private void nextyearAction()
    {
        // The new year begins here: age +1, the 侠客岛 flag is cleared, the secret realm is rerolled,
        // and action points are refilled to their maximum.
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        zhujue.f_old++;
        zhujue.f_hasxiakedao = false;
        GameMiJing.RandomNext();
        zhujue.f_xingdongli = zhujue.f_maxxingdongli;

        // The rank tier rises by at most one step per year, once f_gongli exceeds the current
        // tier's maximum. 绝世高人 has no case and stays as it is.
        if (zhujue.f_gongli > zhujue.f_dengji.GetMaxGongLi())
        {
            switch (zhujue.f_dengji)
            {
                case Dengji.江湖新秀:
                    zhujue.f_dengji = Dengji.江湖少侠;
                    break;
                case Dengji.江湖少侠:
                    zhujue.f_dengji = Dengji.江湖大侠;
                    break;
                case Dengji.江湖大侠:
                    zhujue.f_dengji = Dengji.一代宗师;
                    break;
                case Dengji.一代宗师:
                    zhujue.f_dengji = Dengji.绝世高人;
                    break;
            }
        }
        #region 商店、兴囊红点
        // Collects the distinct owner names found on shop rows; any M_XingNang owned by one of
        // these names counts as shop stock. They are gathered before the NPC loop, so NPCs buy
        // from last year's stock, which is replaced only after that loop.
        List<string> shopnames = new List<string>();
        M_Shop.ForEachEntity(e =>
        {
            if (!shopnames.Contains(e.f_juesename))
            {
                shopnames.Add(e.f_juesename);
            }
        });
        // Clears the new flag on every item not owned by the player, so NPC and shop items lose
        // the marker each year.
        foreach (M_XingNang entity in M_XingNang.FindEntities(entity => !entity.f_juesename.Equals("ZhuJue") && entity.f_isnew))
        {
            entity.f_isnew = false;
        }
        #endregion
        #region NPC升级
        List<string> shengjiList = new List<string>();
        // Runs once for every NPC. It clears the yearly sparring and escape flags, levels up
        // eligible teammates, and then updates money, standing and gear for 普通 and 龙套 NPCs that
        // have an area.
        M_Npc.ForEachEntity(entity =>
        {
            if (entity.f_hasqiecuo)
            {
                entity.f_hasqiecuo = false;
            }
            if (entity.f_isescape)
            {
                entity.f_isescape = false;
            }
            if (entity.f_isteammate)
            {
                // Looks up this NPC's growth row for level f_lv + 1. A level-up needs f_lv below
                // 10, experience at least GetDuiYouExp for the current level, and player f_gongli
                // at least the rounded mean of the row's f_gongli and f_full_gongli. With 400 and
                // 600 the player needs 500.
                M_NpcGongLi gongLi = M_NpcGongLi.FindEntity(e => e.f_juesename.Equals(entity.f_name) && e.f_lv.CompareTo(entity.f_lv + 1) == 0);
                if (entity.f_lv < 10 && entity.f_exp >= entity.f_lv.GetDuiYouExp())
                {
                    if (zhujue.f_gongli >= Mathf.RoundToInt((gongLi.f_gongli + gongLi.f_full_gongli) / 2f))
                    {
                        entity.f_lv++;
                        // Attributes are rebuilt from base plus level times rate rather than
                        // incremented: base 100, rate 12.5 and new level 4 give 150. Gathering and
                        // crafting values scale with the levels above f_lv_0 instead, so they
                        // equal their base at the starting level.
                        entity.f_lvli = entity.f_lvli_0 + Mathf.RoundToInt(entity.f_lv * entity.f_lvli_up);
                        entity.f_gengu = entity.f_gengu_0 + Mathf.RoundToInt(entity.f_lv * entity.f_gengu_up);
                        entity.f_tipo = entity.f_tipo_0 + Mathf.RoundToInt(entity.f_lv * entity.f_tipo_up);
                        entity.f_shenfa = entity.f_shenfa_0 + Mathf.RoundToInt(entity.f_lv * entity.f_shenfa_up);
                        entity.f_wakuang = entity.f_wakuang_0 + Mathf.RoundToInt(entity.f_wakuang_up * (entity.f_lv - entity.f_lv_0));
                        entity.f_caiyao = entity.f_caiyao_0 + Mathf.RoundToInt(entity.f_caiyao_up * (entity.f_lv - entity.f_lv_0));
                        entity.f_dalie = entity.f_dalie_0 + Mathf.RoundToInt(entity.f_dalie_up * (entity.f_lv - entity.f_lv_0));
                        entity.f_duanzao = entity.f_duanzao_0 + Mathf.RoundToInt(entity.f_duanzao_up * (entity.f_lv - entity.f_lv_0));
                        entity.f_liandan = entity.f_liandan_0 + Mathf.RoundToInt(entity.f_liandan_up * (entity.f_lv - entity.f_lv_0));
                        entity.f_caifeng = entity.f_caifeng_0 + Mathf.RoundToInt(entity.f_caifeng_up * (entity.f_lv - entity.f_lv_0));

                        #region 武学
                        // Deletes all of this NPC's martial entries and rebuilds them from the
                        // pool for its f_wugongtype. The loop walks the fetched list backwards
                        // while deleting.
                        List<M_JSWugong> js_wugongs = M_JSWugong.FindEntities(e => e.f_juesename.Equals(entity.f_name));
                        for (int i = js_wugongs.Count - 1; i >= 0; i--)
                        {
                            js_wugongs[i].Delete();
                        }
                        //M_JSWugong 武学引导
                        List<M_GNPCWuGongType> gWugongs = M_GNPCWuGongType.FindEntities(e => e.f_type.Equals(entity.f_wugongtype));
                        List<string> wugongnames = new List<string>();
                        M_GWuGong wqWugong = null;
                        M_GWuGong nggWugong = null;
                        // Picks one art matching f_bingqitype and one 内功 art. The replacement test
                        // keeps the art with the lowest f_rare seen in each group.
                        foreach (M_GNPCWuGongType gWugong in gWugongs)
                        {
                            M_GWuGong wuGong = M_GWuGong.FindEntity(e => e.f_name.Equals(gWugong.f_wugongname));
                            if (wuGong.f_type.Equals(entity.f_bingqitype))
                            {
                                if (wqWugong == null || wqWugong.f_rare.CompareTo(wuGong.f_rare) > 0)
                                {
                                    wqWugong = wuGong;
                                }
                            }
                            if (wuGong.f_type.Equals(BingQiType.内功))
                            {
                                if (nggWugong == null || nggWugong.f_rare.CompareTo(wuGong.f_rare) > 0)
                                {
                                    nggWugong = wuGong;
                                }
                            }
                        }
                        if (wqWugong != null)
                        {
                            wugongnames.Add(wqWugong.f_name);
                        }
                        if (nggWugong != null)
                        {
                            wugongnames.Add(nggWugong.f_name);
                        }
                        // The remaining pool leaves out those two picks and is sorted by rarity
                        // ascending, so the lowest-rarity arts fill the extra slots first. The
                        // comparer looks up both arts on every comparison.
                        gWugongs = M_GNPCWuGongType.FindEntities(e => e.f_type.Equals(entity.f_wugongtype) && !wugongnames.Contains(e.f_wugongname),
                            null, (x, y) =>
                            {
                                M_GWuGong xGWuGong = M_GWuGong.FindEntity(e => e.f_name.Equals(x.f_wugongname));
                                M_GWuGong yGWuGong = M_GWuGong.FindEntity(e => e.f_name.Equals(y.f_wugongname));
                                return xGWuGong.f_rare - yGWuGong.f_rare;
                            });
                        // The slot count comes from the average of the four attributes: min(10, 2
                        // + floor((avg-300)/50)) minus the picks already made, capped by the pool
                        // size. avg 400 with two picks gives 4-2 = 2 slots. avg 250 gives 1-2 =
                        // -1, so no extra arts are added.
                        int avg = Mathf.RoundToInt((entity.f_lvli + entity.f_gengu + entity.f_tipo + entity.f_shenfa) / 4f);
                        int shuliang = Mathf.Min(Mathf.Min(10, 2 + Mathf.FloorToInt((avg - 300) / 50f)) - wugongnames.Count, gWugongs.Count);
                        for (int i = 0; i < shuliang; i++)
                        {
                            wugongnames.Add(gWugongs[i].f_wugongname);
                        }
                        // Queries again for only the chosen names; results return in database
                        // order, not in pick order.
                        gWugongs = M_GNPCWuGongType.FindEntities(e => e.f_type.Equals(entity.f_wugongtype) && wugongnames.Contains(e.f_wugongname));

                        // Accumulates f_npcxiuwei from every power row reached, across all chosen
                        // arts.
                        int xiuwei = 0;
                        foreach (M_GNPCWuGongType gWugong in gWugongs)
                        {
                            M_GWuGong wuGong = M_GWuGong.FindEntity(e => e.f_name.Equals(gWugong.f_wugongname));
                            // Gets power rows of the art's rarity whose f_npcshuxing the NPC's
                            // average reaches, highest level first. The top row sets the art's
                            // level, and every matching row adds its f_npcxiuwei to xiuwei.
                            List<M_GWeiLi> list = M_GWeiLi.FindEntities(e => e.f_rare.Equals(wuGong.f_rare) && e.f_npcshuxing.CompareTo(avg) <= 0,
                                null, (x, y) => y.f_lv - x.f_lv);
                            if (list.Count > 0)
                            {
                                M_JSWugong wugong = M_JSWugong.NewEntity();
                                wugong.f_name = ID.create().ToString();
                                wugong.f_juesename = entity.f_name;
                                wugong.f_currentexp = 0;
                                wugong.f_currentlv = list[0].f_lv;


                                wugong.f_wugongname = gWugong.f_wugongname;
                                wugong.f_maxexp = 100;
                                wugong.f_maxlv = 9;

                                wugong.f_wugongtype = wuGong.f_type;
                                wugong.f_liansuo_mp = wuGong.f_liansuo_mp;
                                wugong.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                                wugong.f_liansuo_fg2 = wuGong.f_liansuo_fg2;
                                foreach (M_GWeiLi gWeiLi in list)
                                {
                                    xiuwei += gWeiLi.f_npcxiuwei;
                                }
                            }
                            else if ((wqWugong != null && wuGong.f_name.Equals(wqWugong.f_name)) || (nggWugong != null && wuGong.f_name.Equals(nggWugong.f_name)))
                            {
                                M_JSWugong wugong = M_JSWugong.NewEntity();
                                wugong.f_name = ID.create().ToString();
                                wugong.f_juesename = entity.f_name;
                                wugong.f_currentexp = 0;
                                wugong.f_currentlv = 0;

                                wugong.f_wugongname = gWugong.f_wugongname;
                                wugong.f_maxexp = 100;
                                wugong.f_maxlv = 9;

                                wugong.f_wugongtype = wuGong.f_type;
                                wugong.f_liansuo_mp = wuGong.f_liansuo_mp;
                                wugong.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                                wugong.f_liansuo_fg2 = wuGong.f_liansuo_fg2;
                            }
                        }

                        // The total and the internal skill are capped at 100. The four weapon
                        // skills start at xiuwei/3 in integer division, and the one matching
                        // f_bingqitype is then raised to min(100, xiuwei). 刀 and 剑 share daojian;
                        // 枪 and 棍 share qiangbang.
                        entity.f_xiuwei = Mathf.Min(100, xiuwei);
                        entity.f_neigong = Mathf.Min(100, xiuwei);

                        entity.f_quanzhang = Mathf.RoundToInt(xiuwei / 3);
                        entity.f_daojian = Mathf.RoundToInt(xiuwei / 3);
                        entity.f_qiangbang = Mathf.RoundToInt(xiuwei / 3);
                        entity.f_anqi = Mathf.RoundToInt(xiuwei / 3);

                        switch (entity.f_bingqitype)
                        {
                            case BingQiType.拳:
                                entity.f_quanzhang = Mathf.Min(100, xiuwei);
                                break;
                            case BingQiType.刀:
                                entity.f_daojian = Mathf.Min(100, xiuwei);
                                break;
                            case BingQiType.剑:
                                entity.f_daojian = Mathf.Min(100, xiuwei);
                                break;
                            case BingQiType.枪:
                                entity.f_qiangbang = Mathf.Min(100, xiuwei);
                                break;
                            case BingQiType.棍:
                                entity.f_qiangbang = Mathf.Min(100, xiuwei);
                                break;
                            case BingQiType.暗器:
                                entity.f_anqi = Mathf.Min(100, xiuwei);
                                break;
                        }

                        #endregion
                        GongLi.Count(entity);
                        // Reputation rises by Range(2d, 3d+3), where d is the integer value of the
                        // NPC's rank, which gives 2d to 3d+2. For d = 2 that is 4–8, and the total
                        // is capped at 100.
                        entity.f_mingsheng += UnityEngine.Random.Range((int)entity.f_dengji * 2, (int)entity.f_dengji * 3 + 3);
                        if (entity.f_mingsheng > 100)
                        {
                            entity.f_mingsheng = 100;
                        }
                        // The full name is saved for the level-up report at the end of
                        // nextyearAction.
                        shengjiList.Add(entity.f_xing + entity.f_ming);
                    }
                }
            }

            #region 武器防具改变 穿戴的装备全部换掉
            // Applies to every 普通 or 龙套 NPC that has an area, whether or not it is a teammate.
            if (entity.f_type.Equals(JueSeType.普通) || entity.f_type.Equals(JueSeType.龙套))
            {
                if (!string.IsNullOrEmpty(entity.f_area))
                {
                    bool changed = false;
                    // Yearly income by tier; each integer Range excludes its top, so 30–49 at the
                    // lowest tier up to 600–999 at the highest.
                    switch (entity.f_dengji)
                    {
                        case Dengji.江湖新秀:
                            entity.f_gold += UnityEngine.Random.Range(30, 50);
                            break;
                        case Dengji.江湖少侠:
                            entity.f_gold += UnityEngine.Random.Range(80, 120);
                            break;
                        case Dengji.江湖大侠:
                            entity.f_gold += UnityEngine.Random.Range(150, 250);
                            break;
                        case Dengji.一代宗师:
                            entity.f_gold += UnityEngine.Random.Range(300, 500);
                            break;
                        case Dengji.绝世高人:
                            entity.f_gold += UnityEngine.Random.Range(600, 1000);
                            break;
                    }

                    // Reputation and 侠义 drift by Range(-c, c), where c is the rank value + 1,
                    // which gives -c to c-1. For c = 3 that is -3 to 2. Reputation is then clamped
                    // to 0–100 and 侠义 to -100–100.
                    int change = (int)entity.f_dengji + 1;
                    entity.f_mingsheng += UnityEngine.Random.Range(-change, change);
                    entity.f_xiayi += UnityEngine.Random.Range(-change, change);
                    if (entity.f_mingsheng > 100)
                    {
                        entity.f_mingsheng = 100;
                    }
                    else if (entity.f_mingsheng < 0)
                    {
                        entity.f_mingsheng = 0;
                    }
                    if (entity.f_xiayi > 100)
                    {
                        entity.f_xiayi = 100;
                    }
                    else if (entity.f_xiayi < -100)
                    {
                        entity.f_xiayi = -100;
                    }

                    // A positive f_wuqingid means the NPC should hold a weapon. If no item carries
                    // that equipment id, or its owner is someone else, a new basic-recipe weapon
                    // is made. It copies the rarity and type of the lost item when that item still
                    // exists; otherwise it is rolled from the tier's shop rows.
                    if (entity.f_wuqingid > 0)
                    {
                        M_XingNang now = M_XingNang.FindEntity(e => e.f_zhuangbeiid.Equals(entity.f_wuqingid));
                        if (now == null || !now.f_juesename.Equals(entity.f_name))
                        {
                            ItemRare rare;
                            ItemType type;
                            if (now == null)
                            {
                                ItemType bingQiType = ItemType.拳套;
                                switch (entity.f_bingqitype)
                                {
                                    case BingQiType.拳:
                                        bingQiType = ItemType.拳套;
                                        break;
                                    case BingQiType.刀:
                                        bingQiType = ItemType.刀;
                                        break;
                                    case BingQiType.剑:
                                        bingQiType = ItemType.剑;
                                        break;
                                    case BingQiType.枪:
                                        bingQiType = ItemType.枪;
                                        break;
                                    case BingQiType.棍:
                                        bingQiType = ItemType.棍;
                                        break;
                                    case BingQiType.暗器:
                                        bingQiType = ItemType.暗器;
                                        break;
                                }

                                // Shop rows of this weapon type at the rarities allowed for the
                                // NPC's tier.
                                List<M_Shop> shops = new List<M_Shop>();
                                switch (entity.f_dengji)
                                {
                                    case Dengji.江湖新秀:
                                        shops = M_Shop.FindEntities(e => e.f_type.Equals(bingQiType) && e.f_rare.Equals(ItemRare.一阶));
                                        break;
                                    case Dengji.江湖少侠:
                                        shops = M_Shop.FindEntities(e => e.f_type.Equals(bingQiType) && (e.f_rare.Equals(ItemRare.一阶) || e.f_rare.Equals(ItemRare.二阶)));
                                        break;
                                    case Dengji.江湖大侠:
                                        shops = M_Shop.FindEntities(e => e.f_type.Equals(bingQiType) && (e.f_rare.Equals(ItemRare.二阶) || e.f_rare.Equals(ItemRare.三阶)));
                                        break;
                                    case Dengji.一代宗师:
                                        shops = M_Shop.FindEntities(e => e.f_type.Equals(bingQiType) && (e.f_rare.Equals(ItemRare.三阶) || e.f_rare.Equals(ItemRare.四阶)));
                                        break;
                                    case Dengji.绝世高人:
                                        shops = M_Shop.FindEntities(e => e.f_type.Equals(bingQiType) && (e.f_rare.Equals(ItemRare.四阶) || e.f_rare.Equals(ItemRare.四阶)));
                                        break;
                                }
                                // Each row joins the draw with its own f_chuxianjilv chance. If
                                // none join, one row index is chosen uniformly instead, and then
                                // one entry of the draw is picked uniformly. With chances 1.0 and
                                // 0.0, the first row is always the one taken.
                                List<int> random = new List<int>();
                                for (int i = 0; i < shops.Count; i++)
                                {
                                    if (UnityEngine.Random.Range(0f, 1f) < shops[i].f_chuxianjilv)
                                    {
                                        random.Add(i);
                                    }
                                }
                                if (random.Count == 0)
                                {
                                    random.Add(UnityEngine.Random.Range(0, shops.Count));
                                }
                                M_Shop shop = shops[random[UnityEngine.Random.Range(0, random.Count)]];
                                type = shop.f_type;
                                rare = shop.f_rare;
                            }
                            else
                            {
                                rare = now.f_rare;
                                type = now.f_type;
                            }
                            // Only a recipe with f_isbasic set and matching rarity and type is
                            // used. If none exists, the NPC keeps its old id and nothing is
                            // replaced.
                            M_PeiFang peiFang = M_PeiFang.FindEntity(e => e.f_chanwurare.Equals(rare) && e.f_chanwutype.Equals(type) && e.f_isbasic);
                            if (peiFang != null)
                            {
                                // newItem rolls random stats. This NPC then becomes the owner and
                                // the new id is stored before ChangeZhuangBei swaps the old item
                                // for the new one.
                                M_XingNang item = this.newItem(peiFang);
                                item.f_juesename = entity.f_name;
                                entity.f_wuqingid = item.f_zhuangbeiid;
                                item.f_isnew = true;

                                entity.ChangeZhuangBei(now, item);
                            }
                        }
                        // changed is set whenever a weapon id exists, even if nothing was
                        // replaced, so GongLi.Count runs for this NPC below.
                        changed = true;
                    }

                    // Armor follows the same steps, with the type fixed to 防具 and only the rarity
                    // kept from a surviving item.
                    if (entity.f_fangjuid > 0)
                    {
                        M_XingNang now = M_XingNang.FindEntity(e => e.f_zhuangbeiid.Equals(entity.f_fangjuid));
                        if (now == null || !now.f_juesename.Equals(entity.f_name))
                        {
                            ItemRare rare;
                            if (now == null)
                            {
                                List<M_Shop> shops = new List<M_Shop>();
                                switch (entity.f_dengji)
                                {
                                    case Dengji.江湖新秀:
                                        shops = M_Shop.FindEntities(e => e.f_type.Equals(ItemType.防具) && e.f_rare.Equals(ItemRare.一阶));
                                        break;
                                    case Dengji.江湖少侠:
                                        shops = M_Shop.FindEntities(e => e.f_type.Equals(ItemType.防具) && (e.f_rare.Equals(ItemRare.一阶) || e.f_rare.Equals(ItemRare.二阶)));
                                        break;
                                    case Dengji.江湖大侠:
                                        shops = M_Shop.FindEntities(e => e.f_type.Equals(ItemType.防具) && (e.f_rare.Equals(ItemRare.二阶) || e.f_rare.Equals(ItemRare.三阶)));
                                        break;
                                    case Dengji.一代宗师:
                                        shops = M_Shop.FindEntities(e => e.f_type.Equals(ItemType.防具) && (e.f_rare.Equals(ItemRare.三阶) || e.f_rare.Equals(ItemRare.四阶)));
                                        break;
                                    case Dengji.绝世高人:
                                        shops = M_Shop.FindEntities(e => e.f_type.Equals(ItemType.防具) && (e.f_rare.Equals(ItemRare.五阶) || e.f_rare.Equals(ItemRare.五阶)));
                                        break;
                                }
                                List<int> random = new List<int>();

                                for (int i = 0; i < shops.Count; i++)
                                {
                                    if (UnityEngine.Random.Range(0f, 1f) < shops[i].f_chuxianjilv)
                                    {
                                        random.Add(i);
                                    }
                                }
                                if (random.Count == 0)
                                {
                                    random.Add(UnityEngine.Random.Range(0, shops.Count));
                                }
                                M_Shop shop = shops[random[UnityEngine.Random.Range(0, random.Count)]];

                                rare = shop.f_rare;
                            }
                            else
                            {
                                rare = now.f_rare;
                            }
                            M_PeiFang peiFang = M_PeiFang.FindEntity(e => e.f_chanwurare.Equals(rare) && e.f_chanwutype.Equals(ItemType.防具) && e.f_isbasic);
                            if (peiFang != null)
                            {
                                M_XingNang item = this.newItem(peiFang);
                                item.f_juesename = entity.f_name;
                                entity.f_fangjuid = item.f_zhuangbeiid;
                                item.f_isnew = true;

                                entity.ChangeZhuangBei(now, item);
                            }
                        }

                        changed = true;
                    }

                    // A 20% yearly chance (Range 0–99 below 20) that the NPC shops from the
                    // current shop stock.
                    if (UnityEngine.Random.Range(0, 100) < 20)
                    {
                        //穿戴的武器防具低于等级匹配值 则更换一件
                        M_XingNang wq = M_XingNang.FindEntity(e => e.f_zhuangbeiid.Equals(entity.f_wuqingid));
                        M_XingNang fj = M_XingNang.FindEntity(e => e.f_zhuangbeiid.Equals(entity.f_fangjuid));

                        List<M_XingNang> list = new List<M_XingNang>();

                        bool noChange = true;
                        // If the worn weapon is below the tier's target rarity, the NPC looks at
                        // shop items of exactly that rarity and weapon type. They are sorted with
                        // a random comparer, and the first affordable one is bought at 10% of its
                        // cost rounded up, so a cost of 95 needs 10 gold. The item's owner changes
                        // to this NPC, and ChangeZhuangBei swaps it in.
                        if (wq.f_rare.CompareTo(entity.f_dengji.GetZhuangBeiRare()) < 0)
                        {
                            list = M_XingNang.FindEntities(e => shopnames.Contains(e.f_juesename) && e.f_type.Equals(entity.f_bingqitype.GetItemType()) &&
                                e.f_rare.Equals(entity.f_dengji.GetZhuangBeiRare()));
                            if (list.Count > 0)
                            {
                                list.Sort((x, y) => UnityEngine.Random.Range(0, 100) - UnityEngine.Random.Range(0, 100));
                                foreach (M_XingNang shangpin in list)
                                {
                                    M_GItem item = M_GItem.FindEntity(e => e.f_name.Equals(shangpin.f_daojuname));
                                    if (entity.f_gold >= Mathf.CeilToInt(item.f_ccost * 0.1f))
                                    {
                                        shangpin.f_juesename = entity.f_name;
                                        entity.f_wuqingid = shangpin.f_zhuangbeiid;
                                        entity.f_gold -= Mathf.CeilToInt(item.f_ccost * 0.1f);
                                        shangpin.f_isnew = true;
                                        changed = true;
                                        entity.ChangeZhuangBei(wq, shangpin);
                                        break;
                                    }
                                }
                            }
                            // noChange turns false whenever an upgrade was wanted, bought or not.
                            // Hobby buying below therefore happens only when both weapon and armor
                            // already meet the target.
                            noChange = false;
                        }
                        // The same upgrade attempt for armor, using 防具 stock of the target rarity.
                        if (fj.f_rare.CompareTo(entity.f_dengji.GetZhuangBeiRare()) < 0)
                        {
                            list = M_XingNang.FindEntities(e => shopnames.Contains(e.f_juesename) && e.f_type.Equals(ItemType.防具) &&
                                e.f_rare.Equals(entity.f_dengji.GetZhuangBeiRare()));
                            if (list.Count > 0)
                            {
                                list.Sort((x, y) => UnityEngine.Random.Range(0, 100) - UnityEngine.Random.Range(0, 100));
                                foreach (M_XingNang shangpin in list)
                                {
                                    M_GItem item = M_GItem.FindEntity(e => e.f_name.Equals(shangpin.f_daojuname));
                                    if (entity.f_gold >= Mathf.CeilToInt(item.f_ccost * 0.1f))
                                    {
                                        shangpin.f_juesename = entity.f_name;
                                        entity.f_fangjuid = shangpin.f_zhuangbeiid;
                                        entity.f_gold -= Mathf.CeilToInt(item.f_ccost * 0.1f);
                                        shangpin.f_isnew = true;
                                        changed = true;
                                        entity.ChangeZhuangBei(fj, shangpin);
                                        break;
                                    }
                                }
                            }
                            noChange = false;
                        }
                        if (noChange)
                        {
                            // Liked categories come from the six f_l_* flags. At most two
                            // affordable items of the target rarity are bought, at the same 10%
                            // price.
                            List<ItemType> likes = new List<ItemType>();
                            if (entity.f_l_cha)
                            {
                                likes.Add(ItemType.茶类);
                            }
                            if (entity.f_l_jiu)
                            {
                                likes.Add(ItemType.酒类);
                            }
                            if (entity.f_l_qin)
                            {
                                likes.Add(ItemType.琴谱);
                            }
                            if (entity.f_l_qi)
                            {
                                likes.Add(ItemType.棋谱);
                            }
                            if (entity.f_l_shu)
                            {
                                likes.Add(ItemType.书法);
                            }
                            if (entity.f_l_hua)
                            {
                                likes.Add(ItemType.绘画);
                            }
                            list = M_XingNang.FindEntities(e => shopnames.Contains(e.f_juesename) && likes.Contains(e.f_type) && e.f_rare.Equals(entity.f_dengji.GetZhuangBeiRare()));
                            if (list.Count > 0)
                            {
                                list.Sort((x, y) => UnityEngine.Random.Range(0, 100) - UnityEngine.Random.Range(0, 100));
                                int shuliang = 2;
                                foreach (M_XingNang shangpin in list)
                                {
                                    M_GItem item = M_GItem.FindEntity(e => e.f_name.Equals(shangpin.f_daojuname));
                                    if (entity.f_gold >= Mathf.CeilToInt(item.f_ccost * 0.1f))
                                    {
                                        // If the NPC already holds an item with that name, its
                                        // quantity rises by one and the shop item stays in the
                                        // shop. Otherwise the shop item itself is taken, with its
                                        // quantity set to 1.
                                        M_XingNang xingnang = M_XingNang.FindEntity(e => e.f_juesename.Equals(entity.f_name) && e.f_daojuname.Equals(shangpin.f_daojuname));
                                        if (xingnang == null)
                                        {
                                            shangpin.f_juesename = entity.f_name;
                                            shangpin.f_qty = 1;
                                            shangpin.f_isnew = true;
                                        }
                                        else
                                        {
                                            xingnang.f_qty++;
                                        }
                                        entity.f_gold -= Mathf.CeilToInt(item.f_ccost * 0.1f);

                                        shuliang--;
                                        if (shuliang == 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Recomputes the NPC's power after any gear change, including the cases where
                    // changed was set without a replacement.
                    if (changed)
                    {
                        GongLi.Count(entity);
                    }
                }
            }
            #endregion
        });
        #endregion

        // Refills every gathering point to its maximum for the new year.
        M_CaiJi.ForEachEntity(entity =>
        {
            entity.f_caijinum = entity.f_caijimax;
        });

        #region 重新计算商店商品数量
        // Restocks the shops. Every item currently owned by a shop name is deleted, then each shop
        // row is rolled against f_chuxianjilv. Equipment is built through newItem from the recipe
        // whose product is that row's item; other goods become one stack of f_minqty to f_maxqty,
        // inclusive.
        foreach (M_XingNang entity in M_XingNang.FindEntities(entity => shopnames.Contains(entity.f_juesename)))
        {
            entity.Delete();
        }
        M_Shop.ForEachEntity(entity =>
        {
            if (UnityEngine.Random.Range(0f, 1f) < entity.f_chuxianjilv)
            {
                if (entity.f_type.isZhuangBei())
                {
                    M_PeiFang peiFang = M_PeiFang.FindEntity(e => e.f_chanwuname.Equals(entity.f_daojuname));
                    if (peiFang != null)
                    {
                        M_XingNang item = this.newItem(peiFang);
                        item.f_juesename = entity.f_juesename;
                    }
                }
                else
                {
                    M_XingNang item = M_XingNang.NewEntity();
                    item.f_name = ID.create().ToString();
                    item.f_type = entity.f_type;
                    item.f_juesename = entity.f_juesename;
                    item.f_daojuname = entity.f_daojuname;
                    item.f_rare = entity.f_rare;
                    item.f_qty = UnityEngine.Random.Range(entity.f_minqty, entity.f_maxqty + 1);
                }
            }
        });
        #endregion



        // Buttons unlock only in the exact year their age is reached.
        if (zhujue.f_old == 14)
        {
            button_xingnang.interactable = true;
        }
        if (zhujue.f_old == 15)
        {
            button_menpai.interactable = true;
        }
        #region 撞线完成线系任务
        if (zhujue.f_old == 20)
        {
            button_jianghu.interactable = true;
            // At 20, the _u20 suffix that SelectMenPai added to sect members' areas is removed
            // again.
            foreach (M_Npc npc in M_Npc.FindEntities(entity => entity.f_menpai.Equals(zhujue.f_menpai) && !entity.f_isguanshiren))
            {
                if (!string.IsNullOrEmpty(npc.f_area))
                {
                    npc.f_area = npc.f_area.Replace("_u20", "");
                }
            }
            #region 解锁大地图
            // Unlocks areas whose unlock rule is the age of 20.
            foreach (M_Area entity in M_Area.FindEntities(entity => entity.f_unlocktype.Equals(UnlockDiQuType.年龄) && entity.f_unlockvalue.Equals(20)))
            {
                entity.f_islock = false;
            }
            #endregion

            #region 创建库房执事
            // The NPC named 库房执事 joins the player's sect with a sect-specific area and portrait,
            // and becomes that area's default NPC.
            M_Npc zhishi = M_Npc.FindEntity(entity => entity.f_name.Equals("库房执事"));
            zhishi.f_menpai = zhujue.f_menpai;
            switch (zhujue.f_menpai)
            {
                case MenPai.少林寺:
                    zhishi.f_area = "sss_zl";
                    zhishi.f_touxiang = "少林寺长老";
                    break;
                case MenPai.武当派:
                    zhishi.f_area = "wds_yxg";
                    zhishi.f_touxiang = "武当派长老";
                    break;
                case MenPai.丐帮:
                    zhishi.f_area = "gbzd_yst";
                    zhishi.f_touxiang = "丐帮长老";
                    break;
                case MenPai.古墓派:
                    zhishi.f_area = "hsrm_hbs";
                    zhishi.f_touxiang = "古墓派长老";
                    break;
                case MenPai.逍遥派:
                    zhishi.f_area = "pmf_ytb";
                    zhishi.f_touxiang = "逍遥派长老";
                    break;
                case MenPai.日月神教:
                    zhishi.f_area = "hmy_bht";
                    zhishi.f_touxiang = "日月神教长老";
                    break;
                case MenPai.五毒教:
                    zhishi.f_area = "mj_zrd";
                    zhishi.f_touxiang = "五毒教长老";
                    break;
            }
            M_Area.FindEntity(entity => entity.f_name.Equals(zhishi.f_area)).f_defaultnpc = zhishi.f_name;

            // At the same time, storehouse stock reserved for the current rank is released.
            AddShangPinToKuFang();
            #endregion

        }
        #endregion

        // At most one follow-up runs: game over at the maximum age, a save at 14 with no dialogue,
        // the KaiJuWenDa quiz for ages 11–13 with the age passed in, and the NextYearDialogue
        // chain from 15 on.
        if (zhujue.f_old == zhujue.f_maxold)
        {
            GameDialogue.GameOver();
        }
        else if (zhujue.f_old == 14)
        {
            DB.Save();
        }
        else if (zhujue.f_old >= 11 && zhujue.f_old <= 13)//开局问答
        {
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("郭教头"));
            QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
            dialogueInfo.conversation = "KaiJuWenDa";
            dialogueInfo.variables["zhujueold"] = zhujue.f_old;
            GameDialogue.StartConversation(npc, dialogueInfo);
            StartQuestion.Start();
        }
        else if (zhujue.f_old > 14)
        {
            NextYearDialogue(0);
        }

        // Teammates that levelled up this year are listed as good results.
        if (shengjiList.Count > 0)
        {
            GameResult.Begin();
            foreach (string str in shengjiList)
            {
                GameResult.Append(str + "因积累了丰富的江湖阅历，功力大增", ResultType.GOOD);
            }
        }
        // The top bar, portrait, animation and panel are refreshed last, after all the data
        // changes above.
        Top.UpdateTop();
        Top.UpdateTouXiang();
        GameMiddle.HideNextYearAnimation();
        updateInfo();
    }

    /// <summary>
    /// Releases rank-reserved storehouse stock into the general stock by renaming item owners.
    /// Items held by 库房执事_shop_&lt;sect&gt;_&lt;rank number&gt; or 库房执事_shop_all_&lt;rank
    /// number&gt; lose that suffix, so 库房执事_shop_武当派_3 becomes 库房执事_shop. Each call moves only the
    /// current rank's stock.
    /// </summary>
    private static void AddShangPinToKuFang()
    {
        #region 门派加入后 低于加入时身份的物品 加入身份到之前库房执事商店中
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        foreach (M_XingNang entity in M_XingNang.FindEntities(entity => entity.f_juesename.Equals("库房执事_shop_" + zhuJue.f_menpai + "_" + (int)zhuJue.f_diwei) || entity.f_juesename.Equals("库房执事_shop_all_" + (int)zhuJue.f_diwei)))
        {
            entity.f_juesename = entity.f_juesename.Replace("_" + zhuJue.f_menpai + "_" + (int)zhuJue.f_diwei, "");
            entity.f_juesename = entity.f_juesename.Replace("_all_" + (int)zhuJue.f_diwei, "");
        }
        #endregion
    }

    /// <summary>
    /// Runs the year-opening checks in priority order, starting at step: 0 checks events, 1
    /// promotion, 2 MianBi and 3 the sect menu. The first check that starts a conversation stops
    /// the rest, and when none triggers, the sect menu opens. Passing 2 skips both events and
    /// promotion.
    /// </summary>
    public static void NextYearDialogue(int step)
    {
        bool isBreak = false;
        if (!isBreak && step == 0)//优先事件大于升级大于面壁
        {
            isBreak = CheckEvent();
        }
        if (!isBreak && step <= 1)
        {
            isBreak = CheckShengJi();
        }
        if (!isBreak && step <= 2)
        {
            isBreak = CheckMianBi();
        }
        if (!isBreak && step <= 3)
        {
            SelectMenPaiRenWu();
        }
    }

    /// <summary>
    /// Promotes the player once contribution reaches the rank cap. From 护法 the next step is the
    /// leader trial, which is skipped with a false result while any 掌门任务 record exists. Otherwise
    /// the rank enum is incremented and MenPaiShengJi announces it; contribution is not reset here.
    /// </summary>
    private static bool CheckShengJi()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        if (zhuJue.f_gongxian >= zhuJue.f_diwei.getMaxGongXian())//检测升级
        {
            DiWei diwei = zhuJue.f_diwei;
            switch (diwei)
            {
                case DiWei.护法:
                    if (M_RenWu.FindEntities(entity => entity.f_missiontype.Equals(MissionType.掌门任务)).Count > 0)
                    {
                        return false;
                    }
                    ZhangMenShiLian();
                    break;
                default:
                    zhuJue.f_diwei = (DiWei)((int)zhuJue.f_diwei + 1);
                    MenPaiShengJi();
                    break;
            }


            return true;
        }
        return false;
    }

    /// <summary>
    /// Main-line deadlines take priority; a random event is tried only when none fire.
    /// </summary>
    private static bool CheckEvent()
    {
        bool isBreak = CheckZhuXian();
        if (!isBreak)
        {
            isBreak = GameEvent.RandomEvent();
        }
        return isBreak;
    }

    /// <summary>
    /// Below 掌门 this offers the yearly sect task menu. A 掌门 instead gets the policy menu, after the
    /// sect bonus and salary rate are recomputed.
    /// </summary>
    private static void SelectMenPaiRenWu()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        DiWei diWei = zhujue.f_diwei;
        if (diWei.CompareTo(DiWei.掌门) < 0)
        {
            QuestDialogueInfo info = new QuestDialogueInfo();
            info.conversation = "MenPaiRenWu";
            info.variables["zhujue_diwei"] = (int)zhujue.f_diwei;
            info.variables["mission_step"] = 0;
            info.variables["old"] = zhujue.f_old;
            // Ranks above 记名弟子 get a random subset of task indexes. 记名弟子 is sent index 1 only.
            if (diWei.CompareTo(DiWei.记名弟子) > 0)
            {
                List<int> random = new List<int>() { 1 };
                diWei = zhujue.f_diwei;
                switch (diWei)
                {
                    case DiWei.入门弟子:
                        random = new List<int>() { 1, 2, 3 };
                        break;
                    case DiWei.入室弟子:
                        random = new List<int>() { 1, 2, 3, 4, 5 };
                        break;
                    case DiWei.嫡传弟子:
                        random = new List<int>() { 2, 3, 4, 5, 6 };
                        break;
                    case DiWei.长老:
                        random = new List<int>() { 0, 2, 4, 5, 6, 7 };
                        break;
                    case DiWei.护法:
                        random = new List<int>() { 0, 2, 4, 6, 7, 8 };
                        break;
                }
                if (zhujue.f_menpai != MenPai.少林寺 && zhujue.f_menpai != MenPai.武当派 && zhujue.f_menpai != MenPai.丐帮 && zhujue.f_menpai != MenPai.古墓派)
                    random.RemoveAll(index => index == 6 || index == 8);//本派专属任务只有这四派有
                // Keeps between 2 and min(4, count) indexes at random, in their original order.
                // For the three of 入门弟子, Range(2,4) keeps 2 or 3.
                int shuliang = UnityEngine.Random.Range(2, Mathf.Min(5, random.Count + 1));
                int num = random.Count - shuliang;
                for (int i = 0; i < num; i++)
                {
                    random.RemoveAt(UnityEngine.Random.Range(0, random.Count));
                }
                string quanzhang = QM_ShengChan.getRenWu();
                string lvli = QM_CaiJi.getRenWu();
                const string jiaoliu = "自由行动";
                // Positions in each list are the task indexes: 0 is free action, 2 the gathering
                // task and 4 the production task. Indexes 1, 3 and 5–8 are fixed tasks with the
                // contribution shown, and only entries 3, 6 and 8 vary by sect.
                List<string> renwus = new List<string>();
                switch (zhujue.f_menpai)
                {
                    case MenPai.少林寺:
                    default://其余门派只用到共同任务
                        renwus = new List<string>() {
                            jiaoliu,
                            "打杂<size=30>  [em7]20贡献[/em7]</size>",
                            lvli,
                            "消灭山贼<size=30>  [em7]50贡献[/em7]</size>",
                            quanzhang,
                            "踢馆挑战<size=30>  [em7]80贡献[/em7]</size>",
                            "指导委托<size=30>  [em7]120贡献[/em7]</size>",
                            "清理门户<size=30>  [em7]180贡献[/em7]</size>",
                            "寻回经书<size=30>  [em7]300贡献[/em7]</size>"
                        };
                        break;
                    case MenPai.武当派:
                        renwus = new List<string>() {
                            jiaoliu,
                            "打杂<size=30>  [em7]20贡献[/em7]</size>",
                            lvli,
                            "消灭山贼<size=30>  [em7]50贡献[/em7]</size>",
                            quanzhang,
                            "踢馆挑战<size=30>  [em7]80贡献[/em7]</size>",
                            "准备寿礼<size=30>  [em7]120贡献[/em7]</size>",
                            "清理门户<size=30>  [em7]180贡献[/em7]</size>",
                            "对抗魔教<size=30>  [em7]300贡献[/em7]</size>"
                        };
                        break;
                    case MenPai.丐帮:
                        renwus = new List<string>() {
                            jiaoliu,
                            "打杂<size=30>  [em7]20贡献[/em7]</size>",
                            lvli,
                            "消灭地痞<size=30>  [em7]50贡献[/em7]</size>",
                            quanzhang,
                            "踢馆挑战<size=30>  [em7]80贡献[/em7]</size>",
                            "惩治恶霸<size=30>  [em7]120贡献[/em7]</size>",
                            "清理门户<size=30>  [em7]180贡献[/em7]</size>",
                            "劫富济贫<size=30>  [em7]300贡献[/em7]</size>"
                        };
                        break;
                    case MenPai.古墓派:
                        renwus = new List<string>() {
                            jiaoliu,
                            "打杂<size=30>  [em7]20贡献[/em7]</size>",
                            lvli,
                            "消灭盗墓贼<size=30>  [em7]50贡献[/em7]</size>",
                            quanzhang,
                            "踢馆挑战<size=30>  [em7]80贡献[/em7]</size>",
                            "同修共进<size=30>  [em7]120贡献[/em7]</size>",
                            "清理门户<size=30>  [em7]180贡献[/em7]</size>",
                            "诛杀淫贼<size=30>  [em7]300贡献[/em7]</size>"
                        };
                        break;
                }

                // All four slots are always written; unused ones get an empty label and index 1.
                for (int i = 0; i < 4; i++)
                {
                    if (random.Count > i)
                    {
                        info.variables["menpai_renwu" + i] = renwus[random[i]];
                        info.variables["menpai_renwu_index" + i] = random[i];
                    }
                    else
                    {
                        info.variables["menpai_renwu" + i] = "";
                        info.variables["menpai_renwu_index" + i] = 1;
                    }
                }
            }
            else
            {
                info.variables["menpai_renwu_index0"] = 1;
            }
            GameDialogue.StartConversation(M_Npc.FindEntity(entity => entity.f_isguanshiren && entity.f_menpai.Equals(zhujue.f_menpai)), info);
        }
        else
        {
            QuestDialogueInfo info = new QuestDialogueInfo();
            info.conversation = "ZhangMenFangZhen";
            M_MenPaiInfo menPaiInfo = M_MenPaiInfo.GetEntity(0);
            string fengzhendetail = "";
            // The bonus init = round(0.8 × f(战斗力)) + round(0.2 × f(凝聚力)), where f gives 0.1 per
            // point up to 1000 and 0.01 per point beyond. With 战斗力 1200 and 凝聚力 500, f gives 102
            // and 50, so init = round(81.6) + round(10) = 92.
            int init = Mathf.RoundToInt((Mathf.Min(menPaiInfo.f_zhandouli, 1000) * 0.1f +
            Mathf.Max(0, menPaiInfo.f_zhandouli - 1000) * 0.01f) * 0.8f) +
            Mathf.RoundToInt((Mathf.Min(menPaiInfo.f_ningjuli, 1000) * 0.1f +
            Mathf.Max(0, menPaiInfo.f_ningjuli - 1000) * 0.01f) * 0.2f);
            // The salary rate is the same 0.8/0.2 mix with 生产力 in place of 战斗力, divided by 100.
            // 生产力 800 and 凝聚力 500 give (64 + 10)/100 = 0.74.
            float yongjin = ((Mathf.Min(menPaiInfo.f_shengchanli, 1000) * 0.1f +
            Mathf.Max(0, menPaiInfo.f_shengchanli - 1000) * 0.01f) * 0.8f +
            (Mathf.Min(menPaiInfo.f_ningjuli, 1000) * 0.1f +
            Mathf.Max(0, menPaiInfo.f_ningjuli - 1000) * 0.01f) * 0.2f) / 100f;
            // Both swing markers reset to 正常 every year before any roll.
            menPaiInfo.f_zengyitufa = MenPaiTuFa.正常;
            menPaiInfo.f_fenglutufa = MenPaiTuFa.正常;
            // Swing events are rolled only when a policy already exists. A table gets one entry
            // per percent of imbalance, bili = round(0.6(a-b)/(2a+b) × 200). 战斗力 1200 over 凝聚力 500
            // adds 29 entries of 1, which halves the bonus. Pairs that are equal add nothing.
            if (!menPaiInfo.f_fangzhen.Equals(FangZhen.无))//不是第一次
            {
                List<int> tufa = new List<int>();
                int bili = 0;
                if (menPaiInfo.f_zhandouli > menPaiInfo.f_ningjuli)
                {
                    bili = Mathf.RoundToInt((0.6f * (menPaiInfo.f_zhandouli - menPaiInfo.f_ningjuli) / (2 * menPaiInfo.f_zhandouli + menPaiInfo.f_ningjuli)) * 2 * 100);
                    for (int i = 0; i < bili; i++)
                    {
                        tufa.Add(1);
                    }
                }
                else if (menPaiInfo.f_zhandouli < menPaiInfo.f_ningjuli)
                {
                    bili = Mathf.RoundToInt((0.6f * (menPaiInfo.f_ningjuli - menPaiInfo.f_zhandouli) / (2 * menPaiInfo.f_ningjuli + menPaiInfo.f_zhandouli)) * 2 * 100);
                    for (int i = 0; i < bili; i++)
                    {
                        tufa.Add(2);
                    }
                }
                if (menPaiInfo.f_shengchanli > menPaiInfo.f_ningjuli)
                {
                    bili = Mathf.RoundToInt((0.6f * (menPaiInfo.f_shengchanli - menPaiInfo.f_ningjuli) / (2 * menPaiInfo.f_shengchanli + menPaiInfo.f_ningjuli)) * 2 * 100);
                    for (int i = 0; i < bili; i++)
                    {
                        tufa.Add(3);
                    }
                }
                else if (menPaiInfo.f_shengchanli < menPaiInfo.f_ningjuli)
                {
                    bili = Mathf.RoundToInt((0.6f * (menPaiInfo.f_ningjuli - menPaiInfo.f_shengchanli) / (2 * menPaiInfo.f_ningjuli + menPaiInfo.f_shengchanli)) * 2 * 100);
                    for (int i = 0; i < bili; i++)
                    {
                        tufa.Add(4);
                    }
                }
                // The table is padded with 0 (no event) up to 100 entries. When the imbalance
                // entries already reach 100, no zeros are added and an event is certain.
                for (int i = tufa.Count; i < 100; i++)
                {
                    tufa.Add(0);
                }
                switch (tufa[UnityEngine.Random.Range(0, tufa.Count)])
                {
                    case 1:
                        init = Mathf.RoundToInt(init * 0.5f);
                        menPaiInfo.f_zengyitufa = MenPaiTuFa.下降;
                        fengzhendetail = "启禀掌门，由于今年门派不断被打压，风光不再，门派上下均垂头丧气，[em6]门派增益[/em6]大幅[em6]下降[/em6]。";
                        break;
                    case 2:
                        init = Mathf.RoundToInt(init * 1.5f);
                        menPaiInfo.f_zengyitufa = MenPaiTuFa.上升;
                        fengzhendetail = "启禀掌门，由于今年尚武之风盛行，大家热衷于相互切磋，乐此不疲，[em6]门派增益[/em6]大幅[em6]提升[/em6]。";
                        break;
                    case 3:
                        yongjin = yongjin * 0.5f;
                        menPaiInfo.f_fenglutufa = MenPaiTuFa.下降;
                        fengzhendetail = "启禀掌门，由于今年门派整顿收效极微，甚至引起了大家的厌恶，[em6]俸禄加成[/em6]大幅[em6]下降[/em6]。";
                        break;
                    case 4:
                        yongjin = yongjin * 1.5f;
                        menPaiInfo.f_fenglutufa = MenPaiTuFa.上升;
                        fengzhendetail = "启禀掌门，由于今年门派副业经营得当，财源滚滚，大家均获利不菲，[em6]俸禄加成[/em6]大幅[em6]提升[/em6]。";
                        break;
                }
            }
            info.variables["tufashijian"] = fengzhendetail;


            // Applied as a change: each affected bonus field gains init minus last year's
            // f_zengyi, so the bonus replaces last year's instead of stacking. Last year 80 and
            // now 92 give +12. Only 普通 and 龙套 members of the sect and the player receive it, on
            // the sect's two attributes.
            menPaiInfo.f_fenglu = yongjin;
            List<M_Npc> npcs = M_Npc.FindEntities(entity => entity.f_menpai.Equals(zhujue.f_menpai) &&
                    (entity.f_type.Equals(JueSeType.普通) || entity.f_type.Equals(JueSeType.龙套)));
            foreach (M_Npc entity in npcs)
            {
                switch (zhujue.f_menpai)
                {
                    case MenPai.少林寺:
                        entity.f_lvli_plus = entity.f_lvli_plus + init - menPaiInfo.f_zengyi;
                        entity.f_gengu_plus = entity.f_gengu_plus + init - menPaiInfo.f_zengyi;
                        break;
                    case MenPai.武当派:
                        entity.f_gengu_plus = entity.f_gengu_plus + init - menPaiInfo.f_zengyi;
                        entity.f_tipo_plus = entity.f_tipo_plus + init - menPaiInfo.f_zengyi;
                        break;
                    case MenPai.丐帮:
                        entity.f_lvli_plus = entity.f_lvli_plus + init - menPaiInfo.f_zengyi;
                        entity.f_tipo_plus = entity.f_tipo_plus + init - menPaiInfo.f_zengyi;
                        break;
                    case MenPai.古墓派:
                        entity.f_tipo_plus = entity.f_tipo_plus + init - menPaiInfo.f_zengyi;
                        entity.f_shenfa_plus = entity.f_shenfa_plus + init - menPaiInfo.f_zengyi;
                        break;
                    case MenPai.逍遥派:
                        entity.f_gengu_plus = entity.f_gengu_plus + init - menPaiInfo.f_zengyi;
                        entity.f_shenfa_plus = entity.f_shenfa_plus + init - menPaiInfo.f_zengyi;
                        break;
                    case MenPai.日月神教:
                        entity.f_lvli_plus = entity.f_lvli_plus + init - menPaiInfo.f_zengyi;
                        entity.f_shenfa_plus = entity.f_shenfa_plus + init - menPaiInfo.f_zengyi;
                        break;
                    case MenPai.五毒教:
                        entity.f_tipo_plus = entity.f_tipo_plus + init - menPaiInfo.f_zengyi;
                        entity.f_gengu_plus = entity.f_gengu_plus + init - menPaiInfo.f_zengyi;
                        break;
                }
            }
            switch (zhujue.f_menpai)
            {
                case MenPai.少林寺:
                    zhujue.f_lvli_plus = zhujue.f_lvli_plus + init - menPaiInfo.f_zengyi;
                    zhujue.f_genfu_plus = zhujue.f_genfu_plus + init - menPaiInfo.f_zengyi;
                    break;
                case MenPai.武当派:
                    zhujue.f_genfu_plus = zhujue.f_genfu_plus + init - menPaiInfo.f_zengyi;
                    zhujue.f_tipo_plus = zhujue.f_tipo_plus + init - menPaiInfo.f_zengyi;
                    break;
                case MenPai.丐帮:
                    zhujue.f_lvli_plus = zhujue.f_lvli_plus + init - menPaiInfo.f_zengyi;
                    zhujue.f_tipo_plus = zhujue.f_tipo_plus + init - menPaiInfo.f_zengyi;
                    break;
                case MenPai.古墓派:
                    zhujue.f_tipo_plus = zhujue.f_tipo_plus + init - menPaiInfo.f_zengyi;
                    zhujue.f_shenfa_plus = zhujue.f_shenfa_plus + init - menPaiInfo.f_zengyi;
                    break;
                case MenPai.逍遥派:
                    zhujue.f_genfu_plus = zhujue.f_genfu_plus + init - menPaiInfo.f_zengyi;
                    zhujue.f_shenfa_plus = zhujue.f_shenfa_plus + init - menPaiInfo.f_zengyi;
                    break;
                case MenPai.日月神教:
                    zhujue.f_lvli_plus = zhujue.f_lvli_plus + init - menPaiInfo.f_zengyi;
                    zhujue.f_shenfa_plus = zhujue.f_shenfa_plus + init - menPaiInfo.f_zengyi;
                    break;
                case MenPai.五毒教:
                    zhujue.f_tipo_plus = zhujue.f_tipo_plus + init - menPaiInfo.f_zengyi;
                    zhujue.f_genfu_plus = zhujue.f_genfu_plus + init - menPaiInfo.f_zengyi;
                    break;
            }

            // Stored so that next year's change can take this amount back out.
            menPaiInfo.f_zengyi = init;

            info.variables["menpaiinfo"] = GetMenPaiInfo();

            // Below level 5 with all three attributes at the cap, the only option is 扩大规模. At
            // level 5 or above, all six options are offered. Otherwise the options are those whose
            // attributes still have room, some of them needing a higher level. A random subset of
            // at most three is then kept in order.
            List<FangZhen> random = new List<FangZhen>();
            if (menPaiInfo.f_lv < 5 && menPaiInfo.f_shengchanli >= menPaiInfo.f_lv.GetMenPaiMaxAttr() &&
                menPaiInfo.f_zhandouli >= menPaiInfo.f_lv.GetMenPaiMaxAttr() &&
                menPaiInfo.f_ningjuli >= menPaiInfo.f_lv.GetMenPaiMaxAttr())
            {
                random.Add(FangZhen.扩大规模);
            }
            else if (menPaiInfo.f_lv >= 5)
            {
                random = new List<FangZhen>() { FangZhen.战2凝1, FangZhen.生2凝1, FangZhen.凝2战1生1, FangZhen.战3凝1, FangZhen.生3凝1, FangZhen.战2生2凝2 };
            }
            else
            {
                if (menPaiInfo.f_zhandouli < menPaiInfo.f_lv.GetMenPaiMaxAttr() || menPaiInfo.f_ningjuli < menPaiInfo.f_lv.GetMenPaiMaxAttr())
                {
                    random.Add(FangZhen.战2凝1);
                }
                if (menPaiInfo.f_shengchanli < menPaiInfo.f_lv.GetMenPaiMaxAttr() || menPaiInfo.f_ningjuli < menPaiInfo.f_lv.GetMenPaiMaxAttr())
                {
                    random.Add(FangZhen.生2凝1);
                }
                if (menPaiInfo.f_shengchanli < menPaiInfo.f_lv.GetMenPaiMaxAttr() || menPaiInfo.f_ningjuli < menPaiInfo.f_lv.GetMenPaiMaxAttr() || menPaiInfo.f_shengchanli < menPaiInfo.f_lv.GetMenPaiMaxAttr())
                {
                    if (menPaiInfo.f_lv >= 2)
                    {
                        random.Add(FangZhen.凝2战1生1);
                    }
                }
                if (menPaiInfo.f_shengchanli < menPaiInfo.f_lv.GetMenPaiMaxAttr() || menPaiInfo.f_ningjuli < menPaiInfo.f_lv.GetMenPaiMaxAttr())
                {
                    if (menPaiInfo.f_lv >= 3)
                    {
                        random.Add(FangZhen.战3凝1);
                    }
                }
                if (menPaiInfo.f_shengchanli < menPaiInfo.f_lv.GetMenPaiMaxAttr() || menPaiInfo.f_ningjuli < menPaiInfo.f_lv.GetMenPaiMaxAttr())
                {
                    if (menPaiInfo.f_lv >= 4)
                    {
                        random.Add(FangZhen.生3凝1);
                    }
                }
            }
            int shuliang = Mathf.Min(3, random.Count);
            int num = random.Count - shuliang;
            for (int i = 0; i < num; i++)
            {
                random.RemoveAt(UnityEngine.Random.Range(0, random.Count));
            }
            string fangzhendetail = "";
            // All three slots are always written, and empty ones get index 0. Detail lines are
            // numbered in Chinese numerals through ToChnNum.
            for (int i = 0; i < 3; i++)
            {
                if (random.Count > i)
                {
                    info.variables["fangzhen" + i] = random[i].GetShowName(zhujue.f_menpai);
                    info.variables["fangzhen_index" + i] = (int)random[i];
                    if (fangzhendetail.Length > 0)
                        fangzhendetail += "\n";
                    fangzhendetail = fangzhendetail + (i + 1).ToChnNum() + "·" + random[i].GetShowName(zhujue.f_menpai) + "：<size=40>" + random[i].GetDesc() + "</size>";
                }
                else
                {
                    info.variables["fangzhen" + i] = "";
                    info.variables["fangzhen_index" + i] = 0;
                }
            }
            info.variables["fangzhendetail"] = fangzhendetail;

            GameDialogue.StartConversation(M_Npc.FindEntity(entity => entity.f_isguanshiren && entity.f_menpai.Equals(zhujue.f_menpai)), info);
        }
    }

    /// <summary>
    /// Records the chosen policy, reports it as a normal result, and returns dialogue info carrying
    /// its display name. showMenPaiChengGuo applies the policy at the next year end.
    /// </summary>
    public static QuestDialogueInfo SelectFangZhen(FangZhen fangZhen)
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        M_MenPaiInfo menPaiInfo = M_MenPaiInfo.GetEntity(0);
        menPaiInfo.f_fangzhen = fangZhen;
        GameResult.Begin();
        GameResult.Append(zhuJue.f_menpai.ToShowString() + "今年的方针定为「" + fangZhen.GetShowName(zhuJue.f_menpai) + "」", ResultType.NORMAL);

        QuestDialogueInfo info = new QuestDialogueInfo();
        info.variables["fangzhen"] = fangZhen.GetShowName(zhuJue.f_menpai);
        return info;
    }

    /// <summary>
    /// Builds the multi-line sect summary, showing attribute caps only below level 5. Color tags
    /// mark a rise or fall caused by this year's swing event.
    /// </summary>
    public static string GetMenPaiInfo()
    {
        M_MenPaiInfo menPaiInfo = M_MenPaiInfo.GetEntity(0);
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        string yijia = "";
        yijia = yijia + "门派规模：" + menPaiInfo.f_lv + "级";
        yijia = yijia + "\n战斗力：" + menPaiInfo.f_zhandouli + (menPaiInfo.f_lv >= 5 ? "" : ("/" + menPaiInfo.f_lv.GetMenPaiMaxAttr()));
        yijia = yijia + "\n生产力：" + menPaiInfo.f_shengchanli + (menPaiInfo.f_lv >= 5 ? "" : ("/" + menPaiInfo.f_lv.GetMenPaiMaxAttr()));
        yijia = yijia + "\n凝聚力：" + menPaiInfo.f_ningjuli + (menPaiInfo.f_lv >= 5 ? "" : ("/" + menPaiInfo.f_lv.GetMenPaiMaxAttr()));
        string color = "";
        string colorend = "";
        if (menPaiInfo.f_zengyitufa.Equals(MenPaiTuFa.上升))
        {
            color = "[em2]";
            colorend = "[/em2]";
        }
        else if (menPaiInfo.f_zengyitufa.Equals(MenPaiTuFa.下降))
        {
            color = "[em6]";
            colorend = "[/em6]";
        }

        switch (zhuJue.f_menpai)
        {
            case MenPai.少林寺:
                yijia = yijia + "\n门派增益：" + color + "膂力+" + menPaiInfo.f_zengyi + "，根骨+" + menPaiInfo.f_zengyi + colorend;
                break;
            case MenPai.武当派:
                yijia = yijia + "\n门派增益：" + color + "根骨+" + menPaiInfo.f_zengyi + "，体魄+" + menPaiInfo.f_zengyi + colorend;
                break;
            case MenPai.丐帮:
                yijia = yijia + "\n门派增益：" + color + "膂力+" + menPaiInfo.f_zengyi + "，体魄+" + menPaiInfo.f_zengyi + colorend;
                break;
            case MenPai.古墓派:
                yijia = yijia + "\n门派增益：" + color + "体魄+" + menPaiInfo.f_zengyi + "，身法+" + menPaiInfo.f_zengyi + colorend;
                break;
            case MenPai.逍遥派:
                yijia = yijia + "\n门派增益：" + color + "根骨+" + menPaiInfo.f_zengyi + "，身法+" + menPaiInfo.f_zengyi + colorend;
                break;
            case MenPai.日月神教:
                yijia = yijia + "\n门派增益：" + color + "膂力+" + menPaiInfo.f_zengyi + "，身法+" + menPaiInfo.f_zengyi + colorend;
                break;
            case MenPai.五毒教:
                yijia = yijia + "\n门派增益：" + color + "体魄+" + menPaiInfo.f_zengyi + "，根骨+" + menPaiInfo.f_zengyi + colorend;
                break;
        }

        // The salary color gets its own reset in the else branch, because color still holds the
        // bonus tags from above. A rate of 0.74 is shown as +74.00%.
        if (menPaiInfo.f_fenglutufa.Equals(MenPaiTuFa.上升))
        {
            color = "[em2]";
            colorend = "[/em2]";
        }
        else if (menPaiInfo.f_fenglutufa.Equals(MenPaiTuFa.下降))
        {
            color = "[em6]";
            colorend = "[/em6]";
        }
        else
        {
            color = "";
            colorend = "";
        }

        yijia = yijia + "\n俸禄加成：" + color + "+" + (menPaiInfo.f_fenglu * 100).ToString("0.00") + "%" + colorend;
        return yijia;
    }

    /// <summary>
    /// Only 少林寺 and 武当派 members below 掌门 with negative 侠义 are punished. The penalty is
    /// ceil(-xiayi/20), capped at maximum action points, so 侠义 -45 gives 3. Returns true when the
    /// MianBi dialogue starts.
    /// </summary>
    public static bool CheckMianBi()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        int chufa = 0;
        if (zhuJue.f_menpai.Equals(MenPai.少林寺) || zhuJue.f_menpai.Equals(MenPai.武当派))
        {
            if (zhuJue.f_diwei.CompareTo(DiWei.掌门) < 0 && zhuJue.f_xiayi < 0)
            {
                chufa = Mathf.Min(zhuJue.f_maxxingdongli, Mathf.CeilToInt((0 - zhuJue.f_xiayi) / 20f));
            }
        }
        if (chufa > 0)
        {
            M_ZhuJue _zhu_zhue = M_ZhuJue.GetEntity(0);
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_menpai.Equals(_zhu_zhue.f_menpai) && entity.f_isguanshiren);

            QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
            dialogueInfo.conversation = "MianBi";
            dialogueInfo.variables["chengfa"] = chufa;
            dialogueInfo.variables["menpai"] = _zhu_zhue.f_menpai.ToString();
            GameDialogue.StartConversation(npc, dialogueInfo);

            return true;
        }
        return false;
    }

    /// <summary>
    /// Main-line missions whose f_qixian has reached 0 or below fire now. Only the first one found
    /// is sent, as a message with its target from an NPC found by name.
    /// </summary>
    public static bool CheckZhuXian()
    {
        List<M_RenWu> mRenWus = M_RenWu.FindEntities(entity => entity.f_missiontype.Equals(MissionType.主线任务) && entity.f_qixian <= 0);
        if (mRenWus.Count > 0)
        {
            GameQuest.ReceiveMsg(new QuestMsg(M_Npc.FindEntity(entity => entity.f_name.Equals("郭教头")), mRenWus[0].f_missiontarget));
            return true;
        }
        return false;
    }

    /// <summary>
    /// Creates one equipment item from a recipe, with a fresh equipment id and rolled stats, and
    /// leaves ownership to the caller. The main stat rolls from min to max, inclusive. Stats
    /// flagged f_guding_* always roll and leave the pool; fujiaqty more stats, also rolled
    /// inclusively, are then drawn from what remains without repeats. With lvli fixed and fujiaqty
    /// 2, lvli plus two of gengu, tipo and shenfa get values.
    /// </summary>
    private M_XingNang newItem(M_PeiFang peiFang)
    {
        M_XingNang item = M_XingNang.NewEntity();
        item.f_name = ID.create().ToString();
        item.f_daojuname = peiFang.f_chanwuname;
        item.f_qty = peiFang.f_chanwuqty;
        item.f_type = peiFang.f_chanwutype;
        item.f_rare = peiFang.f_chanwurare;
        item.f_zhuangbeiid = ID.create();
        item.f_zhushuxing = UnityEngine.Random.Range(peiFang.f_zhushuxingmin, peiFang.f_zhushuxingmax + 1);
        List<string> fujiavalues = new List<string>() { "lvli", "gengu", "tipo", "shenfa" };
        if (peiFang.f_guding_lv)
        {
            item.f_lvli = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            fujiavalues.Remove("lvli");
        }

        if (peiFang.f_guding_gengu)
        {
            item.f_gengu = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            fujiavalues.Remove("gengu");
        }

        if (peiFang.f_guding_tipo)
        {
            item.f_tipo = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            fujiavalues.Remove("tipo");
        }

        if (peiFang.f_guding_shenfa)
        {
            item.f_shenfa = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            fujiavalues.Remove("shenfa");
        }
        int fujiaqty = UnityEngine.Random.Range(peiFang.f_fujiaqtymin, peiFang.f_fujiaqtymax + 1);
        if (fujiaqty > 0)
        {
            for (int i = 0; i < fujiaqty; i++)
            {
                int ran = UnityEngine.Random.Range(0, fujiavalues.Count);
                if (fujiavalues[ran].Equals("lvli"))
                {
                    item.f_lvli = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (fujiavalues[ran].Equals("gengu"))
                {
                    item.f_gengu = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (fujiavalues[ran].Equals("tipo"))
                {
                    item.f_tipo = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (fujiavalues[ran].Equals("shenfa"))
                {
                    item.f_shenfa = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }

                fujiavalues.RemoveAt(ran);
            }
        }
        return item;
    }

    /// <summary>
    /// Enables the bag button on the live panel.
    /// </summary>
    public static void showXingNangButton()
    {
        instance.button_xingnang.interactable = true;
    }

    /// <summary>
    /// Pays the yearly salary for the rank. Below 掌门, a positive GetFengLu amount is added as it
    /// is. A 掌门's salary is scaled by 1 + f_fenglu and rounded, so 1000 at 0.74 gives 1740, and it
    /// is paid without a positivity check.
    /// </summary>
    public static void GetFengLu()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        if (zhuJue.f_diwei.CompareTo(DiWei.掌门) < 0)
        {
            int fenglu = zhuJue.f_diwei.GetFengLu();
            if (fenglu > 0)
            {
                zhuJue.f_gold += fenglu;
                GameResult.Begin();
                GameResult.Append("获得了" + fenglu.ToGoldString().NoSpace(), ResultType.GOOD);
                Top.UpdateTop();
            }
        }
        else
        {
            M_MenPaiInfo menPaiInfo = M_MenPaiInfo.GetEntity(0);
            int avg = zhuJue.f_diwei.GetFengLu();
            avg = Mathf.RoundToInt(avg * (1 + menPaiInfo.f_fenglu));
            zhuJue.f_gold += avg;
            GameResult.Begin();
            GameResult.Append("获得了" + avg.ToGoldString().NoSpace(), ResultType.GOOD);
            Top.UpdateTop();
        }
    }

    /// <summary>
    /// Opens the 丹药 ad dialogue; updateInfo decides whether the button can be pressed.
    /// </summary>
    public void AdDanYao()
    {
        Ads.ShowDialogue(AdsType.丹药);
    }
}
