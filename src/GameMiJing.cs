/*
 * Runs a tiered NPC challenge. A dialogue offers up to three upcoming levels, the player picks
 * one, a three-versus-three battle is built from copies of NPC templates, and the result updates
 * cleared levels, rewards and the next offers. The static _Lvl ties the steps together:
 * GetStageInfo sets it from the chosen offer, StartBattle looks up that level's opponents, and
 * BattleBack uses it to clear levels. StartBattle also fills _Npcs with the temporary opponent
 * copies, which BattleBack deletes before saving. Progress lives in the M_XiaKeDao rows: f_isclear
 * marks finished levels, getCurrentLv takes the highest, and RandomNext rewrites the f_isnext
 * flags that drive the offers.
 */
using System.Collections.Generic;
using UnityEngine;
using BansheeGz.BGDatabase;
public class GameMiJing
{
    /// <summary>
    /// Level chosen in GetStageInfo; StartBattle and BattleBack both read it, so GetStageInfo must
    /// run first, and each later call replaces it.
    /// </summary>
    static int _Lvl;
    /// <summary>
    /// Opponent copies created by StartBattle; BattleBack deletes every one of them, so BattleBack
    /// relies on StartBattle having run.
    /// </summary>
    static List<M_Npc> _Npcs;
    //入口
    public static void TalkStart(M_Npc npc)
    {
        // The player record is read at index 0 here and in every other method that touches it.
        var zhujue = M_ZhuJue.GetEntity(0);
        var info = new QuestDialogueInfo();
        info.conversation = "XiaKeDao";
        info.variables["diwei"] = zhujue.f_diwei.ToShowString();
        info.variables["menpai"] = zhujue.f_menpai.ToShowString();
        info.variables["zhujue"] = zhujue.f_xing + zhujue.f_ming;
        info.variables["zhujuexing"] = zhujue.f_xing;
        // step 0 separates this opening talk from BattleBack, which sends the same conversation
        // with step 1.
        info.variables["step"] = 0;


        // Highest cleared level, or 0 when nothing is cleared; 100 or more marks the challenge
        // finished.
        var currentLv = getCurrentLv();
        if (currentLv < 100)
        {
            info.variables["isfinish"] = false;
        }
        else
        {
            info.variables["isfinish"] = true;
        }
        info.variables["currentlv"] = currentLv;

        // Offers are the rows flagged f_isnext, sorted ascending by level. GetStageInfo repeats
        // this query and sort, so an index picked from lv1..lv3 maps to the same row.
        var next = M_XiaKeDao.FindEntities((entity) => entity.f_isnext);

        next.Sort((x, y) => x.f_lv - y.f_lv);

        // Exactly three slots are written and missing offers get an empty string, so two flagged
        // rows give lv1 and lv2 text and an empty lv3.
        for (int i = 0; i < 3; i++)
        {

            if (i >= next.Count)
            {
                info.variables["lv" + (i + 1)] = "";

            }
            else
            {

                info.variables["lv" + (i + 1)] = "第" + next[i].f_lv + "层";
            }
        }
        // A challenge is allowed only while f_hasxiakedao is false; BattleBack sets it true after
        // any battle, win or loss.
        info.variables["cantiaozhan"] = !zhujue.f_hasxiakedao;

        GameDialogue.StartConversation(npc, info);
    }
    /// <summary>
    /// index is a zero-based position among the sorted offers and must be below their count.
    /// </summary>
    public static QuestDialogueInfo GetStageInfo(int index)
    {
        var next = M_XiaKeDao.FindEntities((entity) => entity.f_isnext);
        next.Sort((x, y) => x.f_lv - y.f_lv);
        var npc = next[index];
        // Remembered for StartBattle and BattleBack.
        _Lvl = npc.f_lv;
        var info = new QuestDialogueInfo();
        // Names come from the template NPCs behind the three gongli entries, not from the copies
        // StartBattle creates later.
        var duishou1 = getDuiShou(npc.f_npc1);
        info.variables["duishou1"] = duishou1.f_xing + duishou1.f_ming;

        var duishou2 = getDuiShou(npc.f_npc2);
        info.variables["duishou2"] = duishou2.f_xing + duishou2.f_ming;

        var duishou3 = getDuiShou(npc.f_npc3);
        info.variables["duishou3"] = duishou3.f_xing + duishou3.f_ming;

        // Thresholds are checked from the top down, so the first one exceeded wins: f_gongli 60000
        // fails > 80000 and passes > 55000, giving 登峰造极, while exactly 30000 falls to the last
        // branch.
        if (npc.f_gongli > 80000)
        {
            info.variables["tuijian"] = "深不可测";
        }
        else
        if (npc.f_gongli > 55000)
        {
            info.variables["tuijian"] = "登峰造极";
        }
        else
        if (npc.f_gongli > 30000)
        {
            info.variables["tuijian"] = "已臻化境";
        }
        else
        {
            info.variables["tuijian"] = "出类拔萃";
        }

        return info;
    }
    public static void StartBattle()
    {
        //再拉3个npc；
        var npc = M_XiaKeDao.FindEntity((entity) => entity.f_lv.Equals(_Lvl));
        // Finds the row for the level GetStageInfo stored and builds fresh copies of its three
        // opponents; each createDuiShou call adds new NPC and skill rows.
        var npc1 = createDuiShou(npc.f_npc1);
        var npc2 = createDuiShou(npc.f_npc2);
        var npc3 = createDuiShou(npc.f_npc3);
        // The list is kept so BattleBack can delete these copies afterwards.
        _Npcs = new List<M_Npc>() { npc1, npc2, npc3 };

        GameBattle.MiJing_3v3(_Npcs, "");

        DS.setEvent(DS_Event.mijing);
    }
    public static void BattleBack(EventMsg msg)
    {

        // The flag is set before the outcome is checked, so a loss also uses up the challenge that
        // TalkStart's cantiaozhan checks.
        var zhujue = M_ZhuJue.GetEntity(0);
        zhujue.f_hasxiakedao = true;

        var info = new QuestDialogueInfo();
        info.conversation = "XiaKeDao";
        info.variables["diwei"] = zhujue.f_diwei.ToShowString();
        info.variables["menpai"] = zhujue.f_menpai.ToShowString();
        info.variables["zhujue"] = zhujue.f_xing + zhujue.f_ming;
        info.variables["zhujuexing"] = zhujue.f_xing;
        // step 1 separates this call from TalkStart's step 0.
        info.variables["step"] = 1;
        // The dialogue partner is found by its name rather than taken from a parameter.
        var dialoguenpc = M_Npc.FindEntity((entity) => entity.f_name.Equals("龙岛主"));
        // boolParam carries the win flag of the battle result.
        if (msg.boolParam)
        {
            info.variables["iswin"] = true;
            // Every uncleared level up to the one fought is cleared, so jumping ahead clears the
            // gap. Going from cleared 18 to level 23 clears 19 through 23 and pays the reward for
            // 20.
            var lv = M_XiaKeDao.FindEntities((entity) => entity.f_lv <= _Lvl && !entity.f_isclear);
            string jiangli = "";
            foreach (var item in lv)
            {
                item.f_isclear = true;
                // Rewards exist only for multiples of ten. getReward opens a fresh GameResult each
                // time, and jiangli holds the same text however many rewards were paid.
                if (item.f_lv % 10 == 0)
                {
                    getReward(item.f_lv);
                    jiangli = "这是你的奖励，请收好。";
                }
            }

            // Must run after the clearing loop, because RandomNext builds its offers above
            // getCurrentLv.
            RandomNext();

            // On a win the reported level is the fought level _Lvl; on a loss it is recomputed
            // from the cleared rows.
            var currentLv = _Lvl;
            if (currentLv < 100)
            {
                info.variables["isfinish"] = false;
            }
            else
            {
                info.variables["isfinish"] = true;
            }
            info.variables["currentlv"] = currentLv;
            info.variables["jiangli"] = jiangli;
            // Reads the offers RandomNext just wrote and fills the slots by the same rules as
            // TalkStart.
            var next = M_XiaKeDao.FindEntities((entity) => entity.f_isnext);

            next.Sort((x, y) => x.f_lv - y.f_lv);

            for (int i = 0; i < 3; i++)
            {

                if (i >= next.Count)
                {
                    info.variables["lv" + (i + 1)] = "";

                }
                else
                {

                    info.variables["lv" + (i + 1)] = "第" + next[i].f_lv + "层";
                }
            }
            Debug.Log("win");
        }
        else
        {
            info.variables["iswin"] = false;

            var currentLv = getCurrentLv();
            if (currentLv < 100)
            {
                info.variables["isfinish"] = false;
            }
            else
            {
                info.variables["isfinish"] = true;
            }
            info.variables["currentlv"] = currentLv;
            Debug.Log("lost");
        }


        // The conversation starts before the copies are deleted and the database is saved.
        GameDialogue.StartConversation(dialoguenpc, info);





        // Removes the temporary opponent copies made by StartBattle before DB.Save persists the
        // progress.
        foreach (var item in _Npcs)
        {
            item.Delete();
        }
        DB.Save();
    }

