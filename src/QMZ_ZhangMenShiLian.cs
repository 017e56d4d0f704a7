/*
 * Runs a multi-stage sect-leader trial as a state machine whose state is the f_step field of one
 * M_RenWu record. Create builds that record at step 1 and fills dialogue variables. Check is
 * called when the player meets an NPC: it reloads the record and, if the step and NPC match,
 * writes a quest entry into the first free slot of six numbered dialogue variables, remembering
 * the slot in _missionId. ReceiveMsg handles dialogue and battle messages, advancing f_step
 * through 1, 3, 4, 6, 7, 9 and optionally 10, clearing that slot, saving, and finally deleting the
 * record when the player is promoted.
 */
using BansheeGz.BGDatabase;
using UnityEngine;


public class QMZ_ZhangMenShiLian : Quest
{
    /// <summary>
    /// The quest record this instance drives; Check and ReceiveMsg replace it with the stored
    /// entity that has the same f_name before reading it.
    /// </summary>
    private M_RenWu _renwu;

    /// <summary>
    /// Set when the record is found missing or deleted in isValid, and when either promotion branch
    /// deletes the record itself.
    /// </summary>
    private bool _isDelete = false;

    /// <summary>
    /// Slot index from 1 to 6 picked by Check; clearCache resets the variables of this slot, and
    /// before any slot is picked it is 0.
    /// </summary>
    private int _missionId;

