/*
 * Runs one sect quest in which the player visits one of two outside sects to coach its young
 * disciples, keeping all progress in the M_RenWu record held in _renwu. Create, or Init for an
 * existing record, must run first, because the other methods re-fetch the record by the f_name of
 * the current _renwu. f_step starts at 1, becomes 10 after a won fight and 3 after a lost one.
 * ReceiveMsg runs the coaching fight and pays or cancels the quest, Check passes dialogue
 * variables to the issuer or the target, and NextYear ends the quest with a contribution penalty.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using BansheeGz.BGDatabase;

public class QM_ZhiDao : Quest
{
    /// <summary>
    /// Backing quest record; it is null until Create or Init assigns it.
    /// </summary>
    private M_RenWu _renwu;
    /// <summary>
    /// Set when the quest ends or its record is gone; isValid also sets it.
    /// </summary>
    private bool _isDelete;
    /// <summary>
    /// Dialogue slot 1..6 claimed by Check and blanked on reward; it is held only in memory.
    /// </summary>
    private int _missionId;

    public bool isValid
    {
        get
        {
            // A missing or deleted record flags the quest for removal and reports it invalid.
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
        // Re-fetches the record by name so the fields read below are current.
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        // With step 10, the issuer claims the first slot whose mission key is absent; e.g. with
        // mission1 present, slot 2 is written and _missionId is 2. If all six are taken, nothing
        // changes.
        if (npc.f_name.Equals(_renwu.f_faqijuese) && _renwu.f_step == 10)
        {
            for (var i = 1; i <= 6; i++)
            {
                if (!info.variables.ContainsKey($"mission{i}"))
                {
                    _missionId = i;
                    info.variables[$"mission{i}"]       = "门派任务";
                    info.variables[$"questentrance{i}"] = "MenPaiRenWu";
                    info.variables[$"mission_step{i}"]  = 10;
                    info.variables[$"mission_param{i}"] = "";
                    return;
                }
            }
        }
        else if (npc.f_name.Equals(_renwu.f_missiontarget))
        {
            // At the target, the current step selects the ZhiDaoDiZi dialogue branch.
            info.variables["mission_step"]= _renwu.f_step;
            info.conversation             = "ZhiDaoDiZi";
        }
    }

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        var zhujue     = M_ZhuJue.GetEntity(0);

        // gongli is declared but the NPC query below does not use it.
        var gongli     = new Vector2Int(0, 50);
        var gongxian   = 120;
        var menpai     = MenPai.长风镖局;
        var title      = "镖头";
        var area       = "gs_cfbj";
        // Range(0, 2) yields 0 or 1, so each of the two sects, with its title and area, has an
        // even chance.
        var pick       = UnityEngine.Random.Range(0, 2);
        if (pick == 0)
        {
            menpai = MenPai.六扇门;
            title  = "捕头";
            area   = "ly_lsm";
        }

        // Candidates are male NPCs of type 普通, outside 少林寺, with f_diwei comparing at or below 护法;
        // at least one must exist for the random index.
        var npclist  = M_Npc.FindEntities(entity => entity.f_type.Equals(JueSeType.普通) &&
                                                    !entity.f_menpai.Equals(MenPai.少林寺) &&
                                                    entity.f_diwei.CompareTo(DiWei.护法) <= 0 &&
                                                    entity.f_sex.Equals(Sex.男));
        var index    = UnityEngine.Random.Range(0, npclist.Count);
        // The chosen NPC is copied under a fresh ID, then retitled and moved into the picked sect
        // and area, so the source NPC is left unchanged.
        var target   = npclist[index].Duplicate(ID.create().ToString());
        target.f_isescape   = false;
        target.f_isteammate = false;
        target.f_isjiaotou  = false;
        target.f_type = JueSeType.任务NPC橙;
        target.f_ming = title;
        target.f_menpai = menpai;
        target.f_area = area;

        var xinglist = M_Xing.FindEntities(entity => !string.IsNullOrEmpty(entity.f_name));
        index        = UnityEngine.Random.Range(0, xinglist.Count);
        target.f_xing = xinglist[index].f_name;
        var desc = $"[em6]{menpai.ToShowString()}[/em6]的[em6]{target.f_xing}{target.f_ming}[/em6]日前委托本寺派人去指导一下他们的年轻弟子，这事就由你来办吧。";
        var missiondesc = $"前往<color=#A0373A>{menpai.ToShowString()}</color>指导<color=#A0373A>{target.f_xing}{target.f_ming}</color>的年轻弟子。";

        // Builds the persistent record linking the copied target and the issuing NPC, with a
        // reward of 120 contribution and step 1.
        var renwu            = M_RenWu.NewEntity();
        renwu.f_name         = ID.create().ToString();
        renwu.f_missiontype  = MissionType.门派任务;
        renwu.f_questtype    = QuestType.门派_少林_指导武功;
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

        // The offer conversation receives the description and step 1.
        info.variables["menpaimissiondesc"] = desc;
        info.variables["mission_step"]      = 1;

        _renwu         = renwu;
        _renwu.f_isnew = true;

        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    /// <summary>
    /// Deducts a third of the reward, capped at the player's current contribution; e.g. holding 15
    /// means at most 15 is taken. It then deletes the target and the record and always returns
    /// true.
    /// </summary>
    public bool NextYear()
    {
        _renwu      = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        var zhujue  = M_ZhuJue.GetEntity(0);

        var target  = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
        var gongxian= Mathf.RoundToInt(_renwu.f_rewardvalue / 3);
        gongxian    = Mathf.Min(zhujue.f_gongxian, gongxian);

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
        var npc     = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));

        if (msg.message.Equals("少林指导战斗开始"))
        {
            // The opponent is looked up as an NPC of type 龙套 in the target's sect; the battle
            // reports back under the tag "少林指导战斗".
            var enemy = M_Npc.FindEntity(entity => entity.f_menpai.Equals(npc.f_menpai) && entity.f_type.Equals(JueSeType.龙套));
            GameBattle.Quest_1v3(enemy, "少林指导战斗");
        }
        else if (msg.message.Equals("少林指导战斗"))
        {
            // Every fight decrements f_xingdongli and marks the target as escaped, whatever the
            // result.
            zhujue.f_xingdongli--;
            npc.f_isescape = true;
            // A win sets step 10 and rewrites the detail to name the issuer; a loss sets step 3.
            if (msg.boolParam)
            {
                _renwu.f_step = 10;
                var faqijuese= M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_faqijuese));
                _renwu.f_detail  = $"已顺利指导{npc.f_menpai.ToShowString()}的年轻弟子，向{faqijuese.f_xing}{faqijuese.f_ming}报告任务。";
                _renwu.f_isnew   = true;
                GameMiddle.JiYaoAlert();
            }
            else
            {
                _renwu.f_step = 3;
            }
            info.conversation             = "ZhiDaoDiZi";
            info.variables["mission_step"]= _renwu.f_step;
            // The conversation starts before any cleanup, so it still reads the step placed in
            // info.
            GameDialogue.StartConversation(msg.npc, info);

            // A loss deletes the target and the record right away, ending the quest unpaid.
            if (!msg.boolParam)
            {
                npc.Delete(true);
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
                // The tier is always 三阶 here, so roll does not affect the item.
                rare = ItemRare.三阶;
                
                // Only 三阶 items in the six listed categories with f_chuxianjilv of at least 1
                // qualify; the list must not be empty.
                var list = M_Shop.FindEntities(entity => entity.f_rare.Equals(rare) &&
                                                         ( entity.f_type.Equals(ItemType.琴谱)   ||
                                                           entity.f_type.Equals(ItemType.棋谱)   ||
                                                           entity.f_type.Equals(ItemType.书法)   ||
                                                           entity.f_type.Equals(ItemType.绘画)   ||
                                                           entity.f_type.Equals(ItemType.茶类)   ||
                                                           entity.f_type.Equals(ItemType.酒类) ) &&
                                                         entity.f_chuxianjilv >= 1);
                var shopitem = list[UnityEngine.Random.Range(0, list.Count)];
                var item = M_GItem.FindEntity(entity => entity.f_name.Equals(shopitem.f_daojuname));
                // Exclusive upper bound: the count is 1 or 2.
                var count = UnityEngine.Random.Range(1, 3);
                item.AddToXingNang("ZhuJue", count);
                GameResult.Append($"获得了「{item.f_chnname}」×{count}", ResultType.GOOD);
            }
            npc.Delete(true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;

            // Blanks the slot claimed in Check; the keys remain with empty or zero values.
            info.variables[$"mission_step{_missionId}"] = 0;
            info.variables[$"mission{_missionId}"]      = "";
            info.variables[$"mission_param{_missionId}"]= "";
            info.variables[$"questentrance{_missionId}"]= "";

        }
        else if (msg.message.Equals("结束门派任务"))
        {
            // Ends the quest without reward or penalty and deletes the target and the record.
            npc.Delete(true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;
        }
    }

}