    /// <summary>
    /// Replaces the offers with up to three new ones drawn from the next nine or fewer levels above
    /// the current one, one from each third of that window.
    /// </summary>
    public static  void RandomNext()
    {
        //可能是原数据未清除，需要手工清除；
        var xiakedaos = M_XiaKeDao.FindEntities((entity) => entity.f_isnext);
        // Every existing offer is cleared first, so only the levels picked below stay flagged.
        foreach (var item in xiakedaos)
        {
            item.f_isnext = false;
        }

        int currentLv = getCurrentLv();
        M_XiaKeDao xk;
        // The window holds at most 9 levels and shrinks near the top, so no offer goes past 100.
        int max = Mathf.Min(9, 100 - currentLv);
        // Unity's integer Random.Range excludes its upper bound. At current level 40, max is 9 and
        // the third bounds are 3 and 6, so the three offers fall in 41-42, 43-45 and 46-49.
        var rand = Random.Range(1, Mathf.CeilToInt(max / 3f));
        // A level with no row leaves its slot unflagged, which gives fewer than three offers.
        xk = M_XiaKeDao.FindEntity((entity) => entity.f_lv.CompareTo(currentLv + rand) == 0);
        if (xk != null)
        {
            xk.f_isnext = true;
        }
        rand = Random.Range(Mathf.CeilToInt(max / 3f), Mathf.CeilToInt(max * 2 / 3f));
        xk = M_XiaKeDao.FindEntity((entity) => entity.f_lv.CompareTo(currentLv + rand) == 0);
        if (xk != null)
        {
            xk.f_isnext = true;
        }
        // max + 1 lets the last third reach the top. At level 95, max is 5 and the bounds are 2
        // and 4, so the picks are 96, then 97-98, then 99-100.
        rand = Random.Range(Mathf.CeilToInt(max * 2 / 3f), max + 1);

        xk = M_XiaKeDao.FindEntity((entity) => entity.f_lv.CompareTo(currentLv + rand) == 0);
        if (xk != null)
        {
            xk.f_isnext = true;
        }
    }
    /// <summary>
    /// Grants the fixed reward for a multiple-of-ten level; any other value only opens an empty
    /// GameResult.
    /// </summary>
    static void getReward(int lv)
    {
        var zhujue =  M_ZhuJue.GetEntity(0);
        GameResult.Begin();
        switch (lv)
        {
            case 10:
              // Consumables are found by name in M_GItem, and one of each is added to the bag
              // under the role name ZhuJue.
              var 雪参丸 =  M_GItem.FindEntity((entity) => entity.f_name.Equals("雪参丸"));

             雪参丸.AddToXingNang("ZhuJue", 1);
             GameResult.Append("获得了「雪参丸」",ResultType.GOOD);

                break;
            case 20:

              var 无常丹 =  M_GItem.FindEntity((entity) => entity.f_name.Equals("无常丹"));
             无常丹.AddToXingNang("ZhuJue", 1);
             GameResult.Append("获得了「无常丹」",ResultType.GOOD);
                break;
            case 30:

              var 镇心理气丸 =  M_GItem.FindEntity((entity) => entity.f_name.Equals("镇心理气丸"));
             镇心理气丸.AddToXingNang("ZhuJue", 1);
             GameResult.Append("获得了「镇心理气丸」",ResultType.GOOD);
                break;
            case 40:

              var 九转灵宝丸 =  M_GItem.FindEntity((entity) => entity.f_name.Equals("九转灵宝丸"));
             九转灵宝丸.AddToXingNang("ZhuJue", 1);
             GameResult.Append("获得了「九转灵宝丸」",ResultType.GOOD);
                break;
            case 50:
                var 洗髓丹 = M_GItem.FindEntity((entity) => entity.f_name.Equals("洗髓丹"));
                洗髓丹.AddToXingNang("ZhuJue", 1);
                GameResult.Append("获得了「洗髓丹」",ResultType.GOOD);
                break;
            case 60:

              var 九花玉露丸 =  M_GItem.FindEntity((entity) => entity.f_name.Equals("九花玉露丸"));
             九花玉露丸.AddToXingNang("ZhuJue", 1);
             GameResult.Append("获得了「九花玉露丸」",ResultType.GOOD);
                break;

            case 70:
              // Higher tiers give equipment built from M_PeiFang recipes through CreateZhuangBei,
              // so each piece rolls its own stats.
              var 软猬甲 = M_PeiFang.FindEntity((entity) => entity.f_name.Equals("软猬甲"));
                CreateZhuangBei(软猬甲);
                GameResult.Append("获得了「软猬甲」",ResultType.GOOD);
                break;
            case 80:
                var 金蝉拳套 = M_PeiFang.FindEntity((entity) => entity.f_name.Equals("金蝉拳套"));
                CreateZhuangBei(金蝉拳套);
                var 绿玉杖 = M_PeiFang.FindEntity((entity) => entity.f_name.Equals("绿玉杖"));
                CreateZhuangBei(绿玉杖);
                var 屠龙刀 = M_PeiFang.FindEntity((entity) => entity.f_name.Equals("屠龙刀"));
                CreateZhuangBei(屠龙刀);
                GameResult.Append("获得了「金蝉拳套」",ResultType.GOOD);
                GameResult.Append("获得了「绿玉杖」",ResultType.GOOD);
                GameResult.Append("获得了「屠龙刀」",ResultType.GOOD);
                break;
            case 90:
                var 倚天剑 = M_PeiFang.FindEntity((entity) => entity.f_name.Equals("倚天剑"));
                CreateZhuangBei(倚天剑);
                var 暴雨梨花针 = M_PeiFang.FindEntity((entity) => entity.f_name.Equals("暴雨梨花针"));
                CreateZhuangBei(暴雨梨花针);
                var 龙胆亮银枪 = M_PeiFang.FindEntity((entity) => entity.f_name.Equals("龙胆亮银枪"));
                CreateZhuangBei(龙胆亮银枪);
                GameResult.Append("获得了「倚天剑」",ResultType.GOOD);
                GameResult.Append("获得了「暴雨梨花针」",ResultType.GOOD);
                GameResult.Append("获得了「龙胆亮银枪」",ResultType.GOOD);
                break;
            case 100:

              // The title is marked owned but becomes the active title only when the player has
              // none, so an existing choice is kept.
              var 武林至尊 = M_ChengHao.FindEntity((entity) => entity.f_name.Equals("武林至尊"));
                武林至尊.f_isget = true;
                if (string.IsNullOrEmpty(zhujue.f_chenghao))
                {
                    zhujue.f_chenghao = 武林至尊.f_name;

                }
                GameResult.Append("获得称号「"+武林至尊.f_name+"」",ResultType.GOOD);

               Top.UpdateTop();
                break;
        }
    }
    /// <summary>
    /// Builds one bag item from a recipe's product fields. A fresh ID is used for both the row name
    /// and f_zhuangbeiid, and the main stat and bonus stats are rolled at random.
    /// </summary>
    private static M_XingNang CreateZhuangBei(M_PeiFang peiFang)
    {
        var data = M_XingNang.NewEntity();
        data.f_name = (ID.create()).ToString();
        data.f_daojuname = peiFang.f_chanwuname;
        data.f_qty = peiFang.f_chanwuqty;
        data.f_type = peiFang.f_chanwutype;
        data.f_rare = peiFang.f_chanwurare;
        data.f_juesename = "ZhuJue";

        data.f_isnew = true;
        data.f_zhuangbeiid = ID.create();


        // The upper bound gets +1 because integer Random.Range excludes it, and the bonus is a
        // quarter of the max, rounded. Min 100 and max 120 give 100..120 plus 30, which is
        // 130..150.
        data.f_zhushuxing = Random.Range(peiFang.f_zhushuxingmin, peiFang.f_zhushuxingmax + 1) + Mathf.RoundToInt(peiFang.f_zhushuxingmax * 0.25f);

        // Lists the bonus stats not yet assigned; fixed stats are taken out so the random picks
        // below cannot overwrite them.
        var souxingNames = new List<string>() {
            "lvli",
            "gengu",
            "tipo",
            "shenfa"
        };

        if (peiFang.f_guding_lv)
        {
            // Each bonus value is min..max inclusive, plus 40.
            data.f_lvli = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1) + 40;
            souxingNames.Remove("lvli");
        }
        if (peiFang.f_guding_gengu)
        {
            data.f_gengu = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1) + 40;
            souxingNames.Remove("gengu");
        }
        if (peiFang.f_guding_tipo)
        {
            data.f_tipo = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1) + 40;
            souxingNames.Remove("tipo");
        }
        if (peiFang.f_guding_shenfa)
        {
            data.f_shenfa = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1) + 40;
            souxingNames.Remove("shenfa");
        }

        // Up to three more stats are picked. With none fixed, three of the four get values and one
        // keeps its default.
        int suixingGuWu = 3;

        if (suixingGuWu > 0)
        {
            for (int i = 0; i < suixingGuWu && souxingNames.Count > 0; i++)
            {
                // Each picked name is removed after use, so no stat is drawn twice, and the loop
                // stops once the list is empty.
                int rr = Random.Range(0, souxingNames.Count);
                if (souxingNames[rr].Equals("lvli"))
                {
                    data.f_lvli = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1) + 40;
                }
                else
                if (souxingNames[rr].Equals("gengu"))
                {
                    data.f_gengu = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1) + 40;
                }
                else
                if (souxingNames[rr].Equals("tipo"))
                {
                    data.f_tipo = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1) + 40;
                }
                else
                if (souxingNames[rr].Equals("shenfa"))
                {
                    data.f_shenfa = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1) + 40;
                }
                souxingNames.RemoveAt(rr);
            }

        }


        return data;
    }
    /// <summary>
    /// Returns the highest f_lv among cleared rows, or 0 when none are cleared; the ascending sort
    /// puts it last.
    /// </summary>
    static int getCurrentLv()
    {
        int currentLv = 0;
        var ncs = M_XiaKeDao.FindEntities((entity) => entity.f_isclear);
        ncs.Sort((x, y) => x.f_lv - y.f_lv);
        if (ncs.Count > 0)
        {
            currentLv = ncs[ncs.Count - 1].f_lv;
        }
        return currentLv;
    }

    /// <summary>
    /// Finds the template NPC behind a gongli entry through the entry's f_juesename.
    /// </summary>
    static M_Npc getDuiShou(string gongliName)
    {
        var name = M_NpcGongLi.FindEntity((e) => e.f_name.Equals(gongliName)).f_juesename;
        return M_Npc.FindEntity(e => e.f_name.Equals(name));
    }
    /// <summary>
    /// Builds a battle-only copy of the template NPC named by the gongli entry. It levels the stats
    /// to the entry's f_lv, picks and grades skills, then derives skill points from the total
    /// f_npcxiuwei.
    /// </summary>
    static M_Npc createDuiShou(string gongliName)
    {
        var npcGongLi = M_NpcGongLi.FindEntity((e) => e.f_name.Equals(gongliName));

        var temp = M_Npc.FindEntity((e) => e.f_name.Equals(npcGongLi.f_juesename));
        // The copy gets a new unique name, so its skill rows and its later deletion stay apart
        // from the template.
        var entity = (M_Npc)temp.Duplicate();

        entity.f_name = (ID.create()).ToString();
        entity.f_lv = npcGongLi.f_lv;
        entity.f_isescape = false;
        entity.f_isteammate = false;
        entity.f_isjiaotou = false;
        entity.f_area = "";
        // Combat stats are base plus level times growth: f_lvli_0 50, f_lvli_up 2.5 and level 30
        // give 50 + 75 = 125.
        entity.f_lvli = entity.f_lvli_0 + Mathf.RoundToInt(entity.f_lv * entity.f_lvli_up);
        entity.f_gengu = entity.f_gengu_0 + Mathf.RoundToInt(entity.f_lv * entity.f_gengu_up);
        entity.f_tipo = entity.f_tipo_0 + Mathf.RoundToInt(entity.f_lv * entity.f_tipo_up);
        entity.f_shenfa = entity.f_shenfa_0 + Mathf.RoundToInt(entity.f_lv * entity.f_shenfa_up);

        // Life skills grow only for levels above f_lv_0.
        entity.f_wakuang = entity.f_wakuang_0 + Mathf.RoundToInt(entity.f_wakuang_up * (entity.f_lv - entity.f_lv_0));
        entity.f_caiyao = entity.f_caiyao_0 + Mathf.RoundToInt(entity.f_caiyao_up * (entity.f_lv - entity.f_lv_0));
        entity.f_dalie = entity.f_dalie_0 + Mathf.RoundToInt(entity.f_dalie_up * (entity.f_lv - entity.f_lv_0));
        entity.f_duanzao = entity.f_duanzao_0 + Mathf.RoundToInt(entity.f_duanzao_up * (entity.f_lv - entity.f_lv_0));
        entity.f_liandan = entity.f_liandan_0 + Mathf.RoundToInt(entity.f_liandan_up * (entity.f_lv - entity.f_lv_0));
        entity.f_caifeng = entity.f_caifeng_0 + Mathf.RoundToInt(entity.f_caifeng_up * (entity.f_lv - entity.f_lv_0));

        //先清除武功
        var jswugongs = M_JSWugong.FindEntities((e) => e.f_juesename.Equals(entity.f_name));
        // Rows are looked up under the fresh name and deleted from the end, so the indexes stay
        // valid.
        for (int i = jswugongs.Count - 1; i >= 0; i--)
        {
            jswugongs[i].Delete();
        }
        var wugongs = M_GNPCWuGongType.FindEntities((e) => e.f_type.Equals(entity.f_wugongtype));
        var wugongnames = new List<string>();

        M_GWuGong wqWG = null, neigongWG = null;
        // From the NPC type's skills, keeps the one matching its weapon type and the internal one,
        // each with the lowest f_rare; on a tie the earlier one stays.
        foreach (var gWugong in wugongs)
        {

            var wuGong = M_GWuGong.FindEntity((e) => e.f_name.Equals(gWugong.f_wugongname));
            var wuGonfType = wuGong.f_type;
            if (wuGonfType.Equals(entity.f_bingqitype))
            {
                if (wqWG == null || wqWG.f_rare.CompareTo(wuGong.f_rare) > 0)
                {
                    wqWG = wuGong;
                }

            }
            wuGonfType = wuGong.f_type;
            if (wuGonfType.Equals(BingQiType.内功))
            {
                if (neigongWG != null)
                {
                    if (neigongWG.f_rare.CompareTo(wuGong.f_rare) <= 0)
                    {
                        continue;
                    }
                }
                neigongWG = wuGong;

            }
        }
        if (wqWG != null)
        {
            wugongnames.Add(wqWG.f_name);
        }
        if (neigongWG != null)
        {
            wugongnames.Add(neigongWG.f_name);
        }


        // The remaining skills of the type, ordered by the ascending f_rare of their M_GWuGong
        // rows.
        wugongs = M_GNPCWuGongType.FindEntities((e) => e.f_type.Equals(entity.f_wugongtype) && !wugongnames.Contains(e.f_wugongname), null, (x, y) =>
        {
            var left = M_GWuGong.FindEntity((e) => e.f_name.Equals(x.f_wugongname));
            var right = M_GWuGong.FindEntity((e) => e.f_name.Equals(y.f_wugongname));
            return left.f_rare - right.f_rare;
        });

        // avg is the mean of the four combat stats, rounded.
        int avg = Mathf.RoundToInt(((float)entity.f_lvli + entity.f_gengu + entity.f_tipo + entity.f_shenfa) / 4);
        // The target count is 2 plus one per 50 points above 300, capped at 10, minus the skills
        // already kept, and no more than remain. With two kept, avg 400 adds two more and avg
        // under 350 adds none.
        var voc = Mathf.Min(Mathf.Min(10, 2 + Mathf.FloorToInt((avg - 300) / 50f)) - wugongnames.Count, wugongs.Count);
        for (int i = 0; i < voc; i++)
        {
            wugongnames.Add(wugongs[i].f_wugongname);
        }


        // Re-reads the chosen skills in database order, not in selection order.
        wugongs = M_GNPCWuGongType.FindEntities((e) => e.f_type.Equals(entity.f_wugongtype) && wugongnames.Contains(e.f_wugongname));
        int totalXiuwei = 0;
        foreach (var gWugong in wugongs)
        {

            var wuGong = M_GWuGong.FindEntity((e) => e.f_name.Equals(gWugong.f_wugongname));
            // Grade rows for the skill's rarity that avg reaches, highest f_lv first. The first
            // row sets the skill level, and every matching row adds its f_npcxiuwei to the total.
            var sxin = M_GWeiLi.FindEntities((e) => e.f_rare.Equals(wuGong.f_rare)
            && e.f_npcshuxing.CompareTo(avg) <= 0, null, (x, y) => y.f_lv - x.f_lv);
            if (sxin.Count > 0)
            {
                //添加
                var newEntity = M_JSWugong.NewEntity();
                newEntity.f_name = (ID.create()).ToString();
                newEntity.f_juesename = entity.f_name;
                newEntity.f_currentexp = 0;
                newEntity.f_currentlv = sxin[0].f_lv;
                newEntity.f_wugongname = gWugong.f_wugongname;
                newEntity.f_maxexp = 100;
                newEntity.f_maxlv = 9;
                newEntity.f_wugongtype = wuGong.f_type;
                newEntity.f_liansuo_mp = wuGong.f_liansuo_mp;
                newEntity.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                newEntity.f_liansuo_fg2 = wuGong.f_liansuo_fg2;
                foreach (var item in sxin)
                {
                    totalXiuwei += item.f_npcxiuwei;

                }
            }
            else
            {

                // When no grade is reached, only the kept weapon and internal skills are still
                // learned, at level 0.
                if ((wqWG != null && wuGong.f_name.Equals(wqWG.f_name)) || (neigongWG != null && wuGong.f_name.Equals(neigongWG.f_name)))
                {
                    //添加
                    var newEntity = M_JSWugong.NewEntity();
                    newEntity.f_name = (ID.create()).ToString();
                    newEntity.f_juesename = entity.f_name;
                    newEntity.f_currentexp = 0;
                    newEntity.f_currentlv = 0;
                    newEntity.f_wugongname = gWugong.f_wugongname;
                    newEntity.f_maxexp = 100;
                    newEntity.f_maxlv = 9;
                    newEntity.f_wugongtype = wuGong.f_type;
                    newEntity.f_liansuo_mp = wuGong.f_liansuo_mp;
                    newEntity.f_liansuo_fg1 = wuGong.f_liansuo_fg1;
                    newEntity.f_liansuo_fg2 = wuGong.f_liansuo_fg2;

                }
            }
        }
        // xiuwei and neigong are capped at 100. The four weapon skills each get a third of the
        // total, and the one for the NPC's weapon type is raised to the capped total: a total of
        // 150 gives 50 each, with 100 for the matching one.
        entity.f_xiuwei = Mathf.Min(100, totalXiuwei);
        entity.f_neigong = Mathf.Min(100, totalXiuwei);
        entity.f_quanzhang = Mathf.RoundToInt(totalXiuwei / 3f);
        entity.f_daojian = Mathf.RoundToInt(totalXiuwei / 3f);
        entity.f_qiangbang = Mathf.RoundToInt(totalXiuwei / 3f);
        entity.f_anqi = Mathf.RoundToInt(totalXiuwei / 3f);


        switch (entity.f_bingqitype)
        {
            case BingQiType.拳:
                entity.f_quanzhang = Mathf.Min(100, totalXiuwei);
                break;
            case BingQiType.刀:
                entity.f_daojian = Mathf.Min(100, totalXiuwei);
                break;
            case BingQiType.剑:
                entity.f_daojian = Mathf.Min(100, totalXiuwei);
                break;
            case BingQiType.枪:
                entity.f_qiangbang = Mathf.Min(100, totalXiuwei);
                break;
            case BingQiType.棍:
                entity.f_qiangbang = Mathf.Min(100, totalXiuwei);
                break;
            case BingQiType.暗器:
                entity.f_anqi = Mathf.Min(100, totalXiuwei);
                break;
        }
        // Runs after every stat and skill is set, so it sees the final values.
        GongLi.Count(entity);

        return entity;
    }
}
