/*
 * Runs a multi-step clue quest. Create spawns a hidden helper NPC of one of four sects, a
 * duplicated stealer in Luoyang, Dali or Gusu, and two clue NPCs with the fixed names diaochaid1
 * and diaochaid2. It then writes an M_RenWu record at step 1. The messages "少林经书调查1" and "少林经书调查2"
 * advance the record to steps 2 and 3, each time turning f_isescape on for the previous clue
 * holder and off for the next one. A 3v3 battle alongside the helper either reaches step 10 or
 * fails at step 4, which deletes everything. Reward, abandon and NextYear paths all delete the
 * four NPCs and the record. Every method re-reads the record by f_name, so Create or Init must run
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using BansheeGz.BGDatabase;
using System;
using DG.Tweening;
using System.Linq;

public class QM_XunHuiJingShu : Quest
{
    /// <summary>
    /// The record driving this quest. Besides the stealer in f_missiontarget, it stores the helper
    /// NPC's name in f_strparam1.
    /// </summary>
    private M_RenWu _renwu;
    private bool _isDelete = false;
    /// <summary>
    /// The slot index (1..6) chosen by Check at step 10, which the reward branch clears afterwards.
    /// </summary>
    private int _missionId;
    /// <summary>
    /// The clue NPCs use these fixed names rather than generated ids, so every lookup by them finds
    /// whichever NPC currently holds the name.
    /// </summary>
    private string diaochaid1 = "diaochaid1";
    private string diaochaid2 = "diaochaid2";
    public bool isValid
    {
        get
        {
            // A missing or deleted record marks the quest for deletion as a side effect of this
            // read.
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
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        //方派弟子叙述任务完成情况
        if (npc.f_name.Equals(_renwu.f_faqijuese) && _renwu.f_step == 10) //校验是否反馈
        {
            // Registers the first free slot among mission1..mission6. If all six keys exist,
            // nothing is written.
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
        else if (npc.f_name.Equals(diaochaid1))//调查线索
        {
            // The first clue reports the Chinese area name where the second clue NPC was placed.
            M_Npc diaocha2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid2));
            M_Area area = M_Area.FindEntity(entity => entity.f_name.Equals(diaocha2.f_area));
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["targetlocation"] = area.f_chnname;
            info.conversation = "XunHuiJingShu";
        }
        else if (npc.f_name.Equals(diaochaid2))//调查线索2
        {
            M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));

            // The second clue reveals only f_didian for the stealer's area, so the player learns
            // the city but not the exact spot.
            M_Area area = M_Area.FindEntity(entity => entity.f_name.Equals(target.f_area));
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["targetlocation"] = area.f_didian.ToString();
            info.conversation = "XunHuiJingShu";
        }
        else if (npc.f_name.Equals(_renwu.f_missiontarget))
        {
            // At the stealer, the helper's sect is read from the NPC named in f_strparam1.
            M_Npc npc2 = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_strparam1));
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["targetmenpai"] = npc2.f_menpai.ToShowString();
            info.conversation = "XunHuiJingShu";
        }
    }

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)

    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        // CompareTo makes both bounds inclusive here: 20000 <= f_gongli <= 30000.
        Vector2Int shuxingyaoqiu = new Vector2Int(20000, 30000);
        int gongxian = 300;

        // At least one NPC from the four listed sects must fall within the range, because the
        // index comes from npcs.Count.
        List<M_NpcGongLi> npcs = M_NpcGongLi.FindEntities(entity => (entity.f_gongli.CompareTo(shuxingyaoqiu.x) >= 0 && entity.f_gongli.CompareTo(shuxingyaoqiu.y) <= 0 &&
        (entity.f_menpai.Equals(MenPai.五毒教) || entity.f_menpai.Equals(MenPai.日月神教) || entity.f_menpai.Equals(MenPai.明教) || entity.f_menpai.Equals(MenPai.白驼山))
        ));
        int index = UnityEngine.Random.Range(0, npcs.Count);
        M_Npc targetnpc = npcs[index].createNPC();
        targetnpc.f_isescape = false;
        targetnpc.f_isteammate = false;
        targetnpc.f_isjiaotou = false;
        targetnpc.f_type = JueSeType.任务NPC红;
        // The helper is renamed from its sect's display string plus "高手", and the empty f_area
        // places it in no area.
        targetnpc.f_xing = targetnpc.f_menpai.ToShowString();
        targetnpc.f_ming = "高手";
        targetnpc.f_area = "";

        //盗经贼
        List<M_Npc> npcs2 = M_Npc.FindEntities(entity => (entity.f_diwei.CompareTo(DiWei.护法) <= 0 && entity.f_sex.Equals(Sex.男) && entity.f_type.Equals(JueSeType.普通) && !entity.f_menpai.Equals(MenPai.少林寺)));
        index = UnityEngine.Random.Range(0, npcs2.Count);
        M_Npc stealer = npcs2[index].Duplicate(ID.create().ToString());
        // The stealer starts with f_isescape true. The "少林经书调查2" branch clears it at step 3.
        stealer.f_isescape = true;
        stealer.f_isteammate = false;
        stealer.f_isjiaotou = false;
        stealer.f_type = JueSeType.任务NPC红;
        stealer.f_xing = "盗经";
        stealer.f_ming = "贼";

        // Only unlocked areas in the three cities that have no f_defaultnpc are eligible, and at
        // least one must exist.
        List<M_Area> areas = M_Area.FindEntities(entity => entity.f_islock == false && (entity.f_didian.Equals(DiDian.洛阳) || entity.f_didian.Equals(DiDian.大理) || entity.f_didian.Equals(DiDian.姑苏)) && string.IsNullOrEmpty(entity.f_defaultnpc));
        index = UnityEngine.Random.Range(0, areas.Count);
        M_Area area = areas[index];
        stealer.f_area = area.f_name;

        //调查点 寻找线索用
        M_Npc diaocha = M_Npc.NewEntity();
        diaocha.f_name = diaochaid1;
        diaocha.f_isescape = false;
        diaocha.f_type = JueSeType.任务互动橙;
        diaocha.f_area = "sss_cjg";
        diaocha.f_xing = "调";
        diaocha.f_ming = "查";
        diaocha.f_touxiang = "DiaoCha";
        //犯人影子
        string streal = "少林寺弟子1";
        M_Npc npcreal = M_Npc.FindEntity(entity => entity.f_name.Equals(streal));
        // The second clue copies the NPC named "少林寺弟子1", which must exist. It starts with
        // f_isescape true until step 2.
        M_Npc diaocha2 = npcreal.Duplicate(diaochaid2);
        diaocha2.f_isescape = true;
        diaocha2.f_type = JueSeType.任务NPC橙;
        // Any unlocked 少室山 area without a default NPC except sss_cjg qualifies, so the two clues
        // never share that area.
        areas = M_Area.FindEntities(entity => (!entity.f_islock && entity.f_didian.Equals(DiDian.少室山) && !entity.f_name.Equals("sss_cjg") && string.IsNullOrEmpty(entity.f_defaultnpc)));
        index = UnityEngine.Random.Range(0, areas.Count);
        area = areas[index];
        diaocha2.f_area = area.f_name;

        //交互信息，显示在右下角
        string missionmsg = "日前发现[em6]藏经阁[/em6]失窃，几本经文被盗，现场留下了一些踪迹。你带几名弟子去调查一下，看能否为本寺寻回那几本经文。";
        //任务日志信息
        string missionLog = "前往<color=#A0373A>藏经阁</color>调查失窃线索。";

        // f_missiontarget holds the stealer's name, f_strparam1 holds the helper's name, and the
        // reward amount is 300.
        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.门派任务;
        renwu.f_questtype = QuestType.门派_少林_追查盗经贼;
        renwu.f_renwuname = "门派任务";
        renwu.f_qixian = 1;
        renwu.f_detail = missionLog;
        renwu.f_reward = gongxian + "门派贡献";
        renwu.f_missiontarget = stealer.f_name;
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.贡献值;
        renwu.f_rewardvalue = gongxian;
        renwu.f_step = 1;
        // Without this, later lookups of the helper in Check, the battle and the cleanup paths
        // would find nothing.
        renwu.f_strparam1 = targetnpc.f_name;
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
        M_Npc boshinpc = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_strparam1));
        M_Npc ns1 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid1));
        M_Npc ns2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid2));

        // Penalty: 300 / 3 = 100, capped at the current f_gongxian. With 60 held the charge is 60,
        // and with 0 held nothing is appended.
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
        // All four spawned NPCs and the record are deleted, so no clue or stealer stays in the
        // world.
        ns1.Delete(true);
        ns2.Delete(true);
        target.Delete(true);
        boshinpc.Delete(true);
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
        if (msg.message.Equals("少林经书调查1"))
        {
            M_Npc ns1 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid1));
            M_Npc ns2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid2));
            // Moves to step 2: the first clue's f_isescape is set and the second clue's is
            // cleared, and the log names the second clue's area.
            ns1.f_isescape = true;
            ns2.f_isescape = false;
            M_Area area = M_Area.FindEntity(entity => ns2.f_area.Equals(entity.f_name));

            _renwu.f_detail = "前往<color=#A0373A>" + area.f_chnname + "</color>继续调查失窃线索。";
            _renwu.f_step = 2;
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
            return;
        }
        else if (msg.message.Equals("少林经书调查2"))
        {
            M_Npc ns2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid2));
            // Moves to step 3: the second clue's f_isescape is set and the stealer's is cleared,
            // and the log gives only the city of the stealer's area.
            ns2.f_isescape = true;
            npc.f_isescape = false;
            M_Area area = M_Area.FindEntity(entity => npc.f_area.Equals(entity.f_name));

            _renwu.f_detail = "前往<color=#A0373A>" + area.f_didian.ToString() + "</color>寻找盗经贼，找回经书。";
            _renwu.f_step = 3;
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
            return;
        }
        else if (msg.message.Equals("少林经书战斗开始"))
        {
            M_Npc npcshifu = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_strparam1));
            // The helper from f_strparam1 is passed to the 3v3 call, and the tag matches the
            // battle result branch below.
            GameBattle.Quest_3v3(npcshifu, "少林经书战斗");
            return;
        }
        else if (msg.message.Equals("少林经书战斗"))
        {
            M_Npc npcshifu = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_strparam1));
            M_Npc ns1 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid1));
            M_Npc ns2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid2));
            // One f_xingdongli is spent and the stealer's f_isescape is set regardless of the
            // outcome.
            zhujue.f_xingdongli--;
            npc.f_isescape = true;

            if (msg.boolParam)
            {
                _renwu.f_step = 10;
                M_Npc qiuqiunpc = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_faqijuese));
                _renwu.f_detail = "已找回经书，向" + qiuqiunpc.f_xing + qiuqiunpc.f_ming + "报告任务。";
                _renwu.f_isnew = true;
                GameMiddle.JiYaoAlert();
            }
            else
            {
                // Loss sets step 4. The conversation then runs with the helper instead of the
                // stealer, before every NPC is deleted.
                _renwu.f_step = 4;
            }

            info.conversation = "XunHuiJingShu";
            info.variables["mission_step"] = _renwu.f_step;
            if (msg.boolParam)
            {
                // On a win the stealer speaks the step 10 part of XunHuiJingShu.
                GameDialogue.StartConversation(npc, info);
            }
            else
            {
                GameDialogue.StartConversation(npcshifu, info);
            }
            // The failure cleanup runs after StartConversation, so the conversation is given the
            // helper before the helper is deleted.
            if (!msg.boolParam)
            {
                ns1.Delete(true);
                ns2.Delete(true);
                npcshifu.Delete(true);
                npc.Delete(true);
                _renwu.Delete();
                GameMiddle.JiYaoAlert();
                _isDelete = true;
            }
            DB.Save();
            Top.UpdateTop();
            return;
        }
        else if (msg.message.Equals("门派奖励"))
        {
            M_Npc npcshifu = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_strparam1));
            M_Npc ns1 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid1));
            M_Npc ns2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid2));
            GameResult.Begin();
            zhujue.f_gongxian += _renwu.f_rewardvalue;
            GameResult.Append("获得了 " + _renwu.f_rewardvalue + " 点门派贡献", ResultType.GOOD);
            if (UnityEngine.Random.Range(0, 100) < 100)
            {
                int baoshitype = UnityEngine.Random.Range(0, 100);
                ItemRare rare = ItemRare.一阶;
                // baoshitype 0..49 picks 五阶 and 50..99 picks 四阶, an even split. For example, 37
                // gives 五阶.
                if (baoshitype < 50)
                {
                    rare = ItemRare.五阶;
                }
                else
                {
                    rare = ItemRare.四阶;
                }
                // Only items of the six listed types with f_chuxianjilv >= 1 qualify. The chosen
                // rarity must have at least one such row.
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
                // Random.Range(1, 3) excludes 3, so the player receives 1 or 2 of the item.
                int num = UnityEngine.Random.Range(1, 3);
                item.AddToXingNang("ZhuJue", num);
                GameResult.Append("获得了「" + item.f_chnname + "」×" + num, ResultType.GOOD);
            }
            // The reward path deletes the same four NPCs as the failure path before deleting the
            // record.
            ns1.Delete(true);
            ns2.Delete(true);
            npcshifu.Delete(true);
            npc.Delete(true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;
            // Clears the variables of the slot registered in Check. The keys stay present with
            // empty or zero values.
            info.variables["mission_step" + _missionId] = 0;
            info.variables["mission" + _missionId] = "";
            info.variables["questentrance" + _missionId] = "";
            info.variables["mission_param" + _missionId] = "";

        }
        else if (msg.message.Equals("结束门派任务"))
        {
            // Abandoning deletes every spawned NPC and the record without any reward or penalty.
            M_Npc npcshifu = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_strparam1));
            M_Npc ns1 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid1));
            M_Npc ns2 = M_Npc.FindEntity(entity => entity.f_name.Equals(diaochaid2));
            ns1.Delete(true);
            ns2.Delete(true);
            npcshifu.Delete(true);
            npc.Delete(true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;
        }
    }

}
