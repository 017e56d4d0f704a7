/*
 * Tracks an injury as a timed quest. Create builds and saves a quest record whose deadline and
 * text come from the injury in QuestInfo, and Init reattaches an existing record. NextYear counts
 * the deadline down, and ReceiveMsg closes the quest once the linked injury no longer exists. The
 * record's f_missiontarget holds the injury's f_name, and _isDelete tells callers the quest has
 * ended.
 */
using System;
using UnityEngine;

public class QS_ShangBing : Quest
{
    private M_RenWu _renwu;

    private bool _isDelete = false;
    public bool isValid
    {
        get
        {
            // Reading isValid has a side effect: a missing or deleted record marks the quest as
            // deleted, so isDelete can become true without NextYear or ReceiveMsg running.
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
        
    }

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_ShangBing shangbing = questInfo.shangBing;

        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.伤病;
        renwu.f_questtype = QuestType.伤病;

        renwu.f_renwuname = "<color=#A0373A>伤病</color>";
        renwu.f_qixian = shangbing.f_nianxian;
        renwu.f_detail = "你的<color=#A0373A>" + shangbing.f_buwei.ToString() + "</color>受了<color=#A0373A>" + shangbing.f_type.ToString()
            + "</color>，请在" + shangbing.f_nianxian + "年内去<color=#A0373A>大理药王庄</color>找<color=#A0373A>胡青藤</color>治疗，否则后患无穷。";
        renwu.f_reward = "";

        // The injury is found again later by this name, so the two records stay joined only
        // through f_name.
        renwu.f_missiontarget = shangbing.f_name;
        renwu.f_faqijuese = "ZhuJue";
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.金币;
        renwu.f_rewardvalue = 0;
        renwu.f_step = 1;
        DB.Save();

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
        // Reloads the record by name before use, so Create or Init must have set _renwu first.
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        M_ShangBing shangbing = M_ShangBing.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));

        // Years left fall by one and are copied back onto the injury; a record at 1 reaches 0 and
        // is deleted this year.
        _renwu.f_qixian--;
        shangbing.f_nianxian = _renwu.f_qixian;
        if (_renwu.f_qixian <= 0)
        {
            _renwu.Delete();
            _isDelete = true;
            GameMiddle.JiYaoAlert();
            
        }
        else
        {
            _renwu.f_detail = "你的<color=#A0373A>" + shangbing.f_buwei.ToString() + "</color>受了<color=#A0373A>" + shangbing.f_type.ToString()
            + "</color>，请在" + _renwu.f_qixian + "年内去<color=#A0373A>大理</color>找<color=#A0373A>胡青藤</color>治疗，否则后患无穷。";
        }

        
        return false;
    }

    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        M_ShangBing shangbing = M_ShangBing.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));

        // Only these three messages can close the quest, and only when the injury record is gone
        // or deleted; otherwise nothing changes.
        if(msg.message.Equals("治疗")||msg.message.Equals("服用丹药")||msg.message.Equals("消除负面"))
        {
            if(shangbing == null || shangbing.IsDeleted)
            {
                _renwu.Delete();
                _isDelete = true;
                GameMiddle.JiYaoAlert();
            }
        }
    }
}
