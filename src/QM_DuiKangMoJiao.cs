/*
 * Runs one multi-step sect quest that is stored as an M_RenWu record. Create spawns a randomly
 * built enemy NPC and a helper NPC under a fixed name, then creates the record at step 1. Check
 * writes dialogue variables depending on which NPC is being talked to and the current step.
 * ReceiveMsg moves the record through steps 2, 3 and then 10 or 4 on dialogue and battle messages,
 * and it handles rewards and cleanup. NextYear ends the quest with a penalty. Create or Init must
 * run first, because every other method re-reads _renwu by its f_name.
 */
using BansheeGz.BGDatabase;
using UnityEngine;
using System.Collections.Generic;
using System;

public class QM_DuiKangMoJiao : Quest
{
    /// <summary>
    /// Name given to the helper NPC that Create duplicates; Check, NextYear and ReceiveMsg find
    /// that NPC again by this name.
    /// </summary>
    string diziid = "dkmjdiziid";

    /// <summary>
    /// The quest record. It must be set by Create or Init before Check, NextYear or ReceiveMsg,
    /// which dereference it to look up the current copy.
    /// </summary>
    private M_RenWu _renwu;
    private bool _isDelete = false;
    /// <summary>
    /// Slot number from 1 to 6 chosen in Check. The reward branch of ReceiveMsg uses it to clear
    /// that slot's variables. It stays 0 if Check never found a free slot.
    /// </summary>
    private int _missionId = 0;
    public bool isValid
    {
        get
        {
            // The getter has a side effect: once the record is missing or deleted, it also sets
            // _isDelete.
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
        // Re-reads the record by name so that changes made by ReceiveMsg or elsewhere are seen.
        // This throws if _renwu was never set.
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        var missiontarget = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
        var dizi = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid));

