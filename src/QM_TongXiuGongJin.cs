/*
 * Runs one sect-quest instance: Create spawns a renamed female target NPC in one of four areas and
 * an M_RenWu record at step 1, and Init instead binds an already saved record. Check, NextYear and
 * ReceiveMsg first re-fetch that record by f_name, so _renwu must already be set. Talking to the
 * target feeds the step into the TongXiuGongJin conversation, and ReceiveMsg handles the 1v1
 * battle result. A win moves to step 10, and a loss moves to step 3 and deletes the quest. At step
 * 10 the issuer NPC gets a mission slot, the reward message pays out and cleans up, and NextYear
 * charges a penalty and deletes everything.
 */
using System.Collections.Generic;
using UnityEngine;
using BansheeGz.BGDatabase;
using System;
using DG.Tweening;
using System.Linq;

public class QM_TongXiuGongJin : Quest
{
    /// <summary>
    /// The record this quest drives. Create or Init sets it, and every later method re-reads it
    /// from the database by its f_name.
    /// </summary>
    private M_RenWu _renwu;
    /// <summary>
    /// Set whenever the record is deleted or found missing. isDelete exposes it to the owner of
    /// this quest.
    /// </summary>
    private bool _isDelete = false;
    /// <summary>
    /// The 1..6 slot index picked in Check at step 10. The reward branch clears that slot's
    /// variables, and it stays 0 until Check picks one.
    /// </summary>
    private int _missionId;

