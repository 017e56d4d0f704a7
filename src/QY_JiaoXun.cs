/*
 * Runs a love quest of the 教训 kind, in which one NPC asks for help teaching a named NPC in a given
 * place a lesson, fought as a 2v1 battle alongside the asker. Create builds a new M_RenWu record
 * from the M_QingYuan row and opens the quest dialogue, while Init attaches an existing record
 * instead. Check registers the mission in a free dialogue slot when the target NPC is met at step
 * 2. ReceiveMsg moves the step on battle start, battle result, failure, acceptance, reward, and
 * party join or leave messages. Both reload the record by its generated name and persist changes
 * through DB.Save.
 */
using BansheeGz.BGDatabase;
using UnityEngine;

public class QY_JiaoXun:Quest
{
    // 任务叙事者
    M_RenWu _renwu = null;
    // 是否要删除
    bool _isDelete = false;
    
    
    /// <summary>
    /// Reading this has a side effect: once the record is missing or deleted it also sets
    /// _isDelete, so isDelete reads true from then on.
    /// </summary>
    public bool isValid
    {
        get
        {
            if (this._renwu == null || this._renwu.IsDeleted)
            {
                this._isDelete = true;
                return false;
            }
            return true;
        }
    }

    public bool isDelete
    {
        get
        {
            return _isDelete;
        }
    }
    
    
    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_ZhuJue.GetEntity(0);
        
        // Lookups by f_name: the love-quest row named by questInfo.stringParam supplies the target
        // NPC and the reward item, and the target's f_area gives the place name used in the text.
        M_QingYuan qingYuan = M_QingYuan.FindEntity((M_QingYuan entity)=>entity.f_name.Equals(questInfo.stringParam));
        
