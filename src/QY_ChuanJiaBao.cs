/*
 * Runs a one-time 情缘 quest in which the player recovers an NPC's heirloom. Create spawns a
 * placeholder "宝物" NPC in the target area and an M_RenWu record at step 2. Check opens the
 * heirloom dialogue when the player reaches that placeholder. ReceiveMsg drives the fight, the
 * reward, and leaving or rejoining the team. The record keeps the placeholder in f_missiontarget,
 * the opponent in f_strparam1 and the M_QingYuan entry in f_strparam2.
 */
using System.Collections.Generic;
using UnityEngine;

public class QY_ChuanJiaBao : Quest
{
    private M_RenWu _renwu;
    private bool _isDelete;
    public bool isValid
    {
        get 
        {
            // Only a missing or deleted record ends this quest; a record whose f_valid is false
            // still counts as valid, so a paused quest survives until the issuer rejoins.
            if(_renwu == null || _renwu.IsDeleted)
            {
                _isDelete = true;
                return false;
            }
            return true;
        }
    }
    
    public bool isDelete
    {
        get { return _isDelete; }
    }

    public void Create(QuestInfo questInfo,QuestDialogueInfo info)
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        // questInfo.stringParam names the M_QingYuan entry. Its f_missiontarget is an area,
        // f_strparam1 is the opponent NPC, and f_reward is the item given at the end.
        M_QingYuan qingYuan = M_QingYuan.FindEntity(x => x.f_name.Equals(questInfo.stringParam));
        M_Area targetArea = M_Area.FindEntity(x => x.f_name.Equals(qingYuan.f_missiontarget));
        M_Npc target = M_Npc.FindEntity(x => x.f_name.Equals(qingYuan.f_strparam1));
        M_GItem reward = M_GItem.FindEntity(x => x.f_name.Equals(qingYuan.f_reward));
        
        // 创作敌方NPC
        M_Npc enemyNPC = M_Npc.NewEntity();
        // The placeholder NPC stands for the heirloom; talking to it is what Check reacts to.
        enemyNPC.f_name = ID.create().ToString();
        enemyNPC.f_isescape = false;
        enemyNPC.f_type = JueSeType.任务互动红;
        enemyNPC.f_area = targetArea.f_name;
        enemyNPC.f_xing = "宝";
        enemyNPC.f_ming = "物";
        enemyNPC.f_touxiang = "BaoWu";

        string detail = $"前往<color=#A0373A>{targetArea.f_didian}</color>帮助<color=#A0373A>{questInfo.npc.f_xing}{questInfo.npc.f_ming}</color>找回传家宝。";

        M_RenWu renWu = M_RenWu.NewEntity();
        renWu.f_name = ID.create().ToString();
        renWu.f_missiontype = MissionType.情缘任务;
        renWu.f_questtype = QuestType.情缘_传家宝;
        renWu.f_renwuname = $"{questInfo.npc.f_xing}{questInfo.npc.f_ming}的心愿";
        renWu.f_qixian = -99;
        renWu.f_detail = detail;
        renWu.f_reward = reward.f_chnname;
        renWu.f_missiontarget = enemyNPC.f_name;
        renWu.f_faqijuese = questInfo.npc.f_name;
        renWu.f_isfinish = false;
        renWu.f_valid = true;
        renWu.f_rewardtype = RewardType.物品;
        renWu.f_rewarditem = qingYuan.f_reward;
        renWu.f_rewardvalue = 1;
        // The record starts at step 2, the step Check waits for, while the opening dialogue is
        // driven with mission_step 1.
        renWu.f_step = 2;
        renWu.f_strparam1 = target.f_name;
        renWu.f_strparam2 = qingYuan.f_name;
        renWu.f_isnew = true;
        
        DB.Save();

        _renwu = renWu;

        GameMiddle.JiYaoAlert();
        