        if (npc.f_name.Equals(_renwu.f_faqijuese) && _renwu.f_step == 10)
        {
            // Takes the first of slots 1 to 6 whose "mission" key is absent. For example, with
            // mission1 and mission2 present, slot 3 is used. If all six exist, nothing is written.
            for (int i = 1; i <= 6; i++)
            {
                if (!info.variables.ContainsKey("mission" + i))
                {
                    _missionId = i;
                    info.variables["mission" + i] = "门派任务";
                    info.variables["questentrance" + i] = "MenPaiRenWu";
                    info.variables["mission_step" + i] = 10;
                    info.variables["mission_param" + i] = "";
                    break;
                }
            }
        }
        else if (npc.f_name.Equals(_renwu.f_strparam1) && _renwu.f_step == 1)
        {
            // At step 1, the NPC named in f_strparam1 (set in Create) gets a slot. Note that
            // targetmenpai is written without a slot suffix.
            for (int i = 1; i <= 6; i++)
            {
                if (!info.variables.ContainsKey("mission" + i))
                {
                    _missionId = i;
                    info.variables["mission" + i] = "对抗魔教";
                    info.variables["questentrance" + i] = "DuiKangMoJiao";
                    info.variables["mission_step" + i] = _renwu.f_step;
                    info.variables["targetmenpai"] = missiontarget.f_menpai.ToShowString();
                    info.variables["mission_param" + i] = "";
                    break;
                }
            }
        }
        else if (npc.f_name.Equals(diziid))
        {
            // If the target's area name matches no M_Area entity, area is null and the next lines
            // throw.
            var area = M_Area.FindEntity(entity => entity.f_name.Equals(missiontarget.f_area));

            // The helper and target branches use the unsuffixed mission_step key and switch the
            // conversation instead of claiming a slot.
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["targetmenpai"] = missiontarget.f_menpai.ToShowString();
            info.variables["targetmen"] = missiontarget.f_xing + missiontarget.f_ming;
            info.variables["targetpos"] = area.f_chnname;
            info.conversation = "DuiKangMoJiao";
        }
        else if (npc.f_name.Equals(_renwu.f_missiontarget))
        {
            var friend = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_strparam1));

            info.variables["mission_step"] = _renwu.f_step;
            info.variables["helpmenpai"] = friend.f_menpai.ToShowString();
            info.conversation = "DuiKangMoJiao";
        }
    }

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        var zhujue = M_ZhuJue.GetEntity(0);

        // Inclusive power range for the enemy template, since both CompareTo checks allow
        // equality.
        var gongli = new Vector2Int(20000,30000);

        var rewards = 300;

        var highgongli = M_NpcGongLi.FindEntities(entity => entity.f_gongli.CompareTo(gongli.x) >= 0 && entity.f_gongli.CompareTo(gongli.y) <= 0 &&
        (entity.f_menpai.Equals(MenPai.五毒教) || entity.f_menpai.Equals(MenPai.日月神教) || entity.f_menpai.Equals(MenPai.明教)));
        // Random.Range with ints excludes the upper bound, so any index of a non-empty list is
        // valid. An empty candidate list would fail here.
        var rand = UnityEngine.Random.Range(0, highgongli.Count);
        var gaoshou = highgongli[rand].createNPC();

        gaoshou.f_isescape = true;
        gaoshou.f_isteammate = false;
        gaoshou.f_isjiaotou = false;
        gaoshou.f_type = JueSeType.任务NPC红;

        var xing = M_Xing.FindEntities(entity => !string.IsNullOrEmpty(entity.f_name));
        rand = UnityEngine.Random.Range(0, xing.Count);
        gaoshou.f_xing = xing[rand].f_name;

        var ming = M_Ming.FindEntities(entity => entity.f_sex.Equals(gaoshou.f_sex));
        rand = UnityEngine.Random.Range(0, ming.Count);
        gaoshou.f_ming = ming[rand].f_name;

        // Spawn area is picked uniformly from four fixed area ids.
        var didian = new List<string>() { "sss_dxbd", "sss_zl", "sss_fzy", "sss_mrx" };
        gaoshou.f_area = didian[UnityEngine.Random.Range(0, didian.Count)];

        var names = new List<String>() { "乔云龙", "马丹阳", "岳君理" };
        var friendname = names[UnityEngine.Random.Range(0, names.Count)];
        var friend = M_Npc.FindEntity(entity => entity.f_name.Equals(friendname));
        var farea = M_Area.FindEntity(entity => entity.f_name.Equals(friend.f_area));

        // The helper is a copy of a template NPC renamed to diziid, placed in a fixed area.
        var dizi = M_Npc.FindEntity(entity => entity.f_name.Equals("武当派弟子1")).Duplicate(diziid);
        dizi.f_isescape = true;
        dizi.f_isteammate = false;
        dizi.f_isjiaotou = false;
        dizi.f_type = JueSeType.任务NPC橙;
        dizi.f_area = "sss_sm";

        var xzarea = M_Area.FindEntity(entity => entity.f_name.Equals(friend.f_area));

        var conversation = "近日有传闻[em6]" + gaoshou.f_menpai.ToShowString() + "[/em6]组织了大批高手前往营救被囚禁于少林的护法[em6]" + gaoshou.f_xing + gaoshou.f_ming + "[/em6]，我这里有书信一封，你带给[em6]" + friend.f_menpai.ToShowString() + "的" + friend.f_xing + friend.f_ming + "[/em6]，邀其与你一起前往少林对抗" + gaoshou.f_menpai.ToShowString() + "。";
        var description = "前往<color=#A0373A>" + farea.f_didian + "</color>送信给<color=#A0373A>" + friend.f_xing + friend.f_ming + "</color>，邀其与你一起前往少林对抗" + gaoshou.f_menpai.ToShowString() + "。";

        var renwu = M_RenWu.NewEntity();
        // A fresh unique name becomes the key every later lookup of the record uses.
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.门派任务;
        renwu.f_questtype = QuestType.门派_武当_对抗魔教;
        renwu.f_renwuname = "门派任务";
        renwu.f_qixian = 1;
        renwu.f_detail = description;
        renwu.f_reward = rewards + "门派贡献";
        renwu.f_missiontarget = gaoshou.f_name;
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;

        renwu.f_rewardtype = RewardType.贡献值;
        renwu.f_rewardvalue = rewards;

        // Step values drive every branch in Check and ReceiveMsg: 1 means the letter is
        // undelivered, 2 and 3 are the intermediate stages, 10 means won, and 4 means lost.
        renwu.f_step = 1;

        renwu.f_strparam1 = friend.f_name;

        info.variables["menpaimissiondesc"] = conversation;
        info.variables["mission_step"] = 1;

        _renwu = renwu;

        // f_isnew together with JiYaoAlert marks the entry as updated. The same pair follows each
        // step change.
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

        var zhujue = M_ZhuJue.GetEntity(0);

        var missiontarget = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
        var dizi = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid));

        // The penalty is a third of the reward value, capped by the player's current contribution.
        // With Create's 300, that is 100; a player holding 60 loses 60.
        var gongxian = Mathf.RoundToInt(_renwu.f_rewardvalue / 3);

        gongxian = Mathf.Min(zhujue.f_gongxian, gongxian);

        if (gongxian > 0)
        {
            GameResult.Begin();

            zhujue.f_gongxian -= gongxian;
            // After the Min above, this clamp only matters if f_gongxian was already negative.
            if (zhujue.f_gongxian < 0)
            {
                zhujue.f_gongxian = 0;
            }

            GameResult.Append("门派贡献 -" + gongxian, ResultType.BAD);
        }

        // Removes the generated target, the helper and the record. NextYear returns true
        // unconditionally.
        missiontarget.Delete(true);
        dizi.Delete(true);

        _renwu.Delete();

        Top.UpdateTop();

        _isDelete = true;

        GameMiddle.JiYaoAlert();

        return true;
    }

    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        var zhujue = M_ZhuJue.GetEntity(0);
        var npc = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
        var dizi = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid));

        // "送信" moves the quest to step 2 and "报告" to step 3. The two battle messages start and
        // resolve the fight. "门派奖励" pays out, and "结束门派任务" abandons the quest.
        if (msg.message.Equals("对抗魔教送信"))
        {

            // Step 2 clears the helper's f_isescape. Step 3 sets it again and clears the target's,
            // so the flag passes from helper to target.
            dizi.f_isescape = false;

            _renwu.f_detail = "前往<color=#A0373A>少室山</color>阻止" + npc.f_menpai.ToShowString() + "的营救计划。";

            _renwu.f_step = 2;
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
        }
        else if (msg.message.Equals("对抗魔教报告"))
        {

            dizi.f_isescape = true;

            npc.f_isescape = false;
            var area = M_Area.FindEntity(entity => npc.f_area.Equals(entity.f_name));
            _renwu.f_detail = "前往<color=#A0373A>" + area.f_chnname + "</color>击退" + npc.f_menpai.ToShowString() + "。";

            _renwu.f_step = 3;
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
        }
        else if (msg.message.Equals("对抗魔教战斗开始"))
        {
            // The fight is the target plus the first two matching elder NPCs of its sect. Fewer
            // than two matches would throw at enemies[1].
            var enemies = M_Npc.FindEntities(entity => entity.f_menpai.Equals(npc.f_menpai) && entity.f_type.Equals(JueSeType.龙套) && entity.f_ming.Equals("长老"));

            var list = new List<M_Npc>();
            list.Add(npc);
            list.Add(enemies[0]);
            list.Add(enemies[1]);

            GameBattle.Quest_3v3(list, "对抗魔教战斗");
        }
        else if (msg.message.Equals("对抗魔教战斗"))
        {
            // Costs one f_xingdongli whether the battle is won or lost.
            zhujue.f_xingdongli--;
            npc.f_isescape = true;

            // A win moves to step 10 so the initiator can be reported to via Check. A loss sets
            // step 4 and ends the quest below.
            if (msg.boolParam)
            {
                _renwu.f_step = 10;
                var faqiren = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_faqijuese));
                _renwu.f_detail = "已找抓回" + npc.f_xing + npc.f_ming + "，向" + faqiren.f_xing + faqiren.f_ming + "报告任务。";
                _renwu.f_isnew = true;
                GameMiddle.JiYaoAlert();
            }
            else
            {
                _renwu.f_step = 4;

            }

            // mission_step is written after the step change, so the conversation sees 10 or 4.
            info.conversation = "DuiKangMoJiao";
            info.variables["mission_step"] = _renwu.f_step;

            if (msg.boolParam)
            {
                GameDialogue.StartConversation(M_Npc.FindEntity(entity => entity.f_name.Equals("圆慈")), info);
            }
            else
            {
                GameDialogue.StartConversation(npc, info);
            }

            // On a loss the NPCs and record are deleted here, after the conversation has been
            // started with the target.
            if (!msg.boolParam)
            {
                dizi.Delete(true);
                npc.Delete(true);
                _renwu.Delete();

                GameMiddle.JiYaoAlert();

                _isDelete = true;
            }

            // Saving happens after both outcomes so the step change or the deletion persists.
            DB.Save();
            Top.UpdateTop();
        }
        else if (msg.message.Equals("门派奖励"))
        {
            GameResult.Begin();

            zhujue.f_gongxian += _renwu.f_rewardvalue;

            GameResult.Append("获得了 " + _renwu.f_rewardvalue + " 点门派贡献", ResultType.GOOD);

            if(UnityEngine.Random.Range(0,100) < 100)
            {
                // An even split: a roll under 50 gives 五阶 and any other roll gives 四阶, overwriting
                // the initial 一阶.
                var rand1 = UnityEngine.Random.Range(0, 100);
                ItemRare rare = ItemRare.一阶;
                if(rand1<50)
                {
                    rare = ItemRare.五阶;
                }
                else
                {
                    rare = ItemRare.四阶;
                }

                // Reward pool is the six leisure item types at the chosen rarity with
                // f_chuxianjilv of at least 1. An empty pool would fail at the index below.
                var items = M_Shop.FindEntities(entity => entity.f_rare.Equals(rare) &&
                (entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.棋谱) || entity.f_type.Equals(ItemType.书法) || entity.f_type.Equals(ItemType.绘画) || entity.f_type.Equals(ItemType.茶类) || entity.f_type.Equals(ItemType.酒类))
                && entity.f_chuxianjilv >= 1f);

                var shopitem = items[UnityEngine.Random.Range(0, items.Count)];

                var gitem = M_GItem.FindEntity(entity => entity.f_name.Equals(shopitem.f_daojuname));
                // Quantity is 1 or 2, because the upper bound is exclusive.
                var shuliang = UnityEngine.Random.Range(1, 3);
                gitem.AddToXingNang("ZhuJue", shuliang);

                GameResult.Append("获得了「" + gitem.f_chnname + "」×" + shuliang, ResultType.GOOD);
            }

            dizi.Delete(true);
            npc.Delete(true);
            _renwu.Delete();
            DB.Save();

            Top.UpdateTop();

            GameMiddle.JiYaoAlert();

            _isDelete = true;

            // Clears the slot Check claimed. If this instance never ran Check's slot branch,
            // _missionId is 0 and keys ending in 0 are written instead.
            info.variables["mission_step" + _missionId] = 0;
            info.variables["mission" + _missionId] = "";
            info.variables["questentrance" + _missionId] = "";
            info.variables["mission_param" + _missionId] = "";
        }
        else if (msg.message.Equals("结束门派任务"))
        {
            // Abandoning does the same cleanup as the reward branch, but gives no reward and
            // leaves the slot variables untouched.
            dizi.Delete(true);
            npc.Delete(true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();

            _isDelete = true;
        }
    }

}
