/*
 * Drives one main-story chapter through message strings. ReceiveMsg starts "ZhuXian4"
 * conversations and battles, and each battle is given the name of the message branch that handles
 * its result. msg.boolParam then either advances f_step and starts the next conversation, or shows
 * the game-over window. The chain runs 主线4开始, 出发 (step 2), 战斗1 (step 3), 战斗2 (step 4), 战斗3 (step
 * 5), then 结束, which deletes the entity. Unlike the two quest classes before it, isValid also
 * reports f_valid, and NextYear counts f_qixian down.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using UnityEngine;

public class QZ_Four : Quest
{
    private M_RenWu _renwu;
    private bool _isDelete;

    public bool isValid
    {
        get
        {
            if (_renwu == null || _renwu.IsDeleted)
            {
                _isDelete = true;
                return false;
            }

            // A live entity with f_valid false also reads as invalid, but only a missing or
            // deleted one sets _isDelete.
            return _renwu.f_valid;
        }
    }

    public bool isDelete
    {
        get { return _isDelete; }
    }


    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        //检查不接受任务数据
    }

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_RenWu renWu = M_RenWu.NewEntity();
        renWu.f_name = ID.create().ToString();
        renWu.f_missiontype = MissionType.主线任务;
        renWu.f_questtype = QuestType.主线_4;
        renWu.f_renwuname = "迎战金轮明王";
        // Each NextYear call takes one off this, so it reaches 0 after 15 calls.
        renWu.f_qixian = 15;
        renWu.f_detail = "于<color=#A0373A>55岁</color>时击退<color=#A0373A>金轮明王</color>，阻止他入侵中原。推荐功力<color=#A0373A>36000</color>。";
        renWu.f_reward = "";
        // Holds the same string as the message that the first ReceiveMsg branch matches.
        renWu.f_missiontarget = "主线4开始";
        renWu.f_faqijuese = questInfo.npc.f_name;
        renWu.f_isfinish = false;
        renWu.f_valid = true;
        renWu.f_rewardtype = RewardType.物品;
        renWu.f_rewarditem = "";
        renWu.f_rewardvalue = 1;
        renWu.f_step = 1;
        _renwu = renWu;

        _renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
	{
        _renwu = renwu;
	}

    public bool NextYear()
    {
        // Looks the entity up again by name before decrementing, so the change lands on the
        // current copy. It always returns false.
        _renwu = M_RenWu.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_name); });
        _renwu.f_qixian--;
        return false;
    }

    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        var zhuJue = M_ZhuJue.GetEntity(0);
        //从掌门处触发对话
        if (msg.message.Equals("主线4开始"))
        {
            // The speaker is the first NPC of the player's menpai that has f_isguanshiren set.
            var npc = M_Npc.FindEntity(entity => { return entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_isguanshiren; });
            info.conversation = "ZhuXian4";
            // Each branch sets conversation and mission_step on info before passing it to
            // StartConversation, so the dialogue opens at the matching step.
            info.variables["mission_step"] = 1;
            info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;
            info.variables["diwei"] = zhuJue.f_diwei.ToShowString();
            GameDialogue.StartConversation(npc, info);
        }
        //金轮明王剧情
        else if (msg.message.Equals("主线4出发"))
        {
            var npc = M_Npc.FindEntity(entity => { return entity.f_name.Equals("金轮明王"); });
            info.conversation = "ZhuXian4";
            _renwu.f_step = 2;
            info.variables["mission_step"] = 2;
            info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;
            GameDialogue.StartConversation(npc, info);
        }
        //使用主角进行战斗
        else if (msg.message.Equals("主线4战斗1开始"))
        {
            var npc = M_Npc.FindEntity(entity => { return entity.f_name.Equals("金轮明王"); });
            // The result name matches the message tested in the next branch.
            GameBattle.Quest_1v1(npc, "主线4战斗1");
        }
        else if (msg.message.Equals("主线4战斗1"))
        {
            var success = msg.boolParam;
            if (success)
            {
                var npc = M_Npc.FindEntity(entity => { return entity.f_name.Equals("金轮明王"); });
                _renwu.f_step = 3;
                info.conversation = "ZhuXian4";
                info.variables["mission_step"] = 3;
                info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;
                GameDialogue.StartConversation(npc, info);
            }
            else
            {
                //未通过关卡的制裁
                GameWindow.ShowGameOverWindow();
            }
        }
        //3v3战斗
        else if (msg.message.Equals("主线4战斗2开始"))
        {
            // The battle is fought against "霍青木高手", but on success the conversation is held with
            // "霍青木".
            var npc = M_Npc.FindEntity(entity => { return entity.f_name.Equals("霍青木高手"); });
            GameBattle.Quest_3v3(npc, "主线4战斗2");
        }
        else if (msg.message.Equals("主线4战斗2"))
        {
            var success = msg.boolParam;
            if (success)
            {
                var npc = M_Npc.FindEntity(entity => { return entity.f_name.Equals("霍青木"); });
                _renwu.f_step = 4;
                info.conversation = "ZhuXian4";
                info.variables["mission_step"] = 4;
                info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;
                GameDialogue.StartConversation(npc, info);
            }
            else
            {
                //未通过关卡的制裁
                GameWindow.ShowGameOverWindow();
            }
        }
        //再次3v3战斗
        else if (msg.message.Equals("主线4战斗3开始"))
        {
            var npc = M_Npc.FindEntity(entity => { return entity.f_name.Equals("霍青木"); });
            var npc2 = M_Npc.FindEntity(entity => { return entity.f_name.Equals("霍青木高手"); });
            // npc2 is added twice, so the list holds three opponents for the list form of
            // Quest_3v3.
            List<M_Npc> m_npcs = new List<M_Npc>();
            m_npcs.Add(npc);
            m_npcs.Add(npc2);
            m_npcs.Add(npc2);
            GameBattle.Quest_3v3(m_npcs, "主线4战斗3");
        }
        else if (msg.message.Equals("主线4战斗3"))
        {
            var success = msg.boolParam;
            if (success)
            {
                var npc = M_Npc.FindEntity(entity => { return entity.f_name.Equals("霍青木"); });
                _renwu.f_step = 5;
                info.conversation = "ZhuXian4";
                info.variables["mission_step"] = 5;
                info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;
                GameDialogue.StartConversation(npc, info);
            }
            else
            {
                //未通过关卡的制裁
                GameWindow.ShowGameOverWindow();
            }
        }
        //剧情结束
        else if (msg.message.Equals("主线4结束"))
        {
            // Deletes the entity and latches _isDelete, then refreshes the journal page. Last, it
            // stores true under DBKey.IsClear through DB.SaveES2.
            _renwu.Delete();
            _isDelete = true;

            JiYaoPage.UpdateRenWu();
            GameMiddle.JiYaoAlert();
            DB.SaveES2(DBKey.IsClear, true);
        }
    }
}
