/*
 * Runs one sect quest in which the player must drive off a challenger outside their own sect's
 * area, keeping all progress in the M_RenWu record held in _renwu. Create, or Init for an existing
 * record, must run first, because Check, NextYear and ReceiveMsg re-fetch the record by the f_name
 * of the current _renwu. The quest moves through f_step: 1 when created, 10 after a won fight, 3
 * after a lost one. ReceiveMsg drives the fight and its outcome through message strings, Check
 * feeds dialogue variables to the issuer or the target NPC, and NextYear ends the quest with a
 * contribution penalty.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using BansheeGz.BGDatabase;

public class QM_YingZhan : Quest
{
    /// <summary>
    /// Backing quest record; it is null until Create or Init assigns it, and every other method
    /// dereferences it.
    /// </summary>
    private M_RenWu _renwu;
    /// <summary>
    /// Set when the quest ends or its record is gone; isValid also sets it as a side effect.
    /// </summary>
    private bool _isDelete;
    /// <summary>
    /// Dialogue slot 1..6 claimed by Check and blanked when the reward is paid; it lives only in
    /// this object, not in the record.
    /// </summary>
    private int _missionId;

    public bool isValid
    {
        get
        {
            // A missing or already deleted record marks the quest for removal before it reports
            // invalid.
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
        get { return _isDelete; }
    }

    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        // Re-fetches the record by name so the checks below read the database entity rather than a
        // possibly stale reference.
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        // After a won fight (step 10), talking to the issuer claims the first free slot among
        // mission1..mission6; e.g. if mission1 and mission2 exist, slot 3 is written and
        // _missionId becomes 3. If all six exist, nothing is written and _missionId keeps its old
        // value.
        if (npc.f_name.Equals(_renwu.f_faqijuese) && _renwu.f_step == 10)
        {
            for (var i = 1; i <= 6; i++)
            {
                if (!info.variables.ContainsKey($"mission{i}"))
                {
                    _missionId = i;
                    info.variables[$"mission{i}"]      = "门派任务";
                    info.variables[$"questentrance{i}"]= "MenPaiRenWu";
                    info.variables[$"mission_step{i}"] = 10;
                    info.variables[$"mission_param{i}"]= "";
                    break;
                }
            }
        }
        else if (npc.f_name.Equals(_renwu.f_missiontarget))
        {
            // Talking to the target instead hands the current step and the player's sect name to
            // the TiGuanTiaoZhan conversation.
            var zhujue = M_ZhuJue.GetEntity(0);
            info.variables["mission_step"]= _renwu.f_step;
            info.variables["menpai"]      = zhujue.f_menpai.ToShowString();
            info.conversation             = "TiGuanTiaoZhan";
        }
    }

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        var zhujue     = M_ZhuJue.GetEntity(0);
        var gongli     = new Vector2Int(4000, 7500);
        var gongxian   = 80;
        // Candidates have f_gongli in the inclusive range 4000..7500 and a sect different from the
        // player's; the index is drawn from [0, Count), so at least one must match.
        var npclist    = M_NpcGongLi.FindEntities(entity => entity.f_gongli.CompareTo(gongli.x) >= 0 && entity.f_gongli.CompareTo(gongli.y) <= 0 && !entity.f_menpai.Equals(zhujue.f_menpai));
        var m          = UnityEngine.Random.Range(0, npclist.Count);
        var target     = npclist[m].createNPC();
        target.f_isteammate  = false;
        target.f_isescape    = false;
        target.f_isjiaotou   = false;
        target.f_type        = JueSeType.任务NPC红;
        // The surname comes from any non-empty entry, and the given name is limited to entries
        // matching the target's sex.
        var xinglist   = M_Xing.FindEntities(entity => !string.IsNullOrEmpty(entity.f_name));
        m              = UnityEngine.Random.Range(0, xinglist.Count);
        target.f_xing  = xinglist[m].f_name;
        var minglist   = M_Ming.FindEntities(entity => entity.f_sex.Equals(target.f_sex));
        m              = UnityEngine.Random.Range(0, minglist.Count);
        target.f_ming  = minglist[m].f_name;

        var areaname = "";
        // The target is placed at the area tied to the player's own sect; a sect not listed here
        // leaves areaname at its initial value.
        switch (zhujue.f_menpai)
        {
            case MenPai.少林寺:  areaname = "sss_sm";  break;
            case MenPai.武当派:  areaname = "wds_jjc"; break;
            case MenPai.丐帮:   areaname = "gbzd_dm"; break;
            case MenPai.古墓派: areaname = "hsrm_gmrk"; break;
            case MenPai.逍遥派: areaname = "pmf_sm"; break;
            case MenPai.日月神教:   areaname = "hmy_sm"; break;
            case MenPai.五毒教: areaname = "mj_rk"; break;
        }
        target.f_area = areaname;
        var area             = M_Area.FindEntity(entity => entity.f_name.Equals(areaname));

        var desc             = $"有人在[em6]{area.f_chnname}[/em6]外不断寻衅挑事，挑战本派权威，你去处理一下，切记不可辱没本派名声。";
        var missiondesc      = $"将在<color=#A0373A>{area.f_chnname}</color>外寻衅挑事的人赶跑。";

        // Builds the persistent record linking the spawned target and the issuing NPC, with a
        // reward of 80 contribution (gongxian) and step 1.
        var renwu            = M_RenWu.NewEntity();
        renwu.f_name         = ID.create().ToString();
        renwu.f_missiontype  = MissionType.门派任务;
        renwu.f_questtype    = QuestType.门派_挑战;
        renwu.f_renwuname    = "门派任务";
        renwu.f_qixian       = 1;
        renwu.f_detail       = missiondesc;
        renwu.f_reward       = $"{gongxian}门派贡献";
        renwu.f_missiontarget= target.f_name;
        renwu.f_faqijuese    = questInfo.npc.f_name;
        renwu.f_isfinish     = false;
        renwu.f_valid        = true;
        renwu.f_rewardtype   = RewardType.贡献值;
        renwu.f_rewardvalue  = gongxian;
        renwu.f_step         = 1;

        // The offer conversation receives the long description and step 1.
        info.variables["menpaimissiondesc"]= desc;
        info.variables["mission_step"]     = 1;

        _renwu        = renwu;
        _renwu.f_isnew= true;
        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    /// <summary>
    /// Deducts a third of the reward, capped at what the player holds; e.g. with 10 contribution
    /// left, only 10 is taken. It then deletes the target NPC and the record and always returns
    /// true.
    /// </summary>
    public bool NextYear()
    {
        _renwu      = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        var zhujue  = M_ZhuJue.GetEntity(0);

        var target  = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
        var gongxian= Mathf.RoundToInt(_renwu.f_rewardvalue / 3);
        gongxian    = Mathf.Min(zhujue.f_gongxian, gongxian);

        // When the deduction is zero, no result entry is appended.
        if (gongxian > 0)
        {
            GameResult.Begin();
            zhujue.f_gongxian -= gongxian;
            if (zhujue.f_gongxian < 0)
            {
                zhujue.f_gongxian = 0;
            }
            GameResult.Append($"门派贡献 -{gongxian}", ResultType.BAD);
        }
        target.Delete(true);
        _renwu.Delete();
        Top.UpdateTop();
        GameMiddle.JiYaoAlert();
        _isDelete   = true;
        return true;
    }

    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        _renwu      = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        var zhujue  = M_ZhuJue.GetEntity(0);
        var target  = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));

        // The start message launches the battle under the tag "门派挑战战斗", which the next branch
        // handles with the win flag in msg.boolParam.
        if (msg.message.Equals("门派挑战开始"))
        {
            GameBattle.Quest_3v1(msg.npc, "门派挑战战斗");
        }
        else if (msg.message.Equals("门派挑战战斗"))
        {
            // Each fight decrements f_xingdongli and marks the target as escaped, whether it was
            // won or lost.
            zhujue.f_xingdongli--;
            target.f_isescape = true;

            // A win sets step 10 so Check lets the issuer take the report; a loss sets step 3.
            if (msg.boolParam)
            {
                _renwu.f_step = 10;
                var faqijuese= M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_faqijuese));
                _renwu.f_detail  = $"已完成赶走闹事之人，向{faqijuese.f_xing}{faqijuese.f_ming}报告任务。";
                _renwu.f_isnew   = true;
                GameMiddle.JiYaoAlert();
            }
            else
            {
                _renwu.f_step = 3;
            }
            info.conversation            = "TiGuanTiaoZhan";
            info.variables["mission_step"]= _renwu.f_step;
            info.variables["menpai"]     = zhujue.f_menpai.ToShowString();
            // The conversation starts before the loss cleanup below, so it already holds the step
            // value copied into info.
            GameDialogue.StartConversation(msg.npc, info);

            // A loss ends the quest at once: the target and the record are deleted with no reward.
            if (!msg.boolParam)
            {
                target.Delete(true);
                _renwu.Delete();
                _isDelete = true;
                GameMiddle.JiYaoAlert();
            }
            DB.Save();
            Top.UpdateTop();
        }
        else if (msg.message.Equals("门派奖励"))
        {
            GameResult.Begin();
            zhujue.f_gongxian += _renwu.f_rewardvalue;
            GameResult.Append($"获得了 {_renwu.f_rewardvalue} 点门派贡献", ResultType.GOOD);
            if (UnityEngine.Random.Range(0, 100) < 100)
            {
                var roll = UnityEngine.Random.Range(0, 100);
                var rare = ItemRare.一阶;
                // roll is 0..99, so 0..49 gives 三阶 and 50..99 gives 二阶, an even chance each.
                if (roll < 50)
                {
                    rare = ItemRare.三阶;
                }
                else
                {
                    rare = ItemRare.二阶;
                }
                // Only items of that tier in the six listed categories with f_chuxianjilv of at
                // least 1 qualify; one is picked at random, so the list must not be empty.
                var list = M_Shop.FindEntities(entity => entity.f_rare.Equals(rare) &&
                                                         (entity.f_type.Equals(ItemType.琴谱) ||
                                                          entity.f_type.Equals(ItemType.棋谱) ||
                                                          entity.f_type.Equals(ItemType.书法) || entity.f_type.Equals(ItemType.绘画) ||
                                                          entity.f_type.Equals(ItemType.茶类) || entity.f_type.Equals(ItemType.酒类)) && entity.f_chuxianjilv >= 1);
                var shopitem = list[UnityEngine.Random.Range(0, list.Count)];
                var item = M_GItem.FindEntity(entity => entity.f_name.Equals(shopitem.f_daojuname));
                // The upper bound is exclusive, so the player receives 1 or 2 of the item.
                var count = UnityEngine.Random.Range(1, 3);
                item.AddToXingNang("ZhuJue", count);
                GameResult.Append($"获得了「{item.f_chnname}」×{count}", ResultType.GOOD);
            }

            target.Delete(true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;

            // Blanks the slot that Check claimed; the keys stay in info.variables with empty or
            // zero values.
            info.variables[$"mission_step{_missionId}"]= 0;
            info.variables[$"mission{_missionId}"]     = "";
            info.variables[$"questentrance{_missionId}"]= "";
            info.variables[$"mission_param{_missionId}"]= "";

        }
        else if (msg.message.Equals("结束门派任务"))
        {
            // Ends the quest without reward or penalty, deleting the target and the record.
            target.Delete(true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;
        }
    }
}
