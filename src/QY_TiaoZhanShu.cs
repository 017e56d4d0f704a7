/*
 * Runs a quest to deliver a challenge letter, stored as an M_RenWu entity. Create builds it from
 * the M_QingYuan named by questInfo.stringParam, whose f_missiontarget names the recipient M_Npc,
 * and starts it at step 2. Check offers a dialogue slot to the recipient at step 2 or to the
 * issuer at step 3. ReceiveMsg moves to step 3 on "收下战书" and grants the reward on "情缘战书奖励".
 * f_valid follows the issuer's party membership, as with the other 情缘 quests: "离队" clears it and
 * "入队" restores it.
 */
using BansheeGz.BGDatabase;
using UnityEngine;

public class QY_TiaoZhanShu : Quest
{
    private M_RenWu _renwu;
    private bool _isDelete;
    private int _missionId;

    public bool isValid
    {
        get
        {
            if (_renwu == null || _renwu.IsDeleted)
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

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        var zhuJue = M_ZhuJue.GetEntity(0);
        var qingyuan = M_QingYuan.FindEntity(entity => { return entity.f_name.Equals(questInfo.stringParam); });
        var target = M_Npc.FindEntity(entity => { return entity.f_name.Equals(qingyuan.f_missiontarget); });
        var rewardGItem = M_GItem.FindEntity(entity => { return entity.f_name.Equals(qingyuan.f_reward); });
        // The area is found through the recipient's f_area, so the detail text can name the place
        // where the recipient is.
        var area = M_Area.FindEntity(entity => { return entity.f_name.Equals(target.f_area); });

        string detail = "帮助<color=#A0373A>" + questInfo.npc.f_xing + questInfo.npc.f_ming + "</color>将挑战书送给<color=#A0373A>" + 
            area.f_didian + "的" + target.f_xing + target.f_ming + "</color>。";
        
        M_RenWu renWu = M_RenWu.NewEntity();
        renWu.f_name = ID.create().ToString();
        renWu.f_missiontype = MissionType.情缘任务;
        renWu.f_questtype = QuestType.情缘_挑战书;
        renWu.f_renwuname = questInfo.npc.f_xing + questInfo.npc.f_ming + "的心愿";
        renWu.f_qixian = -99;
        renWu.f_detail = detail;
        renWu.f_reward = rewardGItem.f_chnname;
        renWu.f_missiontarget = qingyuan.f_missiontarget;
        renWu.f_faqijuese = questInfo.npc.f_name;
        renWu.f_isfinish = false;
        renWu.f_valid = true;
        renWu.f_rewardtype = RewardType.物品;
        renWu.f_rewarditem = qingyuan.f_reward;
        renWu.f_rewardvalue = 1;
        // There is no gathering stage, so the quest starts at step 2, meaning the letter has not
        // been delivered yet.
        renWu.f_step = 2;
        // Keeps the M_QingYuan name, so the reward branch can mark that row finished.
        renWu.f_strparam2 = qingyuan.f_name;

        DB.Save();
        _renwu = renWu;

        info.variables["quest_entrance"] = "QingYuan_TiaoZhanShu";
        info.variables["mission_step"] = 1;
        info.variables["didian"] = area.f_didian;
        info.variables["target"] = target.f_xing + target.f_ming;
        info.variables["ta"] = target.f_sex.GetTA();

        _renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        //刷新任务实体
        _renwu = M_RenWu.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_name); });

        //若任务不存在则不进行任何检测
        if (!_renwu.f_valid)
            return;

        //检查若 当前npc 是 指定目标 则显示交挑战书界面
        if (npc.f_name.Equals(_renwu.f_missiontarget) && _renwu.f_step == 2)
        {
            var faqiren = M_Npc.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_faqijuese); });
            for (int i = 1; i <= 6; i++)
            {
                // A slot that already holds a step-2 "QingYuan_TiaoZhanShu" entry is reused, and
                // tzsfaqiren becomes "他们" instead of the issuer's name. This test indexes
                // questentrance i directly, so every filled mission i slot needs its questentrance
                // and mission_step keys too.
                if (info.variables.ContainsKey("mission" + i) && info.variables["questentrance" + i].Equals("QingYuan_TiaoZhanShu") &&
                    info.variables["mission_step" + i].Equals(2))
                {
                    _missionId = i;
                    info.variables["tzsfaqiren"] = "他们";
                    break;
                }
                else if (!info.variables.ContainsKey("mission" + i))
                {
                    _missionId = i;
                    info.variables["mission" + i] = "挑战书";
                    info.variables["questentrance" + i] = "QingYuan_TiaoZhanShu";
                    info.variables["tzsfaqiren"] = faqiren.f_xing + faqiren.f_ming;
                    info.variables["mission_step" + i] = 2;
                    info.variables["mission_param" + i] = "";
                    break;
                }
            }
        }

        //检查若 是 发起者 则显示催进度语句
        else if (npc.f_name.Equals(_renwu.f_faqijuese) && _renwu.f_step == 3)
        {
            var target = M_Npc.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_missiontarget); });
            for (int i = 1; i <= 6; i++)
            {
                if (!info.variables.ContainsKey("mission" + i))
                {
                    _missionId = i;
                    info.variables["mission" + i] = _renwu.f_renwuname;
                    info.variables["questentrance" + i] = "QingYuan_TiaoZhanShu";
                    info.variables["tzstarget"] = target.f_xing + target.f_ming;
                    info.variables["mission_step" + i] = 3;
                    info.variables["mission_param" + i] = "";
                    break;
                }
            }
        }
    }

    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        var zhuJue = M_ZhuJue.GetEntity(0);
        _renwu = M_RenWu.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_name); });
        var npcfaqi = M_Npc.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_faqijuese); });
        var npctarget = M_Npc.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_missiontarget); });
        //当前不在队伍中
        if (!_renwu.f_valid)
        {
            //如果是入队且入队角色是 发起者
            if (msg.message.Equals("入队") && msg.npc.f_name.Equals(_renwu.f_faqijuese))
            {
                _renwu.f_valid = true;
                _renwu.f_isnew = true;

                //如果时挑战书已经被送出需要重新生成任务
                if (_renwu.f_step == 3)
                {
                    for (int i = 1; i <= 6; i++)
                    {
                        if (!info.variables.ContainsKey("mission" + i))
                        {
                            _missionId = i;
                            info.variables["mission" + i] = _renwu.f_renwuname;
                            info.variables["questentrance" + i] = "QingYuan_TiaoZhanShu";
                            info.variables["tzstarget"] = npctarget.f_xing + npctarget.f_ming;
                            info.variables["mission_step" + i] = 3;
                            info.variables["mission_param" + i] = "";
                            break;
                        }
                    }
                }

                DB.Save();
                GameMiddle.JiYaoAlert();
            }
        }
        //收下战书
        else if (msg.message.Equals("收下战书") && msg.npc.f_name.Equals(_renwu.f_missiontarget))
        {
            // The detail text now tells the player to go back to the issuer. The slot cleared
            // below frees the index for Check to claim at step 3.
            _renwu.f_detail = "回去告诉<color=#A0373A>" + npcfaqi.f_xing + npcfaqi.f_ming + "</color>，<color=#A0373A>" + npctarget.f_xing + npctarget.f_ming + "</color>已收下挑战书。";
            _renwu.f_step = 3;
            _renwu.f_isnew = true;
            DB.Save();
            GameMiddle.JiYaoAlert();

            info.variables["mission_step" + _missionId] = 0;
            info.variables["mission" + _missionId] = "";
            info.variables["questentrance" + _missionId] = "";
        }
        //情缘战书奖励
        else if (msg.message.Equals("情缘战书奖励") && msg.npc.f_name.Equals(_renwu.f_faqijuese))
        {
            var reward = M_GItem.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_rewarditem); });
            // The reward is one unit, added through AddToXingNang.
            reward.AddToXingNang("ZhuJue", 1);
            GameResult.Append("获得了 「" + reward.f_chnname + "」", ResultType.GOOD);

            //把情缘设置为已完成
            var qingyuan = M_QingYuan.FindEntity(entity => { return entity.f_name.Equals(_renwu.f_strparam2); });
            qingyuan.f_isfinish = true;

            // After the delete, isValid returns false, and the slot keys are blanked. rewarditem
            // is set last so the closing dialogue can name the reward.
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            
            //刷新任务页面
            _isDelete = true;

            info.variables["mission_step" + _missionId] = 0;
            info.variables["mission" + _missionId] = "";
            info.variables["questentrance" + _missionId] = "";
            info.variables["mission_param" + _missionId] = "";
            info.variables["hasqingyuan"] = false;
            info.variables["rewarditem"] = reward.f_chnname;
        }
        else if (msg.message.Equals("离队") && msg.npc.f_name.Equals(_renwu.f_faqijuese))
        {
            //该任务角色在队伍中才能入队
            _renwu.f_valid = false;

            DB.Save();
            GameMiddle.JiYaoAlert();
        }
    }

    /// <summary>
    /// Always returns false; the entity is not touched at year change.
    /// </summary>
    public bool NextYear()
    {
        return false;
    }
}
