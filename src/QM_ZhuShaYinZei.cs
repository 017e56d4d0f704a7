/*
 * Runs one sect mission from creation to payout or removal. Create picks a random male enemy
 * (gaoshou), two female informants and a target area, spawns a follower copy named by diziid, and
 * stores a new M_RenWu record at f_step 1. Check writes dialogue entries for whichever NPC the
 * player talks to, based on that record's step. ReceiveMsg moves the step along as quest messages
 * arrive (1→2→3→4, then 10 after a won fight) until a reward, loss or end message deletes the
 * record and both spawned NPCs. Check, NextYear and ReceiveMsg re-fetch _renwu by its f_name, so
 * Create or Init must have set it first.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using UnityEngine;

public class QM_ZhuShaYinZei : Quest
{
    /// <summary>
    /// The same string is the name given to the duplicated follower in Create and the lookup key in
    /// every later method; Check also compares it with the talking NPC's name, so changing it
    /// changes which NPC the mission recognises.
    /// </summary>
    string diziid = "采花古墓弟子ID";
    M_RenWu _renwu;
    bool _isDelete;

    /// <summary>
    /// The slot (1–6) that Check claimed in info.variables; "门派奖励" clears the keys with this
    /// suffix. It stays 0 if Check found no free slot, and the clearing then writes keys ending in
    /// "0".
    /// </summary>
    int _missionId;
    /// <summary>
    /// A missing or deleted record counts as invalid and also sets _isDelete, so merely reading
    /// this property can flip isDelete to true.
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
    /// Branches on who is talking: f_faqijuese at step 10 gets the hand-in entry, an informant
    /// (f_strparam1/2) gets the investigation entry at steps 1 and 2, and the NPC named diziid gets
    /// the follower conversation.
    /// </summary>
    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        if (npc.f_name.Equals(_renwu.f_faqijuese) && _renwu.f_step.Equals(10))
        {
            // Claims the first unused slot of mission1..mission6; with mission1 and mission2
            // already present, slot 3 is used and "mission3", "questentrance3" and so on are
            // written. If all six exist, nothing is written.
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
        else if (npc.f_name.Equals(_renwu.f_strparam1) || npc.f_name.Equals(_renwu.f_strparam2))
        {
            if (_renwu.f_step.Equals(1))
            {
                for (int i = 1; i <= 6; i++)
                {
                    if (!info.variables.ContainsKey("mission" + i))
                    {
                        _missionId = i;
                        info.variables["mission" + i] = "诛杀淫贼";
                        info.variables["questentrance" + i] = "ZhuShaYinZei";
                        info.variables["mission_step" + i] = _renwu.f_step;
                        info.variables["mission_param" + i] = "";
                        break;
                    }
                }
            }
            else if(_renwu.f_step.Equals(2))
            {
                // The target's area is looked up only for "targetlocation", which, unlike the
                // other keys, has no slot suffix.
                M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
                M_Area map = M_Area.FindEntity(entity => target.f_area.Equals(entity.f_name));
                // f_intparam1 records which informant spoke first (1 for f_strparam1, 2 for
                // f_strparam2, set in ReceiveMsg), so at step 2 only the other informant is
                // offered the entry: value 1 opens it on f_strparam2.
                if (_renwu.f_intparam1 == 1 && npc.f_name.Equals(_renwu.f_strparam2))
                {
                    for (int i = 1; i <= 6; i++)
                    {
                        if (!info.variables.ContainsKey("mission" + i))
                        {
                            _missionId = i;
                            info.variables["mission" + i] = "诛杀淫贼";
                            info.variables["questentrance" + i] = "ZhuShaYinZei";
                            info.variables["mission_step" + i] = _renwu.f_step;
                            info.variables["targetlocation"] = map.f_didian.ToString();
                            info.variables["mission_param" + i] = "";
                            break;
                        }
                    }
                }
                else if (_renwu.f_intparam1 == 2 && npc.f_name.Equals(_renwu.f_strparam1))
                {
                    for (int i = 1; i <= 6; i++)
                    {
                        if (!info.variables.ContainsKey("mission" + i))
                        {
                            _missionId = i;
                            info.variables["mission" + i] = "诛杀淫贼";
                            info.variables["questentrance" + i] = "ZhuShaYinZei";
                            info.variables["mission_step" + i] = _renwu.f_step;
                            info.variables["targetlocation"] = map.f_didian.ToString();
                            info.variables["mission_param" + i] = "";
                            break;
                        }
                    }
                }
            }
        }
        else if (npc.f_name.Equals(diziid))
        {
            M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
            M_Npc dizi = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid));
            info.variables["mission_step"] = _renwu.f_step;
            info.tempNpc = target;
            info.conversation = "ZhuShaYinZei";
        }
    }

    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        Vector2Int gongli = new Vector2Int(20000, 30000);
        int reward = 300;
        // CompareTo against x and y keeps f_gongli within 20000–30000 inclusive. Random.Range with
        // int bounds excludes the upper bound, so the index is valid whenever the list is
        // non-empty.
        List<M_NpcGongLi> encounters = M_NpcGongLi.FindEntities(entity => entity.f_gongli.CompareTo(gongli.x) >= 0 && entity.f_gongli.CompareTo(gongli.y) <= 0 && entity.f_sex.Equals(Sex.男));
        int num = UnityEngine.Random.Range(0, encounters.Count);
        M_Npc gaoshou = encounters[num].createNPC();
        gaoshou.f_isescape = true;
        gaoshou.f_isteammate = false;
        gaoshou.f_isjiaotou = false;
        gaoshou.f_type = JueSeType.任务NPC红;
        List<M_Xing> xings = M_Xing.FindEntities(entity => !string.IsNullOrEmpty(entity.f_name));
        num = UnityEngine.Random.Range(0, xings.Count);
        gaoshou.f_xing = xings[num].f_name;
        List<M_Ming> mings = M_Ming.FindEntities(entity => entity.f_sex.Equals(gaoshou.f_sex));
        num = UnityEngine.Random.Range(0, mings.Count);
        gaoshou.f_ming = mings[num].f_name;

        // Informant candidates: women of 普通 type, ranked before 长老 in enum order, not from 古墓派.
        List<M_Npc> npclist = M_Npc.FindEntities(entity => entity.f_diwei.CompareTo(DiWei.长老) < 0 && entity.f_sex.Equals(Sex.女) && entity.f_type.Equals(JueSeType.普通) && !entity.f_menpai.Equals(MenPai.古墓派));
        num = UnityEngine.Random.Range(0, npclist.Count);
        M_Npc npc1 = npclist[num];
        // Removing the first pick guarantees two different informants; the pool needs at least two
        // entries.
        npclist.RemoveAt(num);
        num = UnityEngine.Random.Range(0, npclist.Count);
        M_Npc npc2 = npclist[num];

        M_Area map1 = M_Area.FindEntity(entity => entity.f_name.Equals(npc1.f_area));
        M_Area map2 = M_Area.FindEntity(entity => entity.f_name.Equals(npc2.f_area));
        // The target area comes from unlocked areas in 洛阳, 大理 or 姑苏 with no default NPC. Both
        // gaoshou and the follower are placed there, so they are together for the later fight.
        List<M_Area> findmaps = M_Area.FindEntities(entity => !entity.f_islock && (entity.f_didian.Equals(DiDian.洛阳) || entity.f_didian.Equals(DiDian.大理) || entity.f_didian.Equals(DiDian.姑苏)) && string.IsNullOrEmpty(entity.f_defaultnpc));
        num = UnityEngine.Random.Range(0, findmaps.Count);
        M_Area map = findmaps[num];
        gaoshou.f_area = map.f_name;

        // The follower is a duplicate of the "古墓派弟子2" entity renamed to diziid.
        M_Npc dizi = ExtensionMethods.Duplicate(M_Npc.FindEntity(entity => entity.f_name.Equals("古墓派弟子2")), diziid);
        dizi.f_isescape = true;
        dizi.f_isteammate = false;
        dizi.f_type = JueSeType.任务NPC橙;
        dizi.f_area = map.f_name;

        string missionDesc = "近日江湖出现了一采花大盗，在各地沾污了多名女子，罪恶滔天，你带领几名弟子速去将其诛杀。" + "[em6]" + map1.f_didian + "[/em6]" + "的" + "[em6]" + npc1.f_xing + npc1.f_ming + "[/em6]" + "和" + "[em6]" + map2.f_didian + "[/em6]" + "的" + "[em6]" + npc2.f_xing + npc2.f_ming + "[/em6]" + "都曾跟他交过手，你先去找她们打探一下情况。";
        string missionDetail = "去找" + "<color=#A0373A>" + map1.f_didian + "</color>的" + "<color=#A0373A>" + npc1.f_xing + npc1.f_ming + "</color>" + "和" + "<color=#A0373A>" + map2.f_didian + "</color>的" + "<color=#A0373A>" + npc2.f_xing + npc2.f_ming + "</color>" + "打探采花大盗的情报。";
        M_RenWu renwu = M_RenWu.NewEntity();
        // f_name is the key every later lookup of this record uses.
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.门派任务;
        renwu.f_questtype = QuestType.门派_古墓_诛杀淫贼;
        renwu.f_renwuname = "门派任务";
        renwu.f_qixian = 1;
        renwu.f_detail = missionDetail;
        renwu.f_reward = reward + "门派贡献";
        renwu.f_missiontarget = gaoshou.f_name;
        renwu.f_faqijuese = questInfo.npc.f_name;
        renwu.f_isfinish = false;
        renwu.f_valid = true;
        renwu.f_rewardtype = RewardType.贡献值;
        renwu.f_rewardvalue = reward;
        renwu.f_step = 1;
        // The informants' names go into the record so Check and ReceiveMsg can match them;
        // f_intparam1 0 means neither has been visited yet.
        renwu.f_strparam1 = npc1.f_name;
        renwu.f_strparam2 = npc2.f_name;
        renwu.f_intparam1 = 0;
        info.variables["menpaimissiondesc"] = missionDesc;
        info.variables["mission_step"] = 1;
        _renwu = renwu;
        _renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }
    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    /// <summary>
    /// Expiry: charges a contribution penalty, then deletes both spawned NPCs and the record and
    /// returns true.
    /// </summary>
    public bool NextYear()
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        M_Npc gaoshou = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
        M_Npc dizi = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid));
        // With the reward of 300, loss is 100; if zhujue.f_gongxian is only 40, Min caps loss at
        // 40 and contribution ends at 0. At zero contribution no result entry is shown.
        int loss = Mathf.RoundToInt(_renwu.f_rewardvalue / 3);
        loss = Mathf.Min(zhujue.f_gongxian, loss);
        if (loss > 0)
        {
            GameResult.Begin();
            zhujue.f_gongxian -= loss;
            if (zhujue.f_gongxian < 0)
            {
                zhujue.f_gongxian = 0;
            }
            GameResult.Append("门派贡献 -" + loss, ResultType.BAD);
        }
        ExtensionMethods.Delete(dizi, true);
        ExtensionMethods.Delete(gaoshou, true);
        _renwu.Delete();
        Top.UpdateTop();
        _isDelete = true;
        GameMiddle.JiYaoAlert();
        return true;
    }

    /// <summary>
    /// Dispatches on msg.message. gaoshou and its area are looked up before dispatch, so the enemy
    /// must still exist for any message to be handled.
    /// </summary>
    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        M_Npc gaoshou = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_missiontarget));
        M_Area map = M_Area.FindEntity(entity => gaoshou.f_area.Equals(entity.f_name));
        if (msg.message.Equals("采花大盗调查1"))
        {
            // Moves to step 2 whichever informant sent the message; f_intparam1 stays unchanged if
            // the sender matches neither.
            _renwu.f_step = 2;
            if (msg.npc.f_name.Equals(_renwu.f_strparam1))
            {
                _renwu.f_intparam1 = 1;
            }
            else if (msg.npc.f_name.Equals(_renwu.f_strparam2))
            {
                _renwu.f_intparam1 = 2;
            }
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
        }
        else if (msg.message.Equals("采花大盗调查2"))
        {
            _renwu.f_detail = "前往" + "<color=#A0373A>" + map.f_didian + "</color>" + "找出采花大盗，将其诛杀。";
            _renwu.f_step = 3;
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
        }
        else if (msg.message.Equals("进入地图"))
        {
            // Only at step 3, and only when the entered map's f_didian matches the target area,
            // does the follower's conversation start; once step 4 is reached, re-entering does
            // nothing.
            if (msg.stringParam.Equals(map.f_didian.ToString()) && _renwu.f_step.Equals(3))
            {
                M_Npc dizi = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid));
                info.conversation = "ZhuShaYinZei";
                info.variables["mission_step"] = _renwu.f_step;
                info.variables["targetpos"] = map.f_chnname;
                GameDialogue.StartConversation(dizi, info);
            }
        }
        else if (msg.message.Equals("采花大盗设计"))
        {
            M_Npc dizi = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid));
            // Cleared at the start of step 4, before the fight; both flags are set back to true
            // once the battle result arrives.
            dizi.f_isescape = false;
            Debug.Log(dizi.f_isescape);
            _renwu.f_detail = "设计在" + "<color=#A0373A>" + map.f_chnname + "</color>" + "引出采花大盗。";
            _renwu.f_step = 4;
            _renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
        }
        else if (msg.message.Equals("采花大盗战斗开始"))
        {
            M_Npc dizi = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid));
            List<M_Npc> npcs =  new List<M_Npc>();
            npcs.Add(gaoshou);
            // Starts the battle that reports back as "采花大盗战斗", handled next.
            GameBattle.Quest_2vN(dizi, npcs, "采花大盗战斗");
        }
        else if (msg.message.Equals("采花大盗战斗"))
        {
            M_Npc dizi = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid));
            // Each fight costs one point of xingdongli whatever its outcome.
            zhujue.f_xingdongli -= 1;
            gaoshou.f_isescape = true;
            dizi.f_isescape = true;
            if (msg.boolParam)
            {
                // Step 10 is the value Check matches for the hand-in with f_faqijuese.
                _renwu.f_step = 10;
                M_Npc faqi = M_Npc.FindEntity(entity => entity.f_name.Equals(_renwu.f_faqijuese));
                _renwu.f_detail = "已成功将采花大盗击杀，向" + faqi.f_xing + faqi.f_ming + "报告任务。";
                _renwu.f_isnew = true;
                GameMiddle.JiYaoAlert();
            }
            else
            {
                _renwu.f_step = 4;
            }
            info.conversation = "ZhuShaYinZei";
            info.variables["mission_step"] = _renwu.f_step;
            // The conversation starts before any deletion and reads the step already written to
            // "mission_step"; after a loss it is held with gaoshou, and the mission is then
            // removed.
            if (msg.boolParam)
            {
                GameDialogue.StartConversation(dizi, info);
            }
            else
            {
                GameDialogue.StartConversation(gaoshou, info);
            }
            if (!msg.boolParam)
            {
                ExtensionMethods.Delete(dizi, true);
                ExtensionMethods.Delete(gaoshou, true);
                _renwu.Delete();
                GameMiddle.JiYaoAlert();
                _isDelete = true;
            }
            DB.Save();
            Top.UpdateTop();
        }
        else if (msg.message.Equals("门派奖励"))
        {
            M_Npc dizi = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid));
            GameResult.Begin();
            zhujue.f_gongxian += _renwu.f_rewardvalue;
            GameResult.Append("获得了 " + _renwu.f_rewardvalue + " 点门派贡献", ResultType.GOOD);
            if (UnityEngine.Random.Range(0, 100) < 100)
            {
                // num below 50 yields 五阶, otherwise 四阶, so each tier is picked about half the
                // time.
                int num = UnityEngine.Random.Range(0, 100);
                ItemRare rare = ItemRare.一阶;
                if (num < 50)
                {
                    rare = ItemRare.五阶;
                }
                else
                {
                    rare = ItemRare.四阶;
                }
                // Only the six listed item types with f_chuxianjilv of at least 1.0 are eligible;
                // an empty list would make the indexing below throw.
                List<M_Shop> items = M_Shop.FindEntities(entity => entity.f_rare.Equals(rare) && (entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.棋谱) || entity.f_type.Equals(ItemType.书法) || entity.f_type.Equals(ItemType.绘画) || entity.f_type.Equals(ItemType.茶类) || entity.f_type.Equals(ItemType.酒类)) && entity.f_chuxianjilv >= 1.0f);
                M_Shop shopitem = items[UnityEngine.Random.Range(0, items.Count)];
                M_GItem gitem = M_GItem.FindEntity(entity => entity.f_name.Equals(shopitem.f_daojuname));
                // An upper bound of 3 with int Range gives a quantity of 1 or 2.
                int rand = UnityEngine.Random.Range(1, 3);
                gitem.AddToXingNang("ZhuJue", rand);
                GameResult.Append("获得了「" + gitem.f_chnname + "」×" + rand, ResultType.GOOD);
            }
            ExtensionMethods.Delete(dizi, true);
            ExtensionMethods.Delete(gaoshou, true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;
            // Frees the slot Check claimed, so a later Check can reuse it.
            info.variables["mission_step" + _missionId] = 0;
            info.variables["mission" + _missionId] = "";
            info.variables["questentrance" + _missionId] = "";
            info.variables["mission_param" + _missionId] = "";
        }
        else if (msg.message.Equals("结束门派任务"))
        {
            M_Npc dizi = M_Npc.FindEntity(entity => entity.f_name.Equals(diziid));
            ExtensionMethods.Delete(dizi, true);
            ExtensionMethods.Delete(gaoshou, true);
            _renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            _isDelete = true;
        }
    }
}
