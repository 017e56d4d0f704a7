/*
 * Drives one main-line quest record of type 主线_1 through its dialogue, battle and reward stages.
 * Create builds and fills a new M_RenWu, or Init attaches an existing one. One of them must run
 * first, because NextYear and ReceiveMsg re-fetch the record by the f_name of the stored _renwu.
 * ReceiveMsg picks a branch by the message string. Each branch may set f_step, copy it into the
 * dialogue's mission_step variable, and start a conversation or a battle. Branches keyed by a
 * battle tag read msg.boolParam. Reward branches build items through newItem, and the final
 * message deletes the record and sets the flag that isDelete reports.
 */
using BansheeGz.BGDatabase;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class QZ_One : Quest
{
    /// <summary>
    /// The quest record this object drives. NextYear and ReceiveMsg replace it with a fresh lookup
    /// on each call, so it follows the stored entity with the same f_name.
    /// </summary>
    private M_RenWu _renwu;
    /// <summary>
    /// Set when the final message deletes the record, or when isValid finds the record missing or
    /// deleted.
    /// </summary>
    private bool _isDelete;
    /// <summary>
    /// Reading this property has a side effect: a null or deleted record sets _isDelete, so
    /// isDelete can turn true only after isValid has been read. Otherwise the record's own f_valid
    /// flag is returned.
    /// </summary>
    public bool isValid { get { if (_renwu == null || _renwu.IsDeleted) { _isDelete = true; return false; } else return _renwu.f_valid; } }
    public bool isDelete { get { return _isDelete; } }
    /// <summary>
    /// Empty for this quest; progress comes only through ReceiveMsg.
    /// </summary>
    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
    }

    /// <summary>
    /// Creates the record at step 1 with f_qixian 10. f_missiontarget holds the same string as the
    /// first branch key in ReceiveMsg.
    /// </summary>
    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.主线任务;
        renwu.f_questtype = QuestType.主线_1;
        renwu.f_renwuname = "参加少年英雄大会";
        renwu.f_qixian = 10;
        renwu.f_detail = $"<color=#A0373A>20岁</color>时参加少年英雄大会。推荐功力<color=#A0373A>500</color>。";
        renwu.f_reward = "";
        renwu.f_missiontarget = "主线1开始";
        // questInfo.npc must be non-null, since its f_name is read directly.
        renwu.f_faqijuese = questInfo.npc.f_name;

        renwu.f_isfinish = false;
        renwu.f_valid = true;

        renwu.f_rewardtype = RewardType.物品;
        renwu.f_rewarditem = "";
        renwu.f_rewardvalue = 1;

        renwu.f_step = 1;

        _renwu = renwu;

        _renwu.f_isnew = true;

        DS.setEvent(DS_Event.xinrensheng);

        DB.Save();

        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    /// <summary>
    /// Lowers f_qixian by one per call after re-fetching the record, so from the starting value 10,
    /// ten calls bring it to 0. It always returns false, and nothing here acts when the count
    /// reaches zero.
    /// </summary>
    public bool NextYear()
    {
        _renwu = M_RenWu.FindEntity(o => o.f_name.Equals(_renwu.f_name));

        _renwu.f_qixian--;

        return false;
    }

    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        // The player character is read as entity index 0 of M_ZhuJue.
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        // The re-fetch runs before branching so the step writes below land on the current stored
        // entity. A message key that matches no branch changes nothing else.
        _renwu = M_RenWu.FindEntity(o => o.f_name.Equals(_renwu.f_name));
        if (msg.message.Equals("主线1开始"))
        {
            // The opening dialogue is held by the NPC whose f_menpai equals the player's and whose
            // f_isguanshiren is set.
            M_Npc guanShiRen = M_Npc.FindEntity(o => o.f_menpai.Equals(zhuJue.f_menpai)&&o.f_isguanshiren);
            info.conversation = "ZhuXian1";
            // mission_step tells the ZhuXian1 conversation which stage to play; the record's
            // f_step stays at the 1 set by Create.
            info.variables["mission_step"] = 1;
            info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;

            GameDialogue.StartConversation(guanShiRen, info);
        }
        else if (msg.message.Equals("主线1出发"))
        {
            M_Npc guo = M_Npc.FindEntity(o => o.f_name.Equals("郭教头"));

            _renwu.f_step = 2;
            info.conversation = "ZhuXian1";
            info.variables["mission_step"] = 2;
            info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;

            GameDialogue.StartConversation(guo, info);

        }
        else if (msg.message.Equals("主线1战斗1开始"))
        {
            M_Npc guo = M_Npc.FindEntity(o => o.f_name.Equals("郭教头"));
            // The same entity is added twice, so the N side of the 2vN battle has two entries. The
            // tag string equals the key of the branch below that reads boolParam.
            List<M_Npc> npcList = new List<M_Npc>();
            M_Npc shangGuan = M_Npc.FindEntity(o => o.f_name.Equals("上官鹤追兵"));
            npcList.Add(shangGuan);
            npcList.Add(shangGuan);
            GameBattle.Quest_2vN(guo, npcList, "主线1战斗1");
        }
        else if (msg.message.Equals("主线1战斗1"))
        {
            // A true boolParam advances to step 3 and continues the dialogue. A false one opens
            // the game-over window and leaves f_step at 2.
            if (msg.boolParam == true)
            {
                M_Npc guo = M_Npc.FindEntity(o => o.f_name.Equals("郭教头"));

                _renwu.f_step = 3;
                info.conversation = "ZhuXian1";
                info.variables["mission_step"] = 3;

                GameDialogue.StartConversation(guo, info);
            }
            else
            {
                GameWindow.ShowGameOverWindow();
            }
        }
        else if (msg.message.Equals("主线1战斗2开始"))
        {
            M_Npc shangGuan = M_Npc.FindEntity(o => o.f_name.Equals("陆良朋"));

            GameBattle.Quest_1v1(shangGuan, "主线1战斗2");
        }
        else if (msg.message.Equals("主线1战斗2"))
        {
            // The outcome picks step 5 or 6 and the name stored in duishou. On true it names the
            // NPC fought in the 主线1战斗3开始 branch; on false, the NPC fought in this battle. Both
            // paths then share the dialogue setup below, which copies f_step into mission_step.
            if (msg.boolParam == true)
            {
                M_Npc guo = M_Npc.FindEntity(o => o.f_name.Equals("郭湘"));

                info.variables["duishou"] = guo.f_menpai.ToShowString() + guo.f_xing + guo.f_ming;

                _renwu.f_step = 5;
            }
            else
            {
                M_Npc lu = M_Npc.FindEntity(o => o.f_name.Equals("陆良朋"));

                info.variables["duishou"] = lu.f_menpai.ToShowString() + lu.f_xing + lu.f_ming;

                _renwu.f_step = 6;
            }

            M_Npc shangGuan = M_Npc.FindEntity(o => o.f_name.Equals("上官鹤"));

            info.conversation = "ZhuXian1";
            info.variables["mission_step"] = _renwu.f_step;
            // From this point on, zhujuename is prefixed with the player's f_menpai text, unlike
            // the earlier steps, which use only f_xing and f_ming.
            info.variables["zhujuename"] = zhuJue.f_menpai.ToShowString() + zhuJue.f_xing + zhuJue.f_ming;

            GameDialogue.StartConversation(shangGuan, info);
        }
        else if (msg.message.Equals("主线1战斗3开始"))
        {
            M_Npc guo = M_Npc.FindEntity(o => o.f_name.Equals("郭湘"));

            GameBattle.Quest_1v1(guo, "主线1战斗3");
        }
        else if (msg.message.Equals("主线1战斗3"))
        {
            // True gives step 7 without setting duishou, so the dialogue sees whatever value info
            // already holds. False gives step 8 and names the battle 3 opponent.
            if (msg.boolParam == true)
            {
                _renwu.f_step = 7;
            }
            else
            {
                M_Npc guo = M_Npc.FindEntity(o => o.f_name.Equals("郭湘"));

                info.variables["duishou"] = guo.f_menpai.ToShowString() + guo.f_xing + guo.f_ming;

                _renwu.f_step = 8;
            }

            M_Npc shangGuan = M_Npc.FindEntity(o => o.f_name.Equals("上官鹤"));

            info.conversation = "ZhuXian1";
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["zhujuename"] = zhuJue.f_menpai.ToShowString() + zhuJue.f_xing + zhuJue.f_ming;

            GameDialogue.StartConversation(shangGuan, info);
        }
        else if (msg.message.Equals("主线1开始大会"))
        {
            M_Npc shangGuan = M_Npc.FindEntity(o => o.f_name.Equals("上官鹤"));

            M_Npc lu = M_Npc.FindEntity(o => o.f_name.Equals("陆良朋"));

            // Step 4 is set here and sent with duishou naming the opponent of the 主线1战斗2开始 battle.
            _renwu.f_step = 4;
            info.conversation = "ZhuXian1";
            info.variables["mission_step"] = 4;
            info.variables["zhujuename"] = zhuJue.f_menpai.ToShowString() + zhuJue.f_xing + zhuJue.f_ming;
            info.variables["duishou"] = lu.f_menpai.ToShowString() + lu.f_xing + lu.f_ming;

            GameDialogue.StartConversation(shangGuan, info);
        }
        else if (msg.message.Equals("主线1战斗2奖励"))
        {
            M_PeiFang peiFang = M_PeiFang.FindEntity(o => o.f_name.Equals("护心甲"));
            M_XingNang xingNang = newItem(peiFang);
            // gItem is looked up only to show its f_chnname in the result line.
            M_GItem gItem = M_GItem.FindEntity(o => o.f_name.Equals(xingNang.f_daojuname));
            // newItem has already rolled f_zhushuxing from the recipe's range; this fixed 750
            // replaces that roll. The other reward branches do the same with 1500 and 1000.
            xingNang.f_zhushuxing = 750;
            xingNang.f_juesename = "ZhuJue";
            xingNang.f_isnew = true;

            MuBiaoPage.GetItem(xingNang);

            GameResult.Begin();
            GameResult.Append($"获得了 「{gItem.f_chnname}」", ResultType.GOOD);
        }
        else if (msg.message.Equals("主线1冠军奖励"))
        {
            M_PeiFang peiFang = M_PeiFang.FindEntity(o => o.f_name.Equals("黑铁甲"));
            M_XingNang xingNang = newItem(peiFang);
            M_GItem gItem = M_GItem.FindEntity(o => o.f_name.Equals(xingNang.f_daojuname));
            xingNang.f_zhushuxing = 1500;
            xingNang.f_juesename = "ZhuJue";
            xingNang.f_isnew = true;

            MuBiaoPage.GetItem(xingNang);

            GameResult.Begin();
            GameResult.Append($"获得了 「{gItem.f_chnname}」", ResultType.GOOD);
        }
        else if (msg.message.Equals("主线1亚军奖励"))
        {
            M_PeiFang peiFang = M_PeiFang.FindEntity(o => o.f_name.Equals("护心甲"));
            M_XingNang xingNang = newItem(peiFang);
            M_GItem gItem = M_GItem.FindEntity(o => o.f_name.Equals(xingNang.f_daojuname));
            xingNang.f_zhushuxing = 1000;
            xingNang.f_juesename = "ZhuJue";
            xingNang.f_isnew = true;

            MuBiaoPage.GetItem(xingNang);

            GameResult.Begin();
            GameResult.Append($"获得了 「{gItem.f_chnname}」", ResultType.GOOD);
        }
        else if (msg.message.Equals("主线1最后"))
        {
            M_Npc guo = M_Npc.FindEntity(o => o.f_name.Equals("郭教头"));

            _renwu.f_step = 9;
            info.conversation = "ZhuXian1";
            info.variables["mission_step"] = 9;

            GameDialogue.StartConversation(guo, info);
        }
        else if (msg.message.Equals("主线1结束"))
        {
            // Deletes the stored record and sets _isDelete directly, so isDelete is true at once
            // without a read of isValid.
            _renwu.Delete();
            _isDelete = true;

            GameMiddle.JiYaoAlert();
        }
    }


    /// <summary>
    /// Builds a new M_XingNang from the recipe's product fields and rolls its stats. Random.Range
    /// with int arguments excludes the upper bound, so each +1 makes max reachable: min 3 and max 5
    /// give 3, 4 or 5.
    /// </summary>
    private M_XingNang newItem(M_PeiFang peiFang)
    {
        M_XingNang item = M_XingNang.NewEntity();
        item.f_name = ID.create().ToString();
        item.f_daojuname = peiFang.f_chanwuname;
        item.f_qty = peiFang.f_chanwuqty;
        item.f_type = peiFang.f_chanwutype;
        item.f_rare = peiFang.f_chanwurare;
        item.f_zhuangbeiid = ID.create();
        item.f_zhushuxing = UnityEngine.Random.Range(peiFang.f_zhushuxingmin, peiFang.f_zhushuxingmax + 1);
        // Pool of stats still open for a random bonus. Each fixed stat is removed below so the
        // loop cannot pick it again.
        List<string> valueList = new List<string> { "lvli", "gengu", "tipo", "shenfa" };

        // Every stat whose f_guding_ flag is set gets a value from the shared f_fujiavalue range.
        if (peiFang.f_guding_lv)
        {
            item.f_lvli = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            valueList.Remove("lvli");
        }
        if (peiFang.f_guding_gengu)
        {
            item.f_gengu = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            valueList.Remove("gengu");
        }
        if (peiFang.f_guding_tipo)
        {
            item.f_tipo = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            valueList.Remove("tipo");
        }
        if (peiFang.f_guding_shenfa)
        {
            item.f_shenfa = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            valueList.Remove("shenfa");
        }

        // rs extra stats are drawn without repeats from what remains in the pool. With only
        // f_guding_lv set, the pool is gengu, tipo and shenfa, and rs = 2 rolls two different ones
        // of those three. An rs of 0 or less adds none.
        int rs = UnityEngine.Random.Range(peiFang.f_fujiaqtymin, peiFang.f_fujiaqtymax + 1);
        if (rs > 0)
        {
            for (int i = 0; i < rs; i++)
            {
                int random = UnityEngine.Random.Range(0, valueList.Count);
                if (valueList[random].Equals("lvli"))
                {
                    item.f_lvli = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (valueList[random].Equals("gengu"))
                {
                    item.f_gengu = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (valueList[random].Equals("tipo"))
                {
                    item.f_tipo = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (valueList[random].Equals("shenfa"))
                {
                    item.f_shenfa = UnityEngine.Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                // Removing the picked entry keeps later passes from choosing the same stat.
                valueList.RemoveAt(random);
            }
        }
        return item;
    }
}