        info.variables["missiontarget"] = targetArea.f_didian.ToString();
        info.variables["quest_entrance"] = "QingYuan_ChuanJiaBao";
        info.variables["mission_step"] = 1; 
    }   
    
    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }   
    
    public void Check(M_Npc npc,QuestDialogueInfo info)
    {
        // Returns early while the quest is paused by 离队.
        _renwu = M_RenWu.FindEntity(x => x.f_name.Equals(_renwu.f_name));

        if (_renwu.f_valid == false)
        {
            return;
        }
        
        // Only the placeholder at step 2 opens the dialogue; the opponent is passed as tempNpc,
        // together with its sect text.
        if (npc.f_name.Equals(_renwu.f_missiontarget) && _renwu.f_step == 2)
        {
            M_Npc target = M_Npc.FindEntity(x => x.f_name.Equals(_renwu.f_strparam1));
            
            info.variables["missionmenpai"] = target.f_menpai.ToShowString();
            info.variables["mission_step"] = 2;
            info.conversation = "QingYuan_ChuanJiaBao";
            info.tempNpc = target;
        }
    }
    
    public void ReceiveMsg(QuestMsg msg,QuestDialogueInfo info)
    {
        // All three NPC lookups run before the validity check.
        _renwu = M_RenWu.FindEntity(x => x.f_name.Equals(_renwu.f_name));
        
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        M_Npc target = M_Npc.FindEntity(n => n.f_name.Equals(_renwu.f_missiontarget));
        M_Npc qingyuan = M_Npc.FindEntity(x => x.f_name.Equals(_renwu.f_faqijuese));
        M_Npc duishou = M_Npc.FindEntity(n => n.f_name.Equals(_renwu.f_strparam1));
        
        // While the quest is paused, only 入队 from the issuing NPC does anything: it clears the
        // placeholder's escaped flag and revalidates the record.
        if (_renwu.f_valid == false)
        {
            if (msg.message.Equals("入队") && msg.npc.f_name.Equals(_renwu.f_faqijuese))
            {
                target.f_isescape = false;
                
                _renwu.f_valid = true;
                _renwu.f_isnew = true;
                
                DB.Save();
                
                GameMiddle.JiYaoAlert();
            }
            return;
        }
        
        if (msg.message.Equals("情缘传家宝战斗开始") && msg.npc.f_name.Equals(_renwu.f_strparam1))
        {
            List<M_Npc> enemyList = new List<M_Npc>();
            enemyList.Add(duishou);
            
            // Compared in Dengji order: an opponent at or below 绝世高人 also brings each named
            // friend1 and friend2, so the enemy list holds one to three NPCs.
            if (duishou.f_dengji.CompareTo(Dengji.绝世高人) <= 0)
            {
                if(!string.IsNullOrEmpty(duishou.f_friend1))
                {
                    M_Npc friend1 = M_Npc.FindEntity(x => x.f_name.Equals(duishou.f_friend1));
                    enemyList.Add(friend1);
                }

                if(!string.IsNullOrEmpty(duishou.f_friend2))
                {
                    M_Npc friend2 = M_Npc.FindEntity(x => x.f_name.Equals(duishou.f_friend2));
                    enemyList.Add(friend2);
                }
            }
            
            // The issuing NPC is the first participant against the enemy list; the result returns
            // as the "情缘传家宝战斗" message.
            GameBattle.Quest_2vN(qingyuan,enemyList, "情缘传家宝战斗");
            
            return;
        }
        
        if (msg.message.Equals("情缘传家宝战斗") && msg.npc.f_name.Equals(_renwu.f_strparam1))
        {
            // Each fight costs one f_xingdongli. A win sets step 4, marks the placeholder escaped
            // and names the reward; a loss sets step 3 and supplies the opponent's sect for the
            // dialogue.
            zhujue.f_xingdongli--;
            
            if (msg.boolParam == true)
            {
                _renwu.f_step = 4;
                target.f_isescape = true;

                M_GItem reward1 = M_GItem.FindEntity(x => x.f_name.Equals(_renwu.f_rewarditem));
                info.variables["rewarditem"] = reward1.f_chnname;
            }
            else
            {
                info.variables["missionmenpai"] = duishou.f_menpai.ToShowString();
                _renwu.f_step = 3;
            }
            
            DB.Save();
            Top.UpdateTop();

            info.conversation = "QingYuan_ChuanJiaBao";
            info.variables["mission_step"] = _renwu.f_step; 
            
            GameDialogue.StartConversation(qingyuan, info);
            
            return;
        }
        
        // Both the failure and accept messages put the step back to 2, so the placeholder can be
        // approached again.
        if (msg.message.Equals("情缘传家宝失败") && msg.npc.f_name.Equals(_renwu.f_faqijuese))
        {
            _renwu.f_step = 2;
            DB.Save();
            return;
        }
        
        if (msg.message.Equals("情缘传家宝接受") && msg.npc.f_name.Equals(_renwu.f_faqijuese))
        {
            _renwu.f_step = 2;
            DB.Save();
            return;
        }
        
        if (msg.message.Equals("情缘传家宝奖励") && msg.npc.f_name.Equals(_renwu.f_faqijuese))
        {
            // 标识情缘任务完成，无法再重复
            M_QingYuan qingYuan = M_QingYuan.FindEntity(x => x.f_name.Equals(_renwu.f_strparam2));
            // The 情缘 entry is marked finished before the reward is given.
            qingYuan.f_isfinish = true;
            
            GameResult.Begin();
            
            M_GItem reward1 = M_GItem.FindEntity(x => x.f_name.Equals(_renwu.f_rewarditem));
            reward1.AddToXingNang("ZhuJue",1);
            
            GameResult.Append($"获得了 「{reward1.f_chnname}」",ResultType.GOOD);
            

            // Deletes the placeholder and the record; a single save then commits this together
            // with the marked entry and the item.
            target.Delete(true);
            _renwu.Delete();
            
            DB.Save();
            Top.UpdateTop();
            
            GameMiddle.JiYaoAlert();
            _isDelete = true;
            
            return;
        }
        
        if (msg.message.Equals("离队") && msg.npc.f_name.Equals(_renwu.f_faqijuese))
        {
            // Leaving the team pauses the quest: the placeholder is marked escaped and the record
            // invalid, which the 入队 branch undoes.
            target.f_isescape = true;
            _renwu.f_valid = false;

            DB.Save();
            
            GameMiddle.JiYaoAlert();
        }
    }  
    
    // 情缘不逃跑
    public bool NextYear()
    {
        // Returns false and changes nothing at the year change.
        return false;
    }
}
