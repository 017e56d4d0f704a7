/*
 * Runs a three-stage sect quest in which the player tracks a valuables escort along a route and
 * then fights it. Create picks one of the route rows and places two copies of a disciple NPC and
 * an escort NPC on that route's three areas. It also stores the route index in the quest record.
 * Check fills dialogue variables for whichever of those NPCs, or the issuing NPC, is being talked
 * to; ReceiveMsg moves f_step from 1 to 2 to 3 on dialogue messages, starts the battle, and then
 * sets step 10 on a win or tears everything down on a loss. Check, NextYear and ReceiveMsg first
 * reload _renwu by its name, so Create or Init must have set it before they run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;
using BansheeGz.BGDatabase;

public class QM_JieFuJiPin : Quest
{
    /// <summary>
    /// Fixed names for the two disciple copies made in Create; every later stage finds them with
    /// M_Npc.FindEntity by these names rather than through a stored reference.
    /// </summary>
    private string diziid1 = "jfjpdiziid1";
    private string diziid2 = "jfjpdiziid2";

    /// <summary>
    /// Each row holds three area names: index 0 is where the first disciple stands, index 1 is
    /// where the second disciple stands, and index 2 is where the escort NPC waits. Create stores
    /// the row index in f_intparam1, so reordering or removing rows changes which areas already
    /// saved quests point at.
    /// </summary>
    private string[][] _routes = new string[][] {
        new string[] { "ly_cj", "sss_ml", "hs_ml" },
        new string[] { "ly_cj", "sss_ml", "zns_sd" },
        new string[] { "ly_cj", "wds_sl", "dl_cj" },
        new string[] { "ly_cj", "wds_sl", "gs_cj" },
        new string[] { "gs_cj", "wds_sl", "sss_ml" },
        new string[] { "gs_cj", "wds_sl", "gmd_sm" },
        new string[] { "gs_cj", "thd_rk", "ly_fld" },
        new string[] { "gs_cj", "thd_rk", "hmy_sy" },
        new string[] { "dl_cj", "gs_cj", "thd_rk" },
        new string[] { "dl_cj", "gs_cj", "wds_sl" },
        new string[] { "dl_cj", "mj_wdl", "gmd_sm" },
        new string[] { "dl_cj", "mj_wdl", "hs_ml" },
    };

    /// <summary>
    /// Cached quest record; Check, NextYear and ReceiveMsg replace it with a fresh lookup by f_name
    /// before using it.
    /// </summary>
    private M_RenWu _renwu;
    private bool _isDelete = false;
    /// <summary>
    /// Slot number 1 to 6 claimed by Check when the quest is ready to hand in; the reward branch of
    /// ReceiveMsg clears the variables for this slot, and the field stays 0 if Check has not
    /// reached that point on this instance.
    /// </summary>
    private int _missionId;

    /// <summary>
    /// Returns false and latches _isDelete once the record is null or deleted; otherwise it passes
    /// through the record's f_valid flag.
    /// </summary>
    public bool isValid
    {
        get
        {
            if (_renwu == null || _renwu.IsDeleted)
            {
                _isDelete = true;
                return false;
            }

            return _renwu.f_valid;
        }
    }
    public bool isDelete
    {
        get
        {
            return _isDelete;
        }
    }

    /// <summary>
    /// Chooses the NPC by testing in this order: the issuing NPC at step 10, then the first
    /// disciple, the second disciple, and the escort target. For the issuing NPC it claims the
    /// first free key among mission1 to mission6 and marks that slot as step 10; if all six keys
    /// already exist, nothing is written.
    /// </summary>
    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        // Reload the record by name so later edits made elsewhere are seen; this needs _renwu to
        // be non-null already.
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        if (npc.f_name.Equals(_renwu.f_faqijuese) && _renwu.f_step == 10)
        {
            // 提交任务
            for (int iType = 1; iType <= 6; iType++)
            {
                if (!info.variables.ContainsKey("mission" + iType))
                {
                    _missionId = iType;
                    info.variables["mission" + iType] = "门派任务";
                    info.variables["questentrance" + iType] = "MenPaiRenWu";
                    info.variables["mission_step" + iType] = 10;
                    info.variables["mission_param" + iType] = "";
                    break;
                }
            }
        }
        else if (npc.f_name.Equals(diziid1))
        {
            // The first disciple's dialogue is given route[1], the place where the second disciple
            // waits, as pos1.
            M_Area fromArea = M_Area.FindEntity(entity => entity.f_name.Equals(_routes[_renwu.f_intparam1][1]));

            info.variables["mission_step"] = _renwu.f_step;
            info.variables["zhujuexing"] = zhujue.f_xing;
            info.variables["pos1"] = fromArea.f_didian.ToString();
            info.conversation = "JieFuJiPin";
        }
        else if (npc.f_name.Equals(diziid2))
        {
            // The second disciple's dialogue gets both route[1] and route[2], the latter being
            // where the escort NPC waits.
            M_Area fromArea = M_Area.FindEntity(entity => entity.f_name.Equals(_routes[_renwu.f_intparam1][1]));
            M_Area toArea = M_Area.FindEntity(entity => entity.f_name.Equals(_routes[_renwu.f_intparam1][2]));

            // 与丐帮弟子聊天
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["zhujuexing"] = zhujue.f_xing;
            info.variables["pos1"] = fromArea.f_didian.ToString();
            info.variables["pos2"] = toArea.f_didian.ToString();
            info.conversation = "JieFuJiPin";
        }
        else if (npc.f_name.Equals(_renwu.f_missiontarget))
        {
            // The escort NPC is found by the name that Create saved in f_missiontarget, and its
            // sect is shown through ToShowString.
            M_Npc jinqian = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));

            info.variables["mission_step"] = _renwu.f_step;
            info.variables["targetmenpai"] = jinqian.f_menpai.ToShowString();
            info.conversation = "JieFuJiPin";
        }
    }

    /// <summary>
    /// Builds a new quest. It picks a random route, creates the escort from a random qualifying
    /// template along with two disciple copies, and then makes the record at step 1 with a reward
    /// of 300 contribution. For example, routeId 6 puts the first disciple at gs_cj, the second at
    /// thd_rk and the escort at ly_fld.
    /// </summary>
    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        // Inclusive gongli bounds for choosing the escort template; only male templates from 20000
        // to 30000 qualify, and at least one must match for db[ridx] to exist.
        Vector2Int sheng = new Vector2Int(20000, 30000);
        int rewardvalue = 300;
        // The integer Range excludes its upper bound, so routeId is 0 to 11 for the 12 rows.
        int routeId = UnityEngine.Random.Range(0, _routes.Length);
        string[] route = _routes[routeId];

        List<M_NpcGongLi> db = M_NpcGongLi.FindEntities(
            entity =>
            {
                return ((entity.f_gongli.CompareTo(sheng.x) >= 0)
                && (entity.f_gongli.CompareTo(sheng.y) <= 0)
                && (entity.f_sex.Equals(Sex.男)));
            });
        int ridx = UnityEngine.Random.Range(0, db.Count);
        M_Npc jinqian = db[ridx].createNPC();
        jinqian.f_isescape = true;
        jinqian.f_isteammate = false;
        jinqian.f_isjiaotou = false;
        jinqian.f_type = JueSeType.任务NPC红;
        jinqian.f_xing = "大内";
        jinqian.f_ming = "高手";
        // The escort's f_name is saved as f_missiontarget below, and that is how Check and
        // ReceiveMsg find this NPC later.
        jinqian.f_area = route[2];

        // Both disciples are duplicates of one existing NPC under the fixed ids. The first starts
        // with f_isescape false and the second with true, and ReceiveMsg swaps these flags as the
        // stages advance.
        M_Npc source = M_Npc.FindEntity(entity => entity.f_name.Equals("丐帮弟子1"));
        M_Npc gaibang1 = source.Duplicate(diziid1);
        gaibang1.f_isescape = false;
        gaibang1.f_type = JueSeType.任务NPC橙;
        gaibang1.f_area = route[0];

        M_Npc gaibang2 = source.Duplicate(diziid2);
        gaibang2.f_isescape = true;
        gaibang2.f_type = JueSeType.任务NPC橙;
        gaibang2.f_xing = "受伤的";
        gaibang2.f_ming = "丐帮弟子";
        gaibang2.f_area = route[1];

        // The opening text names route[0], the first disciple's area, as the place the valuables
        // leave from.
        M_Area jiucanArea = M_Area.FindEntity(entity=>entity.f_name.Equals(route[0]));

        string desc = "收到线报，阉党九千岁正派人押运一批价值十万两金银财宝从[em6]"+jiucanArea.f_didian.ToString()+ "[/em6]而出，你带一批兄弟去把那财宝劫了回来分给穷苦百姓。";
        string detail = "前往<color=#A0373A>"+ jiucanArea.f_didian.ToString() + "</color>将阉党押运的金银财宝劫走。";

        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.门派任务;
        renwu.f_questtype = QuestType.门派_丐帮_劫富济贫;
        renwu.f_renwuname = "门派任务";
        renwu.f_qixian = 1;
        renwu.f_detail = detail;
        renwu.f_reward = rewardvalue + "门派贡献";
        renwu.f_missiontarget = jinqian.f_name;
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.贡献值;
        renwu.f_rewardvalue = rewardvalue;
        renwu.f_step = 1;
        // The route index is kept in the record so it survives reloads; every later _routes lookup
        // goes through it.
        renwu.f_intparam1 = routeId;
        info.variables["menpaimissiondesc"] = desc;
        info.variables["mission_step"] = 1;

        _renwu = renwu;
        _renwu.f_isnew = true;

        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    /// <summary>
    /// Expires the quest with a penalty of a third of the reward, capped at the player's current
    /// contribution, then deletes the three NPCs and the record and returns true. With a reward of
    /// 300, integer division gives 100; a player holding 40 contribution loses 40 and ends at 0.
    /// </summary>
    public bool NextYear()
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        M_Npc jinqian = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
        M_Npc gaibang1 = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid1));
        M_Npc gaibang2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid2));

        int jfvalue = Mathf.RoundToInt(_renwu.f_rewardvalue / 3);
        jfvalue = Mathf.Min(zhujue.f_gongxian, jfvalue);
        // jfvalue is 0 when the player has no contribution, so no result entry is opened.
        if (jfvalue > 0)
        {
            GameResult.Begin();
            zhujue.f_gongxian -= jfvalue;
            if (zhujue.f_gongxian < 0)
            {
                zhujue.f_gongxian = 0;
            }
            GameResult.Append("门派贡献 -" + jfvalue, ResultType.BAD);
        }
        gaibang1.Delete(true);
        gaibang2.Delete(true);
        jinqian.Delete(true);

        _renwu.Delete();

        Top.UpdateTop();
        GameMiddle.JiYaoAlert();

        _isDelete = true;

        return true;
    }

    /// <summary>
    /// Each message string selects one branch, and strings that match no branch only reload the
    /// record and look up the escort NPC.
    /// </summary>
    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        M_Npc jinqian = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));

        // Step 1 to 2: the first disciple's f_isescape is set and the second's is cleared, and the
        // detail text now points at route[1].
        if (msg.message.Equals("劫富济贫跟踪1")) // 和第一个丐帮弟子聊完
        {
            M_Npc gaibang = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid1));
            M_Npc gaibang2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid2));
            gaibang.f_isescape = true;
            gaibang2.f_isescape = false;

            M_Area toArea = M_Area.FindEntity(entity=>_routes[_renwu.f_intparam1][1].Equals(entity.f_name));

            _renwu.f_detail = "继续前往<color=#A0373A>" + toArea.f_didian.ToString() + "</color>追赶阉党押运的金银财宝。";
            _renwu.f_step = 2;
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
        }
        else if (msg.message.Equals("劫富济贫跟踪2")) // 和第二个丐帮弟子聊完
        {
            // Step 2 to 3: the second disciple's flag is set and the escort's flag is cleared; the
            // detail text now names route[2].
            M_Npc gaibang2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid2));

            gaibang2.f_isescape = true;
            jinqian.f_isescape = false;

            M_Area toArea = M_Area.FindEntity(entity => _routes[_renwu.f_intparam1][2].Equals(entity.f_name));
            _renwu.f_detail = "前往<color=#A0373A>" + toArea.f_didian.ToString() + "</color>将阉党押运的金银财宝劫走。";
            _renwu.f_step = 3;
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
        }
        else if (msg.message.Equals("劫富济贫战斗开始"))
        {
            // Opens a 3v3 fight against the escort, passing the same string that the next branch
            // matches.
            GameBattle.Quest_3v3(jinqian, "劫富济贫战斗");
        }
        else if (msg.message.Equals("劫富济贫战斗"))
        {
            // Battle result: one xingdongli is spent either way. A true boolParam moves to step 10
            // and names the issuing NPC in the detail text; a false one sets step 4, shows that
            // step's dialogue, and then deletes the NPCs and the record.
            M_Npc gaibang = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid1));
            M_Npc gaibang2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid2));
            zhujue.f_xingdongli--;
            jinqian.f_isescape = true;
            if (msg.boolParam)
            {
                _renwu.f_step = 10;

                M_Npc yinmiao = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_faqijuese));

                _renwu.f_detail = "已成功劫走财宝，向" + yinmiao.f_xing + yinmiao.f_ming + "报告任务。";
                _renwu.f_isnew = true;
                GameMiddle.JiYaoAlert();
            }
            else
            {
                _renwu.f_step = 4;
            }
            // The conversation starts with the escort before any deletion, so on a loss the NPC
            // still exists when the dialogue opens.
            info.conversation = "JieFuJiPin";
            info.variables["mission_step"] = _renwu.f_step;

            if (msg.boolParam)
            {
                GameDialogue.StartConversation(jinqian, info);
            }
            else
            {
                GameDialogue.StartConversation(jinqian, info);
            }

            if (!msg.boolParam)
            {
                gaibang.Delete(true);
                gaibang2.Delete(true);
                jinqian.Delete(true);

                _renwu.Delete();

                GameMiddle.JiYaoAlert();
                _isDelete = true;
            }

            // The save runs after both outcomes so the new step or the deletions persist.
            DB.Save();
            Top.UpdateTop();
        }
        else if (msg.message.Equals("门派奖励"))
        {
            // Hand-in pays f_rewardvalue contribution and a bonus item, then removes the NPCs and
            // the record.
            M_Npc gaibang = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid1));
            M_Npc gaibang2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid2));

            GameResult.Begin();
            zhujue.f_gongxian += _renwu.f_rewardvalue;
            GameResult.Append("获得了 " + _renwu.f_rewardvalue + " 点门派贡献", ResultType.GOOD);

            int r = UnityEngine.Random.Range(0, 100);
            if (r < 100)
            {
                // r2 below 50 (half the values 0 to 99) picks the fifth rarity tier; otherwise the
                // fourth.
                int r2 = UnityEngine.Random.Range(0, 100);
                ItemRare rare = ItemRare.一阶;
                if (r2 < 50)
                {
                    rare = ItemRare.五阶;
                }
                else
                {
                    rare = ItemRare.四阶;
                }

                // Candidates are shop rows of that rarity in one of six item types with
                // f_chuxianjilv of at least 1; the list is indexed directly, so at least one row
                // must match.
                List<M_Shop> db = M_Shop.FindEntities(
                    entity =>
                    {
                        if (entity.f_rare.Equals(rare))
                        {
                            if (entity.f_type.Equals(ItemType.琴谱)
                                || entity.f_type.Equals(ItemType.棋谱)
                                || entity.f_type.Equals(ItemType.书法)
                                || entity.f_type.Equals(ItemType.绘画)
                                || entity.f_type.Equals(ItemType.茶类)
                                || entity.f_type.Equals(ItemType.酒类))
                            {
                                return entity.f_chuxianjilv >= 1;
                            }
                        }
                        return false;
                    });

                M_Shop shopitem = db[UnityEngine.Random.Range(0, db.Count)];
                M_GItem item = M_GItem.FindEntity(entity => entity.f_name.Equals(shopitem.f_daojuname));

                // The upper bound is exclusive, so qty is 1 or 2.
                int qty = UnityEngine.Random.Range(1, 3);

                item.AddToXingNang("ZhuJue", qty);

                GameResult.Append("获得了「" + item.f_chnname + "」×" + qty, ResultType.GOOD);
            }

            gaibang.Delete(true);
            gaibang2.Delete(true);
            jinqian.Delete(true);

            _renwu.Delete();
            DB.Save();

            Top.UpdateTop();
            GameMiddle.JiYaoAlert();

            _isDelete = true;

            // Clears the same four keys that Check wrote for the slot it claimed.
            info.variables["mission_step" + _missionId] = 0;
            info.variables["mission" + _missionId] = "";
            info.variables["questentrance" + _missionId] = "";
            info.variables["mission_param" + _missionId] = "";
        }
        else if (msg.message.Equals("结束门派任务"))
        {
            // Abandon: deletes the NPCs and the record and saves, with no penalty and no reward.
            M_Npc gaibang = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid1));
            M_Npc gaibang2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid2));

            gaibang.Delete(true);
            gaibang2.Delete(true);
            jinqian.Delete(true);

            _renwu.Delete();
            DB.Save();

            Top.UpdateTop();

            _isDelete = true;
        }
    }
}