    public bool isValid
    {
        get
        {
            // A missing or already deleted record also sets _isDelete, so reading isValid alone
            // marks the quest for removal.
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

    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        // Re-reads the record so that fields changed elsewhere, such as f_step after a battle, are
        // current.
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        //方派弟子叙述任务完成情况
        if (npc.f_name.Equals(_renwu.f_faqijuese) && _renwu.f_step == 10) //校验是否反馈
        {
            // Takes the first of slots mission1..mission6 whose key is absent. If all six keys
            // already exist, nothing is written and _missionId keeps its previous value.
            for (int i = 1; i <= 6; i++)
            {
                if (!info.variables.ContainsKey("mission" + i))
                {
                    _missionId = i;
                    info.variables["mission" + i] = "门派任务";
                    info.variables["questentrance" + i] = "MenPaiRenWu";
                    info.variables["mission_step" + i] = _renwu.f_step;
                    info.variables["mission_param" + i] = "";
                    break;
                }
            }

           
        }
        else if (npc.f_name.Equals(_renwu.f_missiontarget))
        {
            // At the target NPC, the current step selects which part of the TongXiuGongJin
            // conversation runs.
            info.variables["mission_step"] = _renwu.f_step;
            info.conversation = "TongXiuGongJin";
        }
    }

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        // Both bounds are exclusive below, so only candidates with 5000 < f_gongli < 10000
        // qualify.
        Vector2Int shuxingyaoqiu = new Vector2Int(5000, 10000);
        int gongxian = 120;
        string[] areaids = new string[]{
            "hsrm_dls",
            "hsrm_zt",
            "hsrm_dzf",
            "hsrm_hbs"
        };
        // The index is drawn from npcs.Count, so at least one 古墓派 female NPC must fall in the
        // range.
        List<M_NpcGongLi> npcs = M_NpcGongLi.FindEntities(entity => (entity.f_menpai.Equals(MenPai.古墓派) && entity.f_gongli > shuxingyaoqiu.x && entity.f_gongli < shuxingyaoqiu.y && entity.f_sex.Equals(Sex.女)));
        int index = UnityEngine.Random.Range(0, npcs.Count);
        M_Npc targetnpc = npcs[index].createNPC();
        targetnpc.RandomName();
        targetnpc.f_type = JueSeType.任务NPC橙;
        // Picks the area uniformly from the four ids. Random.Range(int, int) excludes its upper
        // bound, so index 0..3 is drawn.
        targetnpc.f_area = areaids[UnityEngine.Random.Range(0, areaids.Length)];

        // The chosen area id must exist in M_Area, because both message strings below read its
        // fields.
        M_Area targetarea = M_Area.FindEntity(entity => entity.f_name.Equals(targetnpc.f_area));
        //交互信息，显示在右下角
        string missionmsg = "本派武功讲求二人同练，互为臂助。位于[em6]"
            + targetarea.f_didian.ToString() + targetarea.f_chnname
            + "[/em6]的本门弟子[em6]" + targetnpc.f_xing + targetnpc.f_ming
            + "[/em6]的武功现在陷入了瓶颈，你去助她一臂之力吧。";
        //任务日志信息
        string missionLog = "前往<color=#A0373A>" + targetarea.f_didian.ToString() + targetarea.f_chnname + "</color>帮助<color=#A0373A>"
            + targetnpc.f_xing + targetnpc.f_ming + "</color>突破武学瓶颈。";

        // f_missiontarget and f_faqijuese store NPC names, which Check compares against the
        // speaking NPC. f_rewardvalue holds the same 120 that the reward branch pays out.
        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.门派任务;
        renwu.f_questtype = QuestType.门派_古墓_同修共进;
        renwu.f_renwuname = "门派任务";
        renwu.f_qixian = 1;
        renwu.f_detail = missionLog;
        renwu.f_reward = gongxian + "门派贡献";
        renwu.f_missiontarget = targetnpc.f_name;
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.贡献值;
        renwu.f_rewardvalue = gongxian;
        renwu.f_step = 1;
        info.variables["menpaimissiondesc"] = missionmsg;
        info.variables["mission_step"] = 1;
        _renwu = renwu;
        _renwu.f_isnew = true;

        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    public bool NextYear()
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));

        // Penalty for an unfinished quest: 120 / 3 = 40, capped at the current f_gongxian. With 25
        // held the charge is 25, and with 0 held nothing is appended.
        int delta = Mathf.RoundToInt(_renwu.f_rewardvalue / 3);
        delta = Mathf.Min(zhujue.f_gongxian, delta);
        if (delta > 0)
        {
            GameResult.Begin();
            zhujue.f_gongxian -= delta;
            if (zhujue.f_gongxian < 0)
            {
                zhujue.f_gongxian = 0;
            }
            GameResult.Append("门派贡献 -" + delta, ResultType.BAD);
        }

        // Removes both the spawned target and the record, so the return of true follows the
        // cleanup.
        target.Delete(true);
        _renwu.Delete();
        Top.UpdateTop();
        GameMiddle.JiYaoAlert();
        _isDelete = true;

        return true;
    }

    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
        if (msg.message.Equals("同修共进战斗开始"))
        {
            // The tag passed here matches the next branch, which handles the battle outcome.
            GameBattle.Quest_1v1(npc, "同修共进战斗");
            return;
        }
        else if (msg.message.Equals("同修共进战斗"))
        {
            // One f_xingdongli is spent whatever the result, and the target's f_isescape is set in
            // both cases.
            zhujue.f_xingdongli--;
            npc.f_isescape = true;
            if (msg.boolParam)
            {
                _renwu.f_step = 10;
                M_Npc qiuqiunpc = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_faqijuese));
                _renwu.f_detail = "已顺利帮助" + npc.f_xing + npc.f_ming + "突破武学瓶颈，向" + qiuqiunpc.f_xing + qiuqiunpc.f_ming + "报告任务。";
                _renwu.f_isnew = true;
                GameMiddle.JiYaoAlert();
            }
            else
            {
                // On a loss the step becomes 3. The conversation below then starts before the
                // target and record are deleted.
                _renwu.f_step = 3;
            }
            info.conversation = "TongXiuGongJin";
            info.variables["mission_step"] = _renwu.f_step;
            GameDialogue.StartConversation(msg.npc, info);

            if (!msg.boolParam)
            {
                npc.Delete(true);
                _renwu.Delete();
                _isDelete = true;
                GameMiddle.JiYaoAlert();
            }
            // Saving after the deletions persists both the win state (step 10) and the loss
            // cleanup.
            DB.Save();
            Top.UpdateTop();
            return;
        }
        else if (msg.message.Equals("门派奖励"))
        {
            GameResult.Begin();
            zhujue.f_gongxian += _renwu.f_rewardvalue;
            GameResult.Append("获得了 " + _renwu.f_rewardvalue + " 点门派贡献", ResultType.GOOD);
            if (UnityEngine.Random.Range(0, 100) < 100)
            {
                int baoshitype = UnityEngine.Random.Range(0, 100);
                ItemRare rare = ItemRare.一阶;
                rare = ItemRare.三阶;
                // Candidates are 三阶 rows of the six listed item types with f_chuxianjilv >= 1. One
                // is picked at random, and Random.Range(1, 3) adds 1 or 2 of it.
                List<M_Shop> shopitems = M_Shop.FindEntities(entity =>
                entity.f_rare.Equals(rare) &&
                (entity.f_type.Equals(ItemType.琴谱) ||
                entity.f_type.Equals(ItemType.棋谱) ||
                entity.f_type.Equals(ItemType.书法) ||
                entity.f_type.Equals(ItemType.绘画) ||
                entity.f_type.Equals(ItemType.茶类) ||
                entity.f_type.Equals(ItemType.酒类)) &&
                entity.f_chuxianjilv >= 1
                );

                M_Shop shopitem = shopitems[UnityEngine.Random.Range(0, shopitems.Count)];
                M_GItem item = M_GItem.FindEntity(entity => entity.f_name.Equals(shopitem.f_daojuname));
                int num = UnityEngine.Random.Range(1, 3);
                item.AddToXingNang("ZhuJue", num);
                GameResult.Append("获得了「" + item.f_chnname + "」×" + num, ResultType.GOOD);
            }
            // After paying out, the target and record are removed and the quest is flagged for
            // deletion.
            npc.Delete(true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;
            // Blanks the slot that Check filled. The keys remain present with empty values.
            info.variables["mission_step" + _missionId] = 0;
            info.variables["mission" + _missionId] = "";
            info.variables["questentrance" + _missionId] = "";
            info.variables["mission_param" + _missionId] = "";

        }
        else if (msg.message.Equals("结束门派任务"))
        {
            // Abandoning removes the target and record without any reward or penalty.
            npc.Delete(true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;
        }
    }

}