        M_Npc target = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(qingYuan.f_missiontarget));

        M_GItem item = M_GItem.FindEntity((M_GItem entity) => entity.f_name.Equals(qingYuan.f_reward));

        M_Area area = M_Area.FindEntity((M_Area entity) => entity.f_name.Equals(target.f_area));
        
        string detail = "帮助<color=#A0373A>"+questInfo.npc.f_xing+questInfo.npc.f_ming+"</color>教训一下<color=#A0373A>"+area.f_didian+"的"+target.f_xing+target.f_ming+"</color>。";

        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.情缘任务;
        renwu.f_questtype = QuestType.情缘_教训;
        renwu.f_renwuname = questInfo.npc.f_xing+questInfo.npc.f_ming+"的心愿";
        renwu.f_qixian = -99;
        renwu.f_detail = detail;
        renwu.f_reward = item.f_chnname;
        renwu.f_missiontarget = qingYuan.f_missiontarget;
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.物品;
        renwu.f_rewarditem = qingYuan.f_reward;
        renwu.f_rewardvalue = 1;
        renwu.f_strparam2 = qingYuan.f_name;
        // The record starts at step 2 while the dialogue variables below carry step 1; Check only
        // registers the mission slot when the record is at step 2.
        renwu.f_step = 2;
        DB.Save();
        this._renwu = renwu;
        
        info.variables["quest_entrance"] = "QingYuan_JiaoXun";
        info.variables["mission_step"] = 1;
        info.variables["missiontarget"] = area.f_didian+"的"+target.f_xing+target.f_ming;

        this._renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }
    
    public void Init(M_RenWu renwu)
    {
        this._renwu = renwu;
    }
    
    
    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        // Reloads the record by name so values saved by ReceiveMsg are seen; while f_valid is
        // false (after 离队) nothing is registered.
        this._renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(this._renwu.f_name));
        if (!this._renwu.f_valid)
        {
            return;
        }
        M_Npc faqiren = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(this._renwu.f_faqijuese));
        if (npc.f_name.Equals(this._renwu.f_missiontarget) && this._renwu.f_step == 2)
        {
            // Takes the first of slots 1 to 6 whose mission key is absent; for example, with
            // mission1 and mission2 present it fills slot 3. If all six exist, nothing is written
            // and _missionId keeps its previous value.
            for (int i = 1; i < 7; i++)
            {
                if (!info.variables.ContainsKey("mission"+i))
                {
                    this._missionId = i;
                    info.variables["mission"+i] = this._renwu.f_renwuname;
                    info.variables["questentrance"+i] = "QingYuan_JiaoXun";
                    info.variables["mission_step"+i] = 2;
                    info.variables["mission_param"+i] = faqiren.f_name;

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Slot index chosen by Check; the failure and reward branches of ReceiveMsg blank the four
    /// slot keys under this index.
    /// </summary>
    private int _missionId;

    // 收到消息
    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        this._renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(this._renwu.f_name));
        
        M_ZhuJue mZhuJue = M_ZhuJue.GetEntity(0);

        M_Npc target = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(this._renwu.f_missiontarget));
        M_Npc faqiren = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(this._renwu.f_faqijuese));

        // An inactive quest only reacts to its initiator rejoining the party; every other message
        // is ignored until then.
        if (!this._renwu.f_valid)
        {
            if (msg.message.Equals("入队") && msg.npc.f_name.Equals(this._renwu.f_faqijuese))
            {
                this._renwu.f_valid = true;
                this._renwu.f_isnew = true;
                DB.Save();
                GameMiddle.JiYaoAlert();
            }
            
            return;
        }
        
        // 开始情缘战斗
        if (msg.message.Equals("情缘教训战斗开始") && msg.npc.f_name.Equals(this._renwu.f_missiontarget) && msg.stringParam.Equals(faqiren.f_name))
        {
            // The battle is tagged with the initiator's name, and the result message must carry
            // that same tag to match the next branch.
            GameBattle.Quest_2v1(faqiren, msg.npc, "情缘教训战斗"+faqiren.f_name);
        }else if (msg.message.Equals("情缘教训战斗"+faqiren.f_name) && msg.npc.f_name.Equals(this._renwu.f_missiontarget))
        {
            // 体力消耗
            mZhuJue.f_xingdongli--;
            // boolParam is the battle outcome: true moves to step 4 and exposes the reward's
            // display name, false moves to step 3. Either way, one action point is spent and the
            // initiator's conversation opens with the new step.
            if (msg.boolParam)
            {
                this._renwu.f_step = 4;
                M_GItem mGItem = M_GItem.FindEntity(entity => entity.f_name.Equals(this._renwu.f_rewarditem));
                info.variables["rewarditem"] = mGItem.f_chnname;
            }
            else
            {
                this._renwu.f_step = 3;
            }
            DB.Save();
            Top.UpdateTop();
            info.conversation = "QingYuan_JiaoXun";
            info.variables["mission_param"] = faqiren.f_name;
            info.variables["mission_step"] = this._renwu.f_step;
            GameDialogue.StartConversation(faqiren, info);
        }else if (msg.message.Equals("情缘教训失败") && msg.npc.f_name.Equals(this._renwu.f_faqijuese) && msg.stringParam.Equals(faqiren.f_name))
        {
            // Failure puts the record back to step 2, where Check can register the fight again,
            // and blanks the slot keys for _missionId.
            this._renwu.f_step = 2;
            DB.Save();
            info.variables["mission_step"+this._missionId] = 0;
            info.variables["mission"+this._missionId] = "";
            info.variables["questentrance" + this._missionId] = "";
            info.variables["mission_param" + this._missionId] =  "";
        }else if (msg.message.Equals("情缘教训接受") && msg.npc.f_name.Equals(this._renwu.f_faqijuese))
        {
            this._renwu.f_step = 2;
            DB.Save();
        }
        else if (msg.message.Equals("情缘教训奖励")&& msg.npc.f_name.Equals(this._renwu.f_faqijuese)  && msg.stringParam.Equals(faqiren.f_name))
        {
            GameResult.Begin();
            // Completion order: mark the love-quest row finished if it still exists, add one
            // reward item to the protagonist's bag, delete the record, then save once.
            M_QingYuan mQingYuan = M_QingYuan.FindEntity(entity => entity.f_name.Equals(this._renwu.f_strparam2));
            if (mQingYuan != null)
            {
                mQingYuan.f_isfinish = true;
            }
            
            M_GItem item = M_GItem.FindEntity(entity => entity.f_name.Equals(this._renwu.f_rewarditem));
            
            item.AddToXingNang("ZhuJue", 1);
            GameResult.Append("获得了 「"+item.f_chnname+"」",ResultType.GOOD);
            this._renwu.Delete();

            DB.Save();
            
            
            // 刷新
            Top.UpdateTop();
            
            GameMiddle.JiYaoAlert();
            
            // Through isDelete, this exposes that the wrapped record is gone; hasqingyuan is also
            // cleared for the dialogue.
            this._isDelete = true;
            info.variables["mission_step"+this._missionId] = 0;
            info.variables["mission"+this._missionId] = "";
            info.variables["questentrance" + this._missionId] = "";
            info.variables["mission_param" + this._missionId] =  "";
            info.variables["hasqingyuan"] = false;
        }else if (msg.message.Equals("离队") && msg.npc.f_name.Equals(this._renwu.f_faqijuese))
        {
            // Marks the quest inactive without deleting it; a later 入队 from the same initiator
            // restores it.
            this._renwu.f_valid = false;
            DB.Save();
            GameMiddle.JiYaoAlert();
        }
    }
    
    // 进入新的年份
    public bool NextYear()
    {
        
        // A year change never affects this quest.
        return false;
    }
}
