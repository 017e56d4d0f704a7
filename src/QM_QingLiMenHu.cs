/*
 * Runs one sect quest that sends the player after a generated target NPC. Create builds that NPC,
 * picks a hiding area and writes a new M_RenWu record at step 1; Init instead attaches an existing
 * record. Check, NextYear and ReceiveMsg each re-fetch the record by f_name before use, so Create
 * or Init must run first. ReceiveMsg moves the step from 1 to 2 on the disciple's report, then to
 * 10 on a won fight or 3 on a lost one, and the reward and end messages delete both NPC and
 * record. isValid and isDelete let the caller notice when the quest is gone.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using UnityEngine;

public class QM_QingLiMenHu : Quest
{
    /// <summary>
    /// True only while the held record still exists and its f_valid flag is set.
    /// </summary>
    public bool isValid
    {
        get
        {
            bool result;
            // Reading this property has a side effect: a missing or deleted record also flips
            // _isDelete to true, so the caller can then drop the quest.
            if (this._renwu == null || this._renwu.IsDeleted)
            {
                this._isDelete = true;
                result = false;
            }
            else
            {
                result = this._renwu.f_valid;
            }
            return result;
        }
    }

    public bool isDelete
    {
        get
        {
            return this._isDelete;
        }
    }

    /// <summary>
    /// Runs when the player meets an NPC. The quest giver at step 10 gets the quest placed in a
    /// dialogue slot; the target NPC gets the QingLiMenHu conversation at the current step.
    /// </summary>
    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
        // The lambda reads the old record's f_name while the search runs, so this swaps in the
        // current database copy of the same quest.
        this._renwu = M_RenWu.FindEntity((M_RenWu entity) => entity.f_name.Equals(this._renwu.f_name));
        if (npc.f_name.Equals(this._renwu.f_faqijuese) && this._renwu.f_step == 10)
        {
            // Slots mission1 to mission6 are tried in order and the first one with no key is
            // claimed. If all six exist, nothing is written and _missionId keeps its old value.
            for (int i = 1; i <= 6; i++)
            {
                if (!info.variables.ContainsKey("mission" + i))
                {
                    this._missionId = i;
                    info.variables["mission" + i] = "门派任务";
                    info.variables["questentrance" + i] = "MenPaiRenWu";
                    info.variables["mission_step" + i] = 10;
                    info.variables["mission_param" + i] = "";
                    break;
                }
            }
        }
        else if (npc.f_name.Equals(this._renwu.f_missiontarget))
        {
            // Any step other than 10 reaches the target's branch too, as long as the NPC is the
            // target rather than the giver.
            info.variables["mission_step"] = this._renwu.f_step;
            info.conversation = "QingLiMenHu";
        }
    }

    /// <summary>
    /// Builds the target NPC, its name and hiding area, then the quest record; the only randomness
    /// comes from the four Random.Range picks.
    /// </summary>
    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_ZhuJue entity = M_ZhuJue.GetEntity(0);
        // Inclusive f_gongli bounds for the template pool: x is the minimum and y the maximum,
        // both checked with CompareTo.
        Vector2Int battlevalue = new Vector2Int(8000, 15000);
        int num = 180;
        // Only templates of the player's own sect (M_ZhuJue entity 0) qualify. Every pool drawn
        // from below must be non-empty, because Random.Range(0, Count) returns 0 on an empty list
        // and the index then fails.
        List<M_NpcGongLi> list = M_NpcGongLi.FindEntities((M_NpcGongLi entity2) => entity2.f_gongli.CompareTo(battlevalue.x) >= 0 && entity2.f_gongli.CompareTo(battlevalue.y) <= 0 && entity2.f_menpai.Equals(entity.f_menpai), null, null);
        int index = UnityEngine.Random.Range(0, list.Count);
        M_Npc m_Npc = list[index].createNPC();
        m_Npc.f_isescape = false;
        m_Npc.f_isteammate = false;
        m_Npc.f_isjiaotou = false;
        m_Npc.f_type = JueSeType.任务NPC红;
        List<M_Xing> list2 = M_Xing.FindEntities((M_Xing entity2) => !string.IsNullOrEmpty(entity2.f_name), null, null);
        index = UnityEngine.Random.Range(0, list2.Count);
        m_Npc.f_xing = list2[index].f_name;
        // The given name is drawn only from M_Ming entries whose f_sex matches the new NPC, so the
        // surname is chosen first and the name fits the generated sex.
        List<M_Ming> list3 = M_Ming.FindEntities((M_Ming entity2) => entity2.f_sex.Equals(m_Npc.f_sex), null, null);
        index = UnityEngine.Random.Range(0, list3.Count);
        m_Npc.f_ming = list3[index].f_name;
        // Each listed sect maps to one excluded DiDian. A sect outside the list keeps this
        // default, so 少室山 is excluded for it as well.
        DiDian exclude = DiDian.少室山;
        MenPai f_menpai = entity.f_menpai;
        if (f_menpai != MenPai.少林寺)
        {
            if (f_menpai != MenPai.武当派)
            {
                if (f_menpai != MenPai.丐帮)
                {
                    if (f_menpai != MenPai.古墓派)
                    {
                        if (f_menpai != MenPai.逍遥派)
                        {
                            if (f_menpai != MenPai.日月神教)
                            {
                                if (f_menpai == MenPai.五毒教)
                                {
                                    exclude = DiDian.苗疆;
                                }
                            }
                            else
                            {
                                exclude = DiDian.黑木岭;
                            }
                        }
                        else
                        {
                            exclude = DiDian.缥缈峰;
                        }
                    }
                    else
                    {
                        exclude = DiDian.活死人墓;
                    }
                }
                else
                {
                    exclude = DiDian.丐帮总坛;
                }
            }
            else
            {
                exclude = DiDian.武当山;
            }
        }
        else
        {
            exclude = DiDian.少室山;
        }
        // Areas must be unlocked, have no default NPC, and lie outside both the sect's own
        // location and 牛家村.
        List<M_Area> list4 = M_Area.FindEntities((M_Area entity2) => !entity2.f_islock && !entity2.f_didian.Equals(exclude) && !entity2.f_didian.Equals(DiDian.牛家村) && string.IsNullOrEmpty(entity2.f_defaultnpc), null, null);
        index = UnityEngine.Random.Range(0, list4.Count);
        M_Area m_Area = list4[index];
        m_Npc.f_area = m_Area.f_name;
        // value goes only into the dialogue variable menpaimissiondesc and uses em6 tags; f_detail
        // is the record's text and uses color tags.
        string value = string.Concat(new string[]
        {
            "本派叛徒[em6]",
            m_Npc.f_xing,
            m_Npc.f_ming,
            "[/em6]被发现正藏身于[em6]",
            m_Area.f_didian.ToString(),
            "[/em6]之中，你带几名弟子尽快前往替本派清理门户。"
        });
        string f_detail = string.Concat(new string[]
        {
            "前往<color=#A0373A>",
            m_Area.f_didian.ToString(),
            "</color>替本派清理叛徒<color=#A0373A>",
            m_Npc.f_xing,
            m_Npc.f_ming,
            "</color>。"
        });
        M_RenWu m_RenWu = M_RenWu.NewEntity();
        // A fresh ID string becomes the record's f_name, which every later lookup in this class
        // matches on.
        m_RenWu.f_name = ID.create().ToString();
        m_RenWu.f_missiontype = MissionType.门派任务;
        m_RenWu.f_questtype = QuestType.门派_清理门户;
        m_RenWu.f_renwuname = "门派任务";
        m_RenWu.f_qixian = 1;
        m_RenWu.f_detail = f_detail;
        // With num = 180, the text reads 180门派贡献 and f_rewardvalue is also 180, which ReceiveMsg
        // pays out and NextYear takes a third of.
        m_RenWu.f_reward = num + "门派贡献";
        m_RenWu.f_missiontarget = m_Npc.f_name;
        m_RenWu.f_faqijuese = questInfo.npc.f_name;
        m_RenWu.f_isfinish = false;
        m_RenWu.f_valid = true;
        m_RenWu.f_rewardtype = RewardType.贡献值;
        m_RenWu.f_rewardvalue = num;
        m_RenWu.f_step = 1;
        info.variables["menpaimissiondesc"] = value;
        info.variables["mission_step"] = 1;
        this._renwu = m_RenWu;
        this._renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
    {
        this._renwu = renwu;
    }

    /// <summary>
    /// Expires the quest. Always returns true after charging a contribution penalty, deleting the
    /// NPC and record and setting _isDelete.
    /// </summary>
    public bool NextYear()
    {
        this._renwu = M_RenWu.FindEntity((M_RenWu entity) => entity.f_name.Equals(this._renwu.f_name));
        M_ZhuJue entity2 = M_ZhuJue.GetEntity(0);
        M_Npc m_Npc = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(this._renwu.f_missiontarget));
        // The integer division runs before the float cast, so 180 becomes 60, and 100 would become
        // 33.
        int num = Mathf.RoundToInt((float)(this._renwu.f_rewardvalue / 3));
        // The penalty is capped at the player's current f_gongxian: with 40 contribution and a
        // penalty of 60, 40 is taken and the result is 0.
        num = Mathf.Min(entity2.f_gongxian, num);
        if (num > 0)
        {
            GameResult.Begin();
            entity2.f_gongxian -= num;
            if (entity2.f_gongxian < 0)
            {
                entity2.f_gongxian = 0;
            }
            GameResult.Append("门派贡献 -" + num, ResultType.BAD);
        }
        m_Npc.Delete(true);
        this._renwu.Delete();
        Top.UpdateTop();
        GameMiddle.JiYaoAlert();
        this._isDelete = true;
        return true;
    }

    /// <summary>
    /// Dispatches on msg.message; every branch shares the record, player, target NPC and target
    /// area looked up first.
    /// </summary>
    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        this._renwu = M_RenWu.FindEntity((M_RenWu entity) => entity.f_name.Equals(this._renwu.f_name));
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        M_Npc npc = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(this._renwu.f_missiontarget));
        // The target area is found through the NPC's f_area, which Create set to the chosen M_Area
        // name.
        M_Area targetarea = M_Area.FindEntity((M_Area entity) => entity.f_name.Equals(npc.f_area));
        if (msg.message.Equals("门派清理门户战斗开始"))
        {
            GameBattle.Quest_1v1(msg.npc, "门派清理门户战斗");
        }
        else if (msg.message.Equals("进入地图"))
        {
            // Fires only at step 1 and only when the map entered has the same DiDian text as the
            // target area.
            if (msg.stringParam.Equals(targetarea.f_didian.ToString()) && this._renwu.f_step == 1)
            {
                // The dialogue is led by a 龙套 NPC of the player's sect whose f_ming is 弟子, with
                // the target's area and full name passed as variables.
                M_Npc npc2 = M_Npc.FindEntity((M_Npc entity) => entity.f_ming.Equals("弟子") && entity.f_menpai.Equals(zhujue.f_menpai) && entity.f_type.Equals(JueSeType.龙套));
                info.conversation = "QingLiMenHu";
                info.variables["mission_step"] = this._renwu.f_step;
                info.variables["targetpos"] = targetarea.f_chnname;
                info.variables["targetname"] = npc.f_xing + npc.f_ming;
                GameDialogue.StartConversation(npc2, info);
            }
        }
        else if (msg.message.Equals("门派清理门户弟子报告"))
        {
            // Step 2 also gives a fuller detail line that adds the area's f_chnname after its
            // DiDian.
            this._renwu.f_step = 2;
            this._renwu.f_detail = string.Concat(new string[]
            {
                "前往<color=#A0373A>",
                targetarea.f_didian.ToString(),
                targetarea.f_chnname,
                "</color>清理叛徒<color=#A0373A>",
                npc.f_xing,
                npc.f_ming,
                "</color>。"
            });
            this._renwu.f_isnew = true;
            GameMiddle.JiYaoAlert();
        }
        else if (msg.message.Equals("门派清理门户战斗"))
        {
            // Every fight costs one f_xingdongli and sets the target's f_isescape, whether the
            // player wins or loses.
            zhujue.f_xingdongli--;
            npc.f_isescape = true;
            if (msg.boolParam)
            {
                // Step 10 is the state Check waits for before the giver offers the turn-in slot.
                this._renwu.f_step = 10;
                M_Npc m_Npc = M_Npc.FindEntity((M_Npc entity) => entity.f_name.Equals(this._renwu.f_faqijuese));
                this._renwu.f_detail = "已清理门户，向" + m_Npc.f_xing + m_Npc.f_ming + "报告任务。";
                this._renwu.f_isnew = true;
                GameMiddle.JiYaoAlert();
            }
            else
            {
                this._renwu.f_step = 3;
            }
            info.conversation = "QingLiMenHu";
            info.variables["mission_step"] = this._renwu.f_step;
            info.variables["menpai"] = zhujue.f_menpai.ToShowString();
            // The conversation starts before the loss cleanup so it can read step 3 from the
            // variables before the record is deleted.
            GameDialogue.StartConversation(msg.npc, info);
            if (!msg.boolParam)
            {
                npc.Delete(true);
                this._renwu.Delete();
                this._isDelete = true;
                GameMiddle.JiYaoAlert();
            }
            DB.Save();
            Top.UpdateTop();
        }
        else if (msg.message.Equals("门派奖励"))
        {
            GameResult.Begin();
            // The full f_rewardvalue is added.
            zhujue.f_gongxian += this._renwu.f_rewardvalue;
            GameResult.Append("获得了 " + this._renwu.f_rewardvalue + " 点门派贡献", ResultType.GOOD);
            if (UnityEngine.Random.Range(0, 100) < 100)
            {
                UnityEngine.Random.Range(0, 100);
                ItemRare rare = ItemRare.一阶;
                rare = ItemRare.四阶;
                // The item pool is limited to rarity 四阶, the six listed ItemType values, and shop
                // entries with f_chuxianjilv of at least 1.
                List<M_Shop> list = M_Shop.FindEntities((M_Shop entity) => entity.f_rare.Equals(rare) && (entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.棋谱) || entity.f_type.Equals(ItemType.书法) || entity.f_type.Equals(ItemType.绘画) || entity.f_type.Equals(ItemType.茶类) || entity.f_type.Equals(ItemType.酒类)) && entity.f_chuxianjilv >= 1f, null, null);
                M_Shop shopitem = list[UnityEngine.Random.Range(0, list.Count)];
                M_GItem m_GItem = M_GItem.FindEntity((M_GItem entity) => entity.f_name.Equals(shopitem.f_daojuname));
                // The integer overload of Random.Range excludes its upper bound, so 1 or 2 items
                // are added.
                int num = UnityEngine.Random.Range(1, 3);
                m_GItem.AddToXingNang("ZhuJue", num);
                GameResult.Append(string.Concat(new object[]
                {
                    "获得了「",
                    m_GItem.f_chnname,
                    "」×",
                    num
                }), ResultType.GOOD);
            }
            npc.Delete(true);
            this._renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            this._isDelete = true;
            // These writes clear the slot that Check claimed, using the _missionId saved then.
            info.variables["mission_step" + this._missionId] = 0;
            info.variables["mission" + this._missionId] = "";
            info.variables["questentrance" + this._missionId] = "";
            info.variables["mission_param" + this._missionId] = "";
        }
        else if (msg.message.Equals("结束门派任务"))
        {
            // Ends the quest with no reward or penalty, removing the NPC and record and saving.
            npc.Delete(true);
            this._renwu.Delete();
            DB.Save();
            Top.UpdateTop();
            GameMiddle.JiYaoAlert();
            this._isDelete = true;
        }
    }

    /// <summary>
    /// The quest's database record; null until Create or Init runs.
    /// </summary>
    private M_RenWu _renwu;

    /// <summary>
    /// Set once the record is deleted or found missing.
    /// </summary>
    private bool _isDelete;

    /// <summary>
    /// Number (1 to 6) of the dialogue slot that Check claimed.
    /// </summary>
    private int _missionId;
}
