/*
 * Runs the main page of the protagonist's year: it fills a sorted list of active missions, enables
 * or disables the navigation buttons by age and party state, and drives the year-end flow.
 * nextYear decides whether the year can end; it may start a sect-choice dialogue, a promotion
 * through MenPaiShengJi, or the animated toNextYear. nextyearAction then ages the protagonist,
 * levels and re-equips NPCs, restocks shops and opens the follow-up dialogue. Static entry points
 * reach the live page through the single static instance, which Awake sets and OnDestroy clears.
 * Every rule reads entity 0 of M_ZhuJue as the protagonist.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using UnityEngine;
using UnityEngine.UI;

public class JiYaoPage: MonoBehaviour {

    public Transform optionContent;
    public JiYaoOption optionPrefab;
    public Image button_menpai;
    public Button button_duiyou;
    public Button button_jianghu;
    public GameObject nextyearnode;
    public Animation nextyear;
    public Sprite cunzhuang;
    public Sprite menpai;
    
    /// <summary>
    /// Set by Awake and cleared by OnDestroy, so the static wrappers can reach the page that is
    /// showing; those wrappers do nothing while it is null.
    /// </summary>
    private static JiYaoPage instance;

    private void Awake() {
        instance = this;
        this.init();
    }

    private void OnDestroy() {
        instance = null;
    }

    /// <summary>
    /// Returns early when no protagonist row exists yet. Without that check GetEntity(0) would be
    /// read on an empty table.
    /// </summary>
    private void init() {
        if (M_ZhuJue.CountEntities == 0) {
            return;
        }
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // Below age 14 the sect button shows the cunzhuang sprite; SelectMenPai later swaps in the
        // menpai sprite.
        if (zhuJue.f_old < 14) {
            this.button_menpai.sprite = this.cunzhuang;
        }
        // The jianghu button stays disabled until f_old reaches 20; nextyearAction re-enables it
        // in the year the age becomes exactly 20.
        if (zhuJue.f_old < 20) {
            this.button_jianghu.interactable = false;
        }
        if (M_Npc.FindEntities(entity => entity.f_isteammate, null, null).Count == 0) {
            this.button_duiyou.interactable = false;
        }
        this.updateRenWu();
    }

    /// <summary>
    /// Runs from Start rather than Awake so the new-game dialogue begins only after every
    /// Awake-time setup has finished.
    /// </summary>
    private void Start() {
        this.checkNewGame();
    }

    /// <summary>
    /// Other code calls this after missions change; it is a no-op when no page is alive.
    /// </summary>
    public static void UpdateRenWu() {
        if (JiYaoPage.instance != null) {
            JiYaoPage.instance.updateRenWu();
        }
    }

    private void updateRenWu() {
        // Clears the old option rows first so that repeated refreshes never leave duplicate
        // entries.
        this.optionContent.removeAllChildren();
        M_RenWu.ForEachEntity(entity => {
            if (entity.f_valid) {
                Instantiate<JiYaoOption>(this.optionPrefab, this.optionContent).init(entity);
            }
        }, null, (x, y) => (int)x.f_missiontype - (int)y.f_missiontype);
    }

    private void checkNewGame() {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // The opening conversation starts only at age exactly 10 with an empty mission table, so
        // it fires once per new game and not on later loads.
        if (zhuJue.f_old == 10 && M_RenWu.CountEntities == 0) {
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("郭教头"));
            QuestDialogueInfo questDialogueInfo = new QuestDialogueInfo();
            questDialogueInfo.conversation = "ZhuXian1";
            questDialogueInfo.variables["mission_step"] = 0;
            questDialogueInfo.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;
            GameDialogue.StartConversation(npc, questDialogueInfo);
        }
    }

    public void showZhuJue() {
        GamePage.ShowZhuJue();
    }

    public void showJiangHu() {
        GamePage.ShowDaDiTu();
    }

    /// <summary>
    /// Maps the protagonist's sect to its home location; any sect not listed here, including none,
    /// falls back to 牛家村.
    /// </summary>
    public void showMenPai() {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        DiDian diDian = DiDian.牛家村;
        switch (zhuJue.f_menpai) {
            case MenPai.少林寺:
                diDian = DiDian.少室山;
                break;
            case MenPai.武当派:
                diDian = DiDian.武当山;
                break;
            case MenPai.丐帮:
                diDian = DiDian.丐帮总坛;
                break;
            case MenPai.古墓派:
                diDian = DiDian.活死人墓;
                break;
            case MenPai.逍遥派:
                diDian = DiDian.缥缈峰;
                break;
            case MenPai.日月神教:
                diDian = DiDian.黑木岭;
                break;
            case MenPai.五毒教:
                diDian = DiDian.苗疆;
                break;
            default:
                break;
        }
        GamePage.ShowDiQu(diDian);
    }

    public void showDuiYou() {
        GamePage.ShowDuiYou();
    }

    /// <summary>
    /// GameQuest.nextYear reports whether any mission is still incomplete, and the result decides
    /// which of the three endings below runs. It is called first, even on the age-13 branch that
    /// ignores its result.
    /// </summary>
    public void nextYear() {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        bool incomplete = GameQuest.nextYear();
        // At age 13 the year does not advance here. 郭教头 leaves the party and the sect-choice
        // conversation starts instead; SelectMenPai and MenPaiShengJi follow from that dialogue.
        if (zhuJue.f_old == 13) {
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("郭教头"));
            npc.f_isteammate = false;
            QuestDialogueInfo menPaiInfo = new QuestDialogueInfo();
            menPaiInfo.conversation = "XuanZeMenPai";
            GameDialogue.StartConversation(npc, menPaiInfo);
            this.button_duiyou.interactable = false;
            return;
        }
        this.updateRenWu();
        // With all missions done, a protagonist whose f_gongxian has reached the rank's cap is
        // promoted and sees the promotion dialogue instead of the year animation; otherwise the
        // year advances.
        if (!incomplete) {
            if (zhuJue.f_gongxian >= zhuJue.f_diwei.getMaxGongXian()) {
                M_ZhuJue zhuJue3;
                // The two aliases and the copy all point to the same entity, so the net effect is
                // f_diwei becoming the next DiWei value. For example, if 记名弟子 is value 0, the rank
                // becomes value 1.
                M_ZhuJue zhuJue2 = zhuJue3 = zhuJue;
                DiWei diWei = zhuJue3.f_diwei;
                zhuJue2.f_diwei = diWei + 1;
                JiYaoPage.MenPaiShengJi();
                return;
            }
            this.toNextYear();
            return;
        }
        // Incomplete missions block the year. The NoComplete dialogue is spoken by the NPC flagged
        // f_isguanshiren in the protagonist's sect.
        QuestDialogueInfo questDialogueInfo = new QuestDialogueInfo();
        questDialogueInfo.conversation = "NoComplete";
        GameDialogue.StartConversation(M_Npc.FindEntity(entity => entity.f_isguanshiren && entity.f_menpai.Equals(zhuJue.f_menpai)), questDialogueInfo);
    }

    /// <summary>
    /// Joining a sect resets f_gongxian to 0 and the rank to 記名-level 记名弟子, moves the NPCs named 练功
    /// and 练武 to fixed areas, and then gives the first rank's teachings. It reads
    /// JiYaoPage.instance directly, so the page must be alive when it is called.
    /// </summary>
    public static void SelectMenPai(MenPai menPai) {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        zhuJue.f_menpai = menPai;
        zhuJue.f_gongxian = 0;
        zhuJue.f_diwei = DiWei.记名弟子;
        M_Npc m_Npc = M_Npc.FindEntity(entity => entity.f_name.Equals("练功"));
        m_Npc.f_area = "sss_mrx";
        M_Npc m_Npc2 = M_Npc.FindEntity(entity => entity.f_name.Equals("练武"));
        m_Npc2.f_area = "sss_zl";
        JiYaoPage.instance.button_menpai.sprite = JiYaoPage.instance.menpai;
        JiYaoPage.MenPaiShengJi();
    }

    /// <summary>
    /// Gives the protagonist every item listed in M_ChuanShou for the current sect and rank, and
    /// builds a display string of their names for the dialogue.
    /// </summary>
    public static void MenPaiShengJi() {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        M_Npc npc = M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_isguanshiren);
        QuestDialogueInfo questDialogueInfo = new QuestDialogueInfo();
        questDialogueInfo.conversation = "MenPaiShengJi";
        questDialogueInfo.variables["menpai"] = zhuJue.f_menpai.ToShowString();
        questDialogueInfo.variables["diwei"] = zhuJue.f_diwei.ToShowString();
        // Each matching M_ChuanShou row names one manual. A rank with no rows leaves "wugong" as
        // an empty string, and no items are granted.
        List<M_ChuanShou> m_ChuanShous = M_ChuanShou.FindEntities(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_diwei.Equals(zhuJue.f_diwei), null, null);
        string text = "";
        foreach (M_ChuanShou chuanshou in m_ChuanShous) {
            M_GItem m_GItem = M_GItem.FindEntity(entity => entity.f_name.Equals(chuanshou.f_mijiname));
            // Names after the first are joined with 和, so two manuals read as name1和name2.
            if (text.Length > 0) {
                text += "和";
            }
            // Wraps the name in an emphasis tag numbered by rarity plus one. A rarity of 0 gives
            // [em1]name[/em1], so tag numbers start at 1.
            text = string.Concat(new object[] {
                text,
                "[em",
                (int)m_GItem.f_rare + 1,
                "]",
                m_GItem.f_chnname,
                "[/em",
                (int)m_GItem.f_rare + 1,
                "]"
            });

            // Each manual becomes a new inventory row owned by "ZhuJue" with quantity 1. f_isnew
            // marks it as newly received.
            M_XingNang m_XingNang = M_XingNang.NewEntity();
            m_XingNang.f_name = ID.create().ToString();
            m_XingNang.f_daojuname = m_GItem.f_name;
            m_XingNang.f_juesename = "ZhuJue";
            m_XingNang.f_qty = 1;
            m_XingNang.f_type = m_GItem.f_type;
            m_XingNang.f_rare = m_GItem.f_rare;
            m_XingNang.f_isnew = true;
        }
        questDialogueInfo.variables["wugong"] = text;
        GameDialogue.StartConversation(npc, questDialogueInfo);
    }

    public static void ToNextYear() {
        if (JiYaoPage.instance != null) {
            JiYaoPage.instance.toNextYear();
        }
    }

    /// <summary>
    /// Shows the transition node and plays its animation. The real year change runs one second
    /// later, and nextyearAction hides the node again when it finishes.
    /// </summary>
    public void toNextYear() {
        this.nextyearnode.SetActive(true);
        this.nextyear.Play();
        this.scheduleOnce(delegate {
                this.nextyearAction();
            },
            1f);
    }

    private void nextyearAction() {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        // Age goes up by one before the age checks below, so the tests against 20, f_maxold and 14
        // use the new age.
        zhujue.f_old++;
        zhujue.f_xingdongli = zhujue.f_maxxingdongli;
        // The level goes up only when f_gongli is strictly greater than the current level's cap,
        // and only by one step per year. Levels not listed, including 绝世高人, stay as they are.
        if (zhujue.f_gongli > zhujue.f_dengji.GetMaxGongLi()) {
            switch (zhujue.f_dengji) {
                case Dengji.一代宗师:
                    zhujue.f_dengji = Dengji.绝世高人;
                    break;
                case Dengji.江湖大侠:
                    zhujue.f_dengji = Dengji.一代宗师;
                    break;
                case Dengji.江湖少侠:
                    zhujue.f_dengji = Dengji.江湖大侠;
                    break;
                case Dengji.江湖新秀:
                    zhujue.f_dengji = Dengji.江湖少侠;
                    break;
                default:
                    break;
            }
        }
        // Per-NPC yearly pass: it clears the sparring and escape flags, may level up a teammate,
        // and replaces missing equipment for ordinary NPCs.
        M_Npc.ForEachEntity(entity => {
            if (entity.f_hasqiecuo) {
                entity.f_hasqiecuo = false;
            }
            if (entity.f_isescape) {
                entity.f_isescape = false;
            }
            // A teammate levels only below level 10, with f_exp above the level's threshold and
            // affection high enough. For example, f_qinmidu 95 floors to 3 after dividing by 30,
            // which allows a level-up only while f_lv is 2 or lower.
            if (entity.f_isteammate && entity.f_lv < 10 && entity.f_exp > entity.f_lv.GetDuiYouExp() && Mathf.FloorToInt(entity.f_qinmidu / 30f) > entity.f_lv) {
                entity.f_lv++;
                // The template row for the new level sets the NPC's stats. When no row exists for
                // that name and level, the stats, gear and level stay untouched apart from the
                // martial arts and power update below.
                M_GNpcAttribute m_GNpcAttribute = M_GNpcAttribute.FindEntity(e => entity.f_lv.Equals(e.f_lv) && e.f_juesename.Equals(entity.f_name));
                if (m_GNpcAttribute != null) {
                    entity.f_dengji = m_GNpcAttribute.f_dengji;
                    entity.f_diwei = m_GNpcAttribute.f_diwei;
                    // Rolls a stat near the template without lowering it. The lower bound is the
                    // largest of template minus 50, the current value and 30; the exclusive upper
                    // bound is the smaller of 999 and template plus 50. For example, template 200
                    // with current 180 gives a roll from 180 to 249.
                    entity.f_lvli = UnityEngine.Random.Range(Mathf.Max(m_GNpcAttribute.f_lvli - 50, entity.f_lvli, 30), Mathf.Min(999, m_GNpcAttribute.f_lvli + 50));
                    entity.f_gengu = UnityEngine.Random.Range(Mathf.Max(m_GNpcAttribute.f_gengu - 50, entity.f_gengu, 30), Mathf.Min(999, m_GNpcAttribute.f_gengu + 50));
                    entity.f_tipo = UnityEngine.Random.Range(Mathf.Max(m_GNpcAttribute.f_tipo - 50, entity.f_tipo, 30), Mathf.Min(999, m_GNpcAttribute.f_tipo + 50));
                    entity.f_shenfa = UnityEngine.Random.Range(Mathf.Max(m_GNpcAttribute.f_shenfa - 50, entity.f_shenfa, 30), Mathf.Min(999, m_GNpcAttribute.f_shenfa + 50));
                    entity.f_wakuang = m_GNpcAttribute.f_wakuang;
                    entity.f_caiyao = m_GNpcAttribute.f_caiyao;
                    entity.f_dalie = m_GNpcAttribute.f_dalie;
                    entity.f_duanzao = m_GNpcAttribute.f_duanzao;
                    entity.f_liandan = m_GNpcAttribute.f_liandan;
                    entity.f_caifeng = m_GNpcAttribute.f_caifeng;
                    // f_xiuwei is rolled in a tighter window of ±5 before the weapon skills,
                    // because each skill below is also capped by the new f_xiuwei.
                    entity.f_xiuwei = UnityEngine.Random.Range(Mathf.Max(m_GNpcAttribute.f_xiuwei - 5, entity.f_xiuwei, 30), Mathf.Min(999, m_GNpcAttribute.f_xiuwei + 5));
                    // A weapon skill is rolled only when the template gives it a positive value;
                    // otherwise the NPC keeps its old value.
                    if (m_GNpcAttribute.f_quanzhang > 0) {
                        entity.f_quanzhang = UnityEngine.Random.Range(Mathf.Max(m_GNpcAttribute.f_quanzhang - 5, entity.f_quanzhang, 30), Mathf.Min(999, m_GNpcAttribute.f_quanzhang + 5, entity.f_xiuwei));
                    }
                    if (m_GNpcAttribute.f_daojian > 0) {
                        entity.f_daojian = UnityEngine.Random.Range(Mathf.Max(m_GNpcAttribute.f_daojian - 5, entity.f_daojian, 30), Mathf.Min(999, m_GNpcAttribute.f_daojian + 5, entity.f_xiuwei));
                    }
                    if (m_GNpcAttribute.f_qiangbang > 0) {
                        entity.f_qiangbang = UnityEngine.Random.Range(Mathf.Max(m_GNpcAttribute.f_qiangbang - 5, entity.f_qiangbang, 30), Mathf.Min(999, m_GNpcAttribute.f_qiangbang + 5, entity.f_xiuwei));
                    }
                    if (m_GNpcAttribute.f_anqi > 0) {
                        entity.f_anqi = UnityEngine.Random.Range(Mathf.Max(m_GNpcAttribute.f_anqi - 5, entity.f_anqi, 30), Mathf.Min(999, m_GNpcAttribute.f_anqi + 5, entity.f_xiuwei));
                    }
                    if (m_GNpcAttribute.f_neigong > 0) {
                        entity.f_neigong = UnityEngine.Random.Range(Mathf.Max(m_GNpcAttribute.f_neigong - 5, entity.f_neigong, 30), Mathf.Min(999, m_GNpcAttribute.f_neigong + 5, entity.f_xiuwei));
                    }
                    entity.f_mingsheng = m_GNpcAttribute.f_mingsheng;
                    entity.f_xiayi = m_GNpcAttribute.f_xiayi;
                    if (!string.IsNullOrEmpty(m_GNpcAttribute.f_wuqiname)) {
                        M_PeiFang peiFang = M_PeiFang.FindEntity(e => e.f_chanwuname.Equals(m_GNpcAttribute.f_wuqiname));
                        bool needWuqi = true;
                        // The current weapon is kept only if it is still owned by this NPC and
                        // matches the template's weapon name; in every other case a new one is
                        // crafted from the recipe.
                        if (entity.f_wuqingid > 0L) {
                            M_XingNang m_XingNang = M_XingNang.FindEntity(e => e.f_zhuangbeiid.Equals(entity.f_wuqingid));
                            if (m_XingNang.f_juesename.Equals(entity.f_name) && m_XingNang.f_daojuname.Equals(m_GNpcAttribute.f_wuqiname)) {
                                needWuqi = false;
                            }
                        }
                        // Without a recipe whose product matches the template weapon, no weapon is
                        // created and the old id stays.
                        if (needWuqi && peiFang != null) {
                            M_XingNang wuqi = this.newItem(peiFang);
                            wuqi.f_juesename = entity.f_name;
                            entity.f_wuqingid = wuqi.f_zhuangbeiid;
                        }
                    }
                    if (!string.IsNullOrEmpty(m_GNpcAttribute.f_fangjuname)) {
                        M_PeiFang fangjuPeiFang = M_PeiFang.FindEntity(e => e.f_chanwuname.Equals(m_GNpcAttribute.f_fangjuname));
                        bool needFangju = true;
                        if (entity.f_fangjuid > 0L) {
                            M_XingNang oldFangju = M_XingNang.FindEntity(e => e.f_zhuangbeiid.Equals(entity.f_fangjuid));
                            if (oldFangju.f_juesename.Equals(entity.f_name) && oldFangju.f_daojuname.Equals(m_GNpcAttribute.f_fangjuname)) {
                                needFangju = false;
                            }
                        }
                        if (needFangju && fangjuPeiFang != null) {
                            M_XingNang fangju = this.newItem(fangjuPeiFang);
                            fangju.f_juesename = entity.f_name;
                            entity.f_fangjuid = fangju.f_zhuangbeiid;
                        }
                    }
                }
                // Template martial arts for the new level replace the NPC's whole list. If there
                // are none for this level, the existing list stays.
                List<M_GNpcWuGong> m_GNpcWuGongs = M_GNpcWuGong.FindEntities(e => e.f_juesename.Equals(entity.f_name) && e.f_lv.Equals(entity.f_lv), null, null);
                if (m_GNpcWuGongs.Count > 0) {
                    List<M_JSWugong> m_JSWugongs = M_JSWugong.FindEntities(e => e.f_juesename.Equals(entity.f_name), null, null);
                    // Deletes from the end so removing entries does not shift the ones not yet
                    // visited.
                    for (int i = m_JSWugongs.Count - 1; i >= 0; i--) {
                        m_JSWugongs[i].Delete();
                    }
                    foreach (M_GNpcWuGong npcWuGong in m_GNpcWuGongs) {
                        M_GWuGong wuGong = M_GWuGong.FindEntity(e => e.f_name.Equals(npcWuGong.f_wugongname));
                        M_JSWugong jswugong = M_JSWugong.NewEntity();
                        jswugong.f_name = ID.create().ToString();
                        jswugong.f_juesename = entity.f_name;
                        jswugong.f_wugongname = npcWuGong.f_wugongname;
                        jswugong.f_currentlv = npcWuGong.f_wugonglv;
                        // Each rebuilt skill gets a fixed f_maxlv of 9 and takes its chain fields
                        // from the M_GWuGong definition.
                        jswugong.f_maxlv = 9;
                        jswugong.f_liansuo_mp = wuGong.f_liansuo_mp;
                        jswugong.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                        jswugong.f_liansuo_fg2 = wuGong.f_liansuo_fg2;
                    }
                }
                // Recomputes combat power after the stat, gear and skill changes above.
                GongLi.Count(entity);
            }
            // For NPCs of type 普通 or 龙套, equipment whose id now belongs to another owner is
            // replaced with a basic recipe of the same rarity and type. Power is recomputed when
            // the NPC has any equipment id at all.
            if (entity.f_type.Equals(JueSeType.普通) || entity.f_type.Equals(JueSeType.龙套)) {
                bool hasZhuangBei = false;
                if (entity.f_wuqingid > 0L) {
                    M_XingNang oldWuqi = M_XingNang.FindEntity(e => e.f_zhuangbeiid.Equals(entity.f_wuqingid));
                    if (!oldWuqi.f_juesename.Equals(entity.f_name)) {
                        M_PeiFang wuqiPeiFang = M_PeiFang.FindEntity(e => e.f_chanwurare.Equals(oldWuqi.f_rare) && e.f_chanwutype.Equals(oldWuqi.f_type) && e.f_isbasic);
                        if (wuqiPeiFang != null) {
                            M_XingNang newWuqi = this.newItem(wuqiPeiFang);
                            newWuqi.f_juesename = entity.f_name;
                            entity.f_wuqingid = newWuqi.f_zhuangbeiid;
                        }
                    }
                    hasZhuangBei = true;
                }
                if (entity.f_fangjuid > 0L) {
                    M_XingNang oldFangju = M_XingNang.FindEntity(e => e.f_zhuangbeiid.Equals(entity.f_fangjuid));
                    if (!oldFangju.f_juesename.Equals(entity.f_name)) {
                        M_PeiFang fangjuPeiFang = M_PeiFang.FindEntity(e => e.f_chanwurare.Equals(oldFangju.f_rare) && e.f_chanwutype.Equals(oldFangju.f_type) && e.f_isbasic);
                        if (fangjuPeiFang != null) {
                            M_XingNang newFangju = this.newItem(fangjuPeiFang);
                            newFangju.f_juesename = entity.f_name;
                            entity.f_fangjuid = newFangju.f_zhuangbeiid;
                        }
                    }
                    hasZhuangBei = true;
                }
                if (hasZhuangBei) {
                    GongLi.Count(entity);
                }
            }
        }, null, null);
        // Collects the distinct shop owner names so that all of their stock can be cleared before
        // restocking.
        List<string> shopnames = new List<string>();
        M_Shop.ForEachEntity(entity => {
            if (!shopnames.Contains(entity.f_juesename)) {
                shopnames.Add(entity.f_juesename);
            }
        }, null, null);
        // Every inventory row owned by a shop owner is deleted, so a shop's stock never carries
        // over from one year to the next.
        List<M_XingNang> m_XingNangs = M_XingNang.FindEntities(entity => shopnames.Contains(entity.f_juesename), null, null);
        for (int i = m_XingNangs.Count - 1; i >= 0; i--) {
            m_XingNangs[i].Delete();
        }
        M_Shop.ForEachEntity(entity => {
            // Each shop row appears with probability f_chuxianjilv; a value of 0.3 restocks the
            // item in about 30% of years.
            if (UnityEngine.Random.Range(0f, 1f) < entity.f_chuxianjilv) {
                // Equipment is crafted through newItem so it gets an equipment id and rolled
                // stats. When no recipe matches, that equipment is skipped.
                if (entity.f_type.isZhuangBei()) {
                    M_PeiFang peiFang = M_PeiFang.FindEntity(e => e.f_chanwuname.Equals(entity.f_daojuname));
                    if (peiFang != null) {
                        M_XingNang zhuangbei = this.newItem(peiFang);
                        zhuangbei.f_juesename = entity.f_juesename;
                    }
                } else {
                    M_XingNang m_XingNang = M_XingNang.NewEntity();
                    m_XingNang.f_name = ID.create().ToString();
                    m_XingNang.f_type = entity.f_type;
                    m_XingNang.f_juesename = entity.f_juesename;
                    m_XingNang.f_daojuname = entity.f_daojuname;
                    m_XingNang.f_rare = entity.f_rare;
                    // Quantity is inclusive of both ends because of the +1: f_minqty 2 and
                    // f_maxqty 5 give 2 to 5.
                    m_XingNang.f_qty = UnityEngine.Random.Range(entity.f_minqty, entity.f_maxqty + 1);
                }
            }
        }, null, null);
        if (zhujue.f_old == 20) {
            this.button_jianghu.interactable = true;
        }
        // Reaching f_maxold ends the game. From age 15 on, a protagonist ranked below 掌门 gets the
        // yearly sect mission dialogue; one at 掌门 or above goes straight to the main-quest check.
        if (zhujue.f_old == zhujue.f_maxold) {
            GameDialogue.GameOver();
        } else if (zhujue.f_old != 14 && zhujue.f_old > 14) {
            if (zhujue.f_diwei.CompareTo(DiWei.掌门) < 0) {
                QuestDialogueInfo questDialogueInfo = new QuestDialogueInfo();
                questDialogueInfo.conversation = "MenPaiRenWu";
                questDialogueInfo.variables["zhujue_diwei"] = (int)zhujue.f_diwei;
                questDialogueInfo.variables["mission_step"] = 0;
                // Only 少林寺 adds names for mission slots 5 and 7; other sects send just the rank
                // and step variables.
                switch (zhujue.f_menpai) {
                    case MenPai.少林寺:
                        questDialogueInfo.variables["menpai_renwu5"] = "指导委托";
                        questDialogueInfo.variables["menpai_renwu7"] = "追查盗经贼";
                        break;
                    default:
                        break;
                }
                GameDialogue.StartConversation(M_Npc.FindEntity(entity => entity.f_isguanshiren && entity.f_menpai.Equals(zhujue.f_menpai)), questDialogueInfo);
            } else {
                CheckZhuXian();
            }
        }
        // The header and portrait refresh and the transition node hides after all state changes,
        // so they show the new year's values.
        Top.UpdateTop();
        Top.UpdateTouXiang();
        this.nextyearnode.SetActive(false);
    }

    /// <summary>
    /// Penalises a protagonist whose f_xiayi falls outside the sect's allowed range. Each point of
    /// mianbi moves f_xiayi 20 toward the range and costs one f_xingdongli, and the count is capped
    /// at f_maxxingdongli.
    /// </summary>
    public static void CheckMianBi() {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        int mianbi = 0;
        if (zhuJue.f_menpai.Equals(MenPai.少林寺) || zhuJue.f_menpai.Equals(MenPai.武当派) || zhuJue.f_menpai.Equals(MenPai.丐帮)) {
            // For these three sects f_xiayi must not be negative. For example, f_xiayi -45 gives
            // ceil(45/20) = 3, so f_xiayi becomes 15 and f_xingdongli drops by 3.
            if (zhuJue.f_xiayi < 0) {
                mianbi = Mathf.Min(zhuJue.f_maxxingdongli, Mathf.CeilToInt((0 - zhuJue.f_xiayi) / 20f));
                zhuJue.f_xiayi += mianbi * 20;
                zhuJue.f_xingdongli -= mianbi;
            }
        } else if (zhuJue.f_menpai.Equals(MenPai.逍遥派) || zhuJue.f_menpai.Equals(MenPai.古墓派)) {
            // For these two sects the allowed band is -50 to 50. For example, f_xiayi 95 gives
            // ceil(45/20) = 3, which brings it down to 35.
            if (zhuJue.f_xiayi > 50) {
                mianbi = Mathf.Min(zhuJue.f_maxxingdongli, Mathf.CeilToInt((zhuJue.f_xiayi - 50) / 20f));
                zhuJue.f_xiayi -= mianbi * 20;
                zhuJue.f_xingdongli -= mianbi;
            } else if (zhuJue.f_xiayi < -50) {
                mianbi = Mathf.Min(zhuJue.f_maxxingdongli, Mathf.CeilToInt((-50 - zhuJue.f_xiayi) / 20f));
                zhuJue.f_xiayi += mianbi * 20;
                zhuJue.f_xingdongli -= mianbi;
            }
        } else if ((zhuJue.f_menpai.Equals(MenPai.日月神教) || zhuJue.f_menpai.Equals(MenPai.五毒教)) && zhuJue.f_xiayi > 0) {
            mianbi = Mathf.Min(zhuJue.f_maxxingdongli, Mathf.CeilToInt(zhuJue.f_xiayi / 20f));
            zhuJue.f_xiayi -= mianbi * 20;
            zhuJue.f_xingdongli -= mianbi;
        }

        // A penalty starts the MianBi dialogue with the count. Without one, the flow goes on to
        // the main-quest check, which may save.
        if (mianbi > 0) {
            M_ZhuJue zhuJue2 = M_ZhuJue.GetEntity(0);
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue2.f_menpai) && entity.f_isguanshiren);
            QuestDialogueInfo questDialogueInfo = new QuestDialogueInfo();
            questDialogueInfo.conversation = "MianBi";
            questDialogueInfo.variables["chengfa"] = mianbi;
            GameDialogue.StartConversation(npc, questDialogueInfo);
        } else {
            CheckZhuXian();
        }
    }

    /// <summary>
    /// Finds main-quest missions whose f_qixian is 0. The first one found is sent as a quest
    /// message from 郭教头. When there are none, the game saves instead.
    /// </summary>
    public static void CheckZhuXian() {
        List<M_RenWu> m_RenWus = M_RenWu.FindEntities(entity => entity.f_missiontype.Equals(MissionType.主线任务) && entity.f_qixian == 0, null, null);
        if (m_RenWus.Count > 0) {
            GameQuest.ReceiveMsg(new QuestMsg(M_Npc.FindEntity(entity => entity.f_name.Equals("郭教头")), m_RenWus[0].f_missiontarget));
        } else {
            DB.Save();
        }
    }

    public void option() {
        GameResult.Begin();
        GameResult.Append("敬请期待", ResultType.NORMAL);
    }
    
    public void tuJian() {
        GamePage.ShowTuJian();
    }

    /// <summary>
    /// Crafts one item from a recipe: it copies the product fields, assigns a fresh equipment id
    /// and rolls the main stat inclusively between the recipe's min and max.
    /// </summary>
    private M_XingNang newItem(M_PeiFang peiFang) {
        M_XingNang m_XingNang = M_XingNang.NewEntity();
        m_XingNang.f_name = ID.create().ToString();
        m_XingNang.f_daojuname = peiFang.f_chanwuname;
        m_XingNang.f_qty = peiFang.f_chanwuqty;
        m_XingNang.f_type = peiFang.f_chanwutype;
        m_XingNang.f_rare = peiFang.f_chanwurare;
        m_XingNang.f_zhuangbeiid = ID.create();
        m_XingNang.f_zhushuxing = UnityEngine.Random.Range(peiFang.f_zhushuxingmin, peiFang.f_zhushuxingmax + 1);
        // This list is the pool of extra attributes. Attributes the recipe fixes are rolled at
        // once and removed, so the random picks below cannot roll them twice.
        List<string> m_fujiaxingnames = new List<string> { "lvli", "gengu", "tipo", "shenfa" };
        if (peiFang.f_guding_lv) {
            m_XingNang.f_lvli = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            m_fujiaxingnames.Remove("lvli");
        }
        if (peiFang.f_guding_gengu) {
            m_XingNang.f_gengu = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            m_fujiaxingnames.Remove("gengu");
        }
        if (peiFang.f_guding_tipo) {
            m_XingNang.f_tipo = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            m_fujiaxingnames.Remove("tipo");
        }
        if (peiFang.f_guding_shenfa) {
            m_XingNang.f_shenfa = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            m_fujiaxingnames.Remove("shenfa");
        }
        // Picks that many distinct attributes from the pool without replacement. For example, with
        // lvli fixed the pool is gengu, tipo and shenfa, and a count of 2 rolls two different ones
        // of those.
        int fujiaQty = UnityEngine.Random.Range(peiFang.f_fujiaqtymin, peiFang.f_fujiaqtymax + 1);
        if (fujiaQty > 0) {
            for (int j = 0; j < fujiaQty; j++) {
                int index = UnityEngine.Random.Range(0, m_fujiaxingnames.Count);
                if (m_fujiaxingnames[index].Equals("lvli")) {
                    m_XingNang.f_lvli = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                } else if (m_fujiaxingnames[index].Equals("gengu")) {
                    m_XingNang.f_gengu = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                } else if (m_fujiaxingnames[index].Equals("tipo")) {
                    m_XingNang.f_tipo = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                } else if (m_fujiaxingnames[index].Equals("shenfa")) {
                    m_XingNang.f_shenfa = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                m_fujiaxingnames.RemoveAt(index);
            }
        }
        return m_XingNang;
    }
}