    /// <summary>
    /// Reading this property has a side effect: a null or deleted record flips _isDelete to true
    /// before false is returned.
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
    /// Offers the quest to the player only when the stored f_step and the met NPC fit one stage.
    /// Each offer except step 4 takes the first index i in 1..6 with no "mission"+i key and fills
    /// four keys for it.
    /// </summary>
    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        // Reload by f_name so the step and targets read below are the ones last written by
        // ReceiveMsg.
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        // Step 1: the quest record's f_missiontarget NPC offers the first trial; losing the battle
        // keeps the step at 1, so the same NPC offers it again.
        if (_renwu.f_step == 1 && npc.f_name.Equals(_renwu.f_missiontarget))
        {
            // First free slot wins: with mission1 and mission2 present, i becomes 3. If all six
            // keys exist nothing is written and _missionId keeps its earlier value.
            for (int i = 1; i <= 6; i++)
            {
                if (!info.variables.ContainsKey("mission" + i))
                {
                    _missionId = i;
                    info.variables["mission" + i] = "掌门试炼·一";
                    info.variables["questentrance" + i] = "ZhangMenRenWu";
                    info.variables["mission_step" + i] = 1;
                    info.variables["mission_param" + i] = "";
                    break;
                }
            }
        }
        else if (_renwu.f_step == 3 && npc.f_name.Equals(_renwu.f_faqijuese))
        {
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
            for (int i = 1; i <= 6; i++)
            {
                if (!info.variables.ContainsKey("mission" + i))
                {
                    _missionId = i;
                    info.variables["mission" + i] = "掌门试炼·一";
                    info.variables["questentrance" + i] = "ZhangMenRenWu";
                    info.variables["mission_step" + i] = 3;
                    info.variables["mission_param" + i] = "";
                    break;
                }
            }
        }
        else if (_renwu.f_step == 4 && npc.f_name.Equals(_renwu.f_missiontarget))
        {
            info.variables["mission_step"] = _renwu.f_step;
            info.conversation = "ZhangMenRenWu";
        }
        else if (_renwu.f_step == 6 && npc.f_name.Equals(_renwu.f_faqijuese))
        {
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
            for (int i = 1; i <= 6; i++)
            {
                if (!info.variables.ContainsKey("mission" + i))
                {
                    _missionId = i;
                    info.variables["mission" + i] = "掌门试炼·二";
                    info.variables["questentrance" + i] = "ZhangMenRenWu";
                    info.variables["mission_step" + i] = 6;
                    info.variables["mission_param" + i] = "";
                    break;
                }
            }
        }
        else if (_renwu.f_step == 7)
        {
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
            if (npc.f_diwei.Equals(DiWei.掌门) && !npc.f_menpai.Equals(zhujue.f_menpai))
            {
                for (int i = 1; i <= 6; i++)
                {
                    if (!info.variables.ContainsKey("mission" + i))
                    {
                        _missionId = i;
                        info.variables["mission" + i] = "掌门试炼·三";
                        info.variables["questentrance" + i] = "ZhangMenRenWu";
                        info.variables["mission_step" + i] = 7;
                        info.variables["mission_param" + i] = "";
                        break;
                    }
                }
            }
        }
        else if (_renwu.f_step == 9 && npc.f_name.Equals(_renwu.f_faqijuese))
        {
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
            M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
            for (int i = 1; i <= 6; i++)
            {
                if (!info.variables.ContainsKey("mission" + i))
                {
                    _missionId = i;
                    info.variables["mission" + i] = "掌门试炼·三";
                    info.variables["questentrance" + i] = "ZhangMenRenWu";
                    info.variables["mission_step" + i] = 9;
                    info.variables["targetmenpai"] = target.f_menpai.ToShowString();
                    info.variables["targetname"] = target.f_xing + target.f_ming;
                    info.variables["mission_param" + i] = "";
                    break;
                }
            }
        }
        else if (_renwu.f_step == 10 && npc.f_name.Equals(_renwu.f_faqijuese))
        {
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
            if (zhujue.f_gongxian >= zhujue.f_diwei.getMaxGongXian())
            {
                for (int i = 1; i <= 6; i++)
                {
                    if (!info.variables.ContainsKey("mission" + i))
                    {
                        _missionId = i;
                        info.variables["mission" + i] = "接任掌门";
                        info.variables["questentrance" + i] = "ZhangMenRenWu";
                        info.variables["mission_step" + i] = 10;
                        info.variables["enoughgongxian"] = true;
                        info.variables["mission_param" + i] = "";
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts the quest: finds the two NPCs involved, seeds the opening conversation at
    /// mission_step 0, and creates the stored record at step 1.
    /// </summary>
    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // The NPC with f_isguanshiren in the player's f_menpai becomes f_faqijuese, the one the
        // player reports back to after each trial.
        M_Npc target = M_Npc.FindEntity(entity => entity.f_isguanshiren && entity.f_menpai.Equals(zhuJue.f_menpai));
        info.conversation = "ZhangMenRenWu";
        info.variables["mission_step"] = 0;
        M_Npc zhangmen = null;
        // Each listed f_menpai maps to one NPC found by fixed f_name, who becomes the first
        // trial's target, and to the value put in "zhangmenchenghu".
        switch (zhuJue.f_menpai)
        {
            case MenPai.少林寺:
                info.variables["zhangmenchenghu"] = "我";
                zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("圆乘"));
                break;
            case MenPai.武当派:
                info.variables["zhangmenchenghu"] = "师祖";
                zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("俞晚舟"));
                break;
            case MenPai.丐帮:
                info.variables["zhangmenchenghu"] = "我";
                zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("鲁烈"));
                break;
            case MenPai.古墓派:
                info.variables["zhangmenchenghu"] = "我";
                zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("林倩儿"));
                break;
            case MenPai.逍遥派:
                info.variables["zhangmenchenghu"] = "师祖";
                zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("巫行云"));
                break;
            case MenPai.日月神教:
                info.variables["zhangmenchenghu"] = "我";
                zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("向天王"));
                break;
            case MenPai.五毒教:
                info.variables["zhangmenchenghu"] = "我";
                zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("何钩问"));
                break;
        }
        info.variables["targetname"] = zhangmen.f_xing + zhangmen.f_ming;
        info.variables["ta"] = zhangmen.f_sex.GetTA();
        M_Area area = M_Area.FindEntity(entity => entity.f_name.Equals(zhangmen.f_area));

        M_RenWu newRenWu = M_RenWu.NewEntity();
        // A fresh ID string is the record's key; every later lookup in Check and ReceiveMsg
        // matches on this f_name.
        newRenWu.f_name = ID.create().ToString();
        newRenWu.f_missiontype = MissionType.掌门任务;
        newRenWu.f_questtype = QuestType.掌门试炼;
        newRenWu.f_renwuname = "掌门试炼·一";
        newRenWu.f_qixian = 0;
        newRenWu.f_detail = "去<color=#A0373A>" + area.f_didian.ToString() + area.f_chnname + "</color>找<color=#A0373A>" + zhangmen.f_xing + zhangmen.f_ming + "</color>，并获得" + zhangmen.f_sex.GetTA() + "的认可。";
        newRenWu.f_reward = "";
        newRenWu.f_missiontarget = zhangmen.f_name;
        newRenWu.f_faqijuese = target.f_name;
        newRenWu.f_isfinish = false;
        newRenWu.f_valid = true;
        newRenWu.f_rewardtype = RewardType.金币;
        newRenWu.f_rewardvalue = 0;
        // Step 1 makes the next Check at f_missiontarget offer the first trial.
        newRenWu.f_step = 1;

        _renwu = newRenWu;
        // f_isnew plus JiYaoAlert is the pattern used on every visible change to the record below
        // as well.
        _renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }

    /// <summary>
    /// Binds an already stored record; the first Check or ReceiveMsg then reloads it by f_name.
    /// </summary>
    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    /// <summary>
    /// Does nothing and returns false for every call.
    /// </summary>
    public bool NextYear()
    {
        return false;
    }

    /// <summary>
    /// Dispatches on msg.message. "掌门试炼N" starts a battle whose result comes back as "掌门试炼N战斗";
    /// "开始试炼2" and "开始试炼3" set up the next trial; "报告试炼3" and "接任掌门" end the quest.
    /// </summary>
    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        if (msg.message.Equals("掌门试炼1"))
        {
            // The target is looked up by f_missiontarget; the second argument is the message sent
            // back here when the battle ends.
            GameBattle.Quest_1v1(M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget)), "掌门试炼1战斗");
        }
        else if (msg.message.Equals("掌门试炼1战斗"))
        {
            // Each battle result costs one f_xingdongli, won or lost.
            zhuJue.f_xingdongli--;
            if (msg.boolParam)
            {
                M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_faqijuese));
                _renwu.f_detail = "已成功获得" + msg.npc.f_xing + msg.npc.f_ming + "的认可，回去向" + target.f_xing + target.f_ming + "报告，准备接受第二项试炼。";
                info.variables["targetname"] = msg.npc.f_xing + msg.npc.f_ming;
                _renwu.f_isnew = true;
                GameMiddle.JiYaoAlert();
                // Only a win advances to step 3; on a loss f_step stays 1.
                _renwu.f_step = 3;
            }
            info.variables["iswin"] = msg.boolParam;
            // Values 2, 5 and 8 only select the result dialogue; they are never stored in f_step.
            info.variables["mission_step"] = 2;
            // The slot is cleared before the conversation starts and the database is saved after
            // all changes.
            clearCache(info);
            info.conversation = "ZhangMenRenWu";
            GameDialogue.StartConversation(msg.npc, info);
            DB.Save();
            Top.UpdateTop();
        }
        else if (msg.message.Equals("开始试炼2")) {
            // Each listed f_menpai maps to a fixed source NPC and a fixed M_Area by f_name;
            // several sects share the same area.
            M_Npc traget = null;
            M_Area targetArea = null;
            switch (zhuJue.f_menpai)
            {
                case MenPai.少林寺:
                    traget = M_Npc.FindEntity(entity => entity.f_name.Equals("日月神教长老1"));
                    targetArea = M_Area.FindEntity(entity => entity.f_name.Equals("ly_hlkz"));
                    break;
                case MenPai.武当派:
                    traget = M_Npc.FindEntity(entity => entity.f_name.Equals("明教长老1"));
                    targetArea = M_Area.FindEntity(entity => entity.f_name.Equals("dl_lmkz"));
                    break;
                case MenPai.丐帮:
                    traget = M_Npc.FindEntity(entity => entity.f_name.Equals("桃花岛长老1"));
                    targetArea = M_Area.FindEntity(entity => entity.f_name.Equals("gs_ylkz"));
                    break;
                case MenPai.古墓派:
                    traget = M_Npc.FindEntity(entity => entity.f_name.Equals("全真教长老1"));
                    targetArea = M_Area.FindEntity(entity => entity.f_name.Equals("ly_hlkz"));
                    break;
                case MenPai.逍遥派:
                    traget = M_Npc.FindEntity(entity => entity.f_name.Equals("丐帮长老1"));
                    targetArea = M_Area.FindEntity(entity => entity.f_name.Equals("ly_hlkz"));
                    break;
                case MenPai.日月神教:
                    traget = M_Npc.FindEntity(entity => entity.f_name.Equals("华山派长老1"));
                    targetArea = M_Area.FindEntity(entity => entity.f_name.Equals("gs_ylkz"));
                    break;
                case MenPai.五毒教:
                    traget = M_Npc.FindEntity(entity => entity.f_name.Equals("武当派长老1"));
                    targetArea = M_Area.FindEntity(entity => entity.f_name.Equals("dl_lmkz"));
                    break;
            }
            // The fight is against a copy with a fresh ID name, not the source NPC. The copy is
            // placed in targetArea, marked as a red quest NPC and becomes f_missiontarget, while
            // the source only supplies its f_menpai to the dialogue.
            M_Npc miss = traget.Duplicate(ID.create().ToString());
            miss.f_isteammate = false;
            miss.f_isescape = false;
            miss.f_isjiaotou = false;
            miss.f_area = targetArea.f_name;
            miss.f_type = JueSeType.任务NPC红;
            _renwu.f_missiontarget = miss.f_name;
            _renwu.f_renwuname = "掌门试炼·二";
            _renwu.f_detail = "单人匹马前往<color=#A0373A>" + targetArea.f_didian.ToString() + targetArea.f_chnname + "</color>，出手惩戒一下那里的<color=#A0373A>" + miss.f_xing + miss.f_ming + "</color>。";
            _renwu.f_step = 4;
            info.variables["targetmenpai"] = traget.f_menpai.ToShowString();
            info.variables["didian"] = targetArea.f_didian.ToString();
            info.variables["area"] = targetArea.f_chnname;
            clearCache(info);
            DB.Save();
        }
        else if (msg.message.Equals("掌门试炼2"))
        {
            // Trial two uses Quest_1v3 instead of the one-on-one battle used for trials one and
            // three.
            GameBattle.Quest_1v3(M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget)), "掌门试炼2战斗");
        }
        else if (msg.message.Equals("掌门试炼2战斗"))
        {
            zhuJue.f_xingdongli--;
            if (msg.boolParam)
            {
                M_Area area = M_Area.FindEntity(entity => entity.f_name.Equals(msg.npc.f_area));
                M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_faqijuese));
                _renwu.f_detail = "已成功惩治了" + area.f_didian + "的" + msg.npc.f_xing + msg.npc.f_ming + "，回去向" + target.f_xing + target.f_ming + "报告，准备接受第三项试炼。";
                _renwu.f_isnew = true;
                GameMiddle.JiYaoAlert();
                // Step 6 sends the player back to f_faqijuese for the third trial.
                _renwu.f_step = 6;
            }
            info.variables["menpai"] = zhuJue.f_menpai.ToShowString();
            info.variables["iswin"] = msg.boolParam;
            info.variables["mission_step"] = 5;
            clearCache(info);
            info.conversation = "ZhangMenRenWu";
            GameDialogue.StartConversation(msg.npc, info);
            // The duplicated NPC is removed only after a win and after the conversation with it
            // has started; after a loss it stays, so step 4 can be retried.
            if (msg.boolParam)
            {
                msg.npc.f_isescape = true;
                msg.npc.Delete();
            }
            DB.Save();
            Top.UpdateTop();
        }
        else if (msg.message.Equals("开始试炼3"))
        {
            // Trial three targets any other sect's 掌门, so the stored target is cleared and Check
            // matches by rank at step 7.
            _renwu.f_missiontarget = "";
            _renwu.f_renwuname = "掌门试炼·三";
            _renwu.f_detail = "去江湖上击败任意一个门派的<color=#A0373A>掌门</color>，扬我派威名。";
            _renwu.f_step = 7;
            clearCache(info);
            DB.Save();
        }
        if (msg.message.Equals("掌门试炼3"))
        {
            // Fights whichever NPC sent the message, since step 7 has no stored target.
            GameBattle.Quest_1v1(msg.npc, "掌门试炼3战斗");
        }
        else if (msg.message.Equals("掌门试炼3战斗"))
        {
            zhuJue.f_xingdongli--;
            if (msg.boolParam)
            {
                M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_faqijuese));
                _renwu.f_detail = "你成功战胜了" + msg.npc.f_menpai + "掌门" + msg.npc.f_xing + msg.npc.f_ming + "，回去向" + target.f_xing + target.f_ming + "报告。";
                _renwu.f_step = 9;
                // Storing the beaten NPC lets the step 9 Check show its sect and name.
                _renwu.f_missiontarget = msg.npc.f_name;
                _renwu.f_isnew = true;
                GameMiddle.JiYaoAlert();
            }
            info.variables["iswin"] = msg.boolParam;
            info.variables["mission_step"] = 8;
            clearCache(info);
            info.conversation = "ZhangMenRenWu";
            GameDialogue.StartConversation(msg.npc, info);
            DB.Save();
            Top.UpdateTop();
        }
        else if (msg.message.Equals("报告试炼3"))
        {
            // target is the current f_isguanshiren NPC of the player's sect, that is, the one who
            // gave the trials.
            M_Npc target = M_Npc.FindEntity(entity => entity.f_isguanshiren && entity.f_menpai.Equals(zhuJue.f_menpai));
            // Promotion needs f_gongxian at least getMaxGongXian of the player's current f_diwei;
            // otherwise the quest waits at step 10.
            if (zhuJue.f_gongxian >= zhuJue.f_diwei.getMaxGongXian())
            {
                // The player becomes 掌门, the sect's current 掌门 NPC drops to 护法, and the
                // f_isguanshiren flag moves from target to a fixed NPC picked below.
                zhuJue.f_diwei = DiWei.掌门;
                M_Npc secondZhangmen = M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_diwei.Equals(DiWei.掌门));
                secondZhangmen.f_diwei = DiWei.护法;
                target.f_isguanshiren = false;
                M_Npc zhangmen = null;
                // This mapping from f_menpai to NPC name is separate from the one in Create and
                // differs from it for most sects.
                switch (zhuJue.f_menpai)
                {
                    case MenPai.少林寺:
                        zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("圆乘"));
                        break;
                    case MenPai.武当派:
                        zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("张轩松"));
                        break;
                    case MenPai.丐帮:
                        zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("马元义"));
                        break;
                    case MenPai.古墓派:
                        zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("孙婆婆"));
                        break;
                    case MenPai.逍遥派:
                        zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("李沧海"));
                        break;
                    case MenPai.日月神教:
                        zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("童化金"));
                        break;
                    case MenPai.五毒教:
                        zhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("何鼎红"));
                        break;
                }
                zhangmen.f_isguanshiren = true;

                // The quest ends here: the record is deleted and isDelete reports true.
                _isDelete = true;
                _renwu.Delete();
                GameMiddle.JiYaoAlert();
                info.variables["menpai"] = zhuJue.f_menpai.ToShowString();
                info.variables["erbashou"] = zhangmen.f_xing + zhangmen.f_ming;
                info.variables["enoughgongxian"] = true;
                // Marks every 地位 goal whose f_param matches the new rank's show string as reached,
                // and makes it claimable if it is the current goal.
                foreach (M_MuBiao b in M_MuBiao.FindEntities(entity => entity.f_type.Equals(MuBiaoType.地位) && zhuJue.f_diwei.ToShowString().Equals(entity.f_param)))
                {
                    b.f_value = 1;
                    if (b.f_iscurrent)
                    {
                        b.f_canget = true;
                    }
                }
                DS.setEvent(DS_Event.jinsheng);
            }
            else
            {
                // Without enough f_gongxian the record stays alive at step 10 and is renamed, so
                // the report can be repeated later through Check.
                info.variables["enoughgongxian"] = false;
                _renwu.f_renwuname = "接任掌门";
                _renwu.f_step = 10;
                _renwu.f_detail = "现在的门派贡献尚有不足，完成了足够的门派任务之后再向" + target.f_xing + target.f_ming + "报告。";
                _renwu.f_isnew = true;
                GameMiddle.JiYaoAlert();
            }
            clearCache(info);
            DB.Save();
            Top.UpdateTop();
        }
        else if (msg.message.Equals("接任掌门"))
        {
            zhuJue.f_diwei = DiWei.掌门;
            M_Npc secondZhangmen = M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_diwei.Equals(DiWei.掌门));
            secondZhangmen.f_diwei = DiWei.护法;
            // The f_isguanshiren NPC is looked up before the flag is moved, so it is still the one
            // that gave the trials.
            M_Npc oldZhangmen = M_Npc.FindEntity(entity => entity.f_isguanshiren && entity.f_menpai.Equals(zhuJue.f_menpai));
            oldZhangmen.f_isguanshiren = false;
            M_Npc newZhangmen = null;
            switch (zhuJue.f_menpai)
            {
                case MenPai.少林寺:
                    newZhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("圆乘"));
                    break;
                case MenPai.武当派:
                    newZhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("张轩松"));
                    break;
                case MenPai.丐帮:
                    newZhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("马元义"));
                    break;
                case MenPai.古墓派:
                    newZhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("孙婆婆"));
                    break;
                case MenPai.逍遥派:
                    newZhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("李沧海"));
                    break;
                case MenPai.日月神教:
                    newZhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("童化金"));
                    break;
                case MenPai.五毒教:
                    newZhangmen = M_Npc.FindEntity(entity => entity.f_name.Equals("何鼎红"));
                    break;
            }
            newZhangmen.f_isguanshiren = true;
            _isDelete = true;
            _renwu.Delete();
            info.variables["menpai"] = zhuJue.f_menpai.ToShowString();
            info.variables["erbashou"] = newZhangmen.f_xing + newZhangmen.f_ming;
            // Same goal update as in the "报告试炼3" branch, run after f_diwei has become 掌门.
            foreach (M_MuBiao b in M_MuBiao.FindEntities(entity => entity.f_type.Equals(MuBiaoType.地位) && zhuJue.f_diwei.ToShowString().Equals(entity.f_param)))
            {
                b.f_value = 1;
                if (b.f_iscurrent)
                {
                    b.f_canget = true;
                }
            }
            clearCache(info);
            DB.Save();
            GameMiddle.JiYaoAlert();
            Top.UpdateTop();
            DS.setEvent(DS_Event.jinsheng);
        }
    }

    /// <summary>
    /// Resets the four slot keys that Check filled so the entry disappears from the NPC's options.
    /// It relies on _missionId, which stays 0 in an instance where Check never filled a slot, and
    /// then resets the keys ending in 0.
    /// </summary>
    private void clearCache(QuestDialogueInfo info)
    {
        info.variables["mission_step" + _missionId] = 0;
        info.variables["mission" + _missionId] = "";
        info.variables["questentrance" + _missionId] = "";
        info.variables["mission_param" + _missionId] = "";
    }
}
