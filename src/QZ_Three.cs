/*
 * Drives one main-line quest record of type 主线_3 through dialogue, battles and a branching ending.
 * Create or Init must supply the record first, since NextYear and ReceiveMsg re-fetch it by
 * f_name. ReceiveMsg matches the message string, updates f_step, copies it into the ZhuXian3
 * mission_step variable, and starts a conversation or battle. Branches named after a battle tag
 * read msg.boolParam. One ending branch grants an item built by newItem, and the final message
 * deletes the record.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class QZ_Three : Quest
{
    private M_RenWu _renwu;
    private bool _isDelete;
    /// <summary>
    /// A null or deleted record sets _isDelete as a side effect of reading this property; otherwise
    /// the record's f_valid flag is returned.
    /// </summary>
    public bool isValid { get { if (_renwu == null || _renwu.IsDeleted) { _isDelete = true; return false; } else return _renwu.f_valid; } }
    public bool isDelete { get { return _isDelete; } }
    /// <summary>
    /// Empty; this quest advances only through ReceiveMsg.
    /// </summary>
    public void Check(M_Npc npc, QuestDialogueInfo info)
    {
    }

    /// <summary>
    /// Builds the record at step 1 with f_qixian 10 and f_missiontarget equal to the opening branch
    /// key of ReceiveMsg. questInfo.npc must be non-null, because its f_name is copied.
    /// </summary>
    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_RenWu renwu = M_RenWu.NewEntity();
        renwu.f_name = ID.create().ToString();
        renwu.f_missiontype = MissionType.主线任务;
        renwu.f_questtype = QuestType.主线_3;
        renwu.f_renwuname = "击败霍青木";
        renwu.f_qixian = 10;
        renwu.f_detail = $"到<color=#A0373A>40岁</color>时击败<color=#A0373A>霍青木</color>，追回财富。推荐功力<color=#A0373A>12000</color>。";
        renwu.f_reward = "";
        renwu.f_missiontarget = "主线3开始";
        renwu.f_faqijuese = questInfo.npc.f_name;

        renwu.f_isfinish = false;
        renwu.f_valid = true;

        renwu.f_rewardtype = RewardType.物品;
        renwu.f_rewarditem = "";
        renwu.f_rewardvalue = 1;

        renwu.f_step = 1;

        _renwu = renwu;

        _renwu.f_isnew = true;

        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    /// <summary>
    /// Lowers f_qixian by one per call on the freshly fetched record and always returns false.
    /// Nothing here acts when the count runs out.
    /// </summary>
    public bool NextYear()
    {
        _renwu = M_RenWu.FindEntity(o => o.f_name.Equals(_renwu.f_name));

        _renwu.f_qixian--;

        return false;
    }

    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        // The re-fetch needs _renwu already set. It makes the step writes below apply to the
        // current stored entity.
        _renwu = M_RenWu.FindEntity(o => o.f_name.Equals(_renwu.f_name));
        if (msg.message.Equals("主线3开始"))
        {
            M_Npc ad = M_Npc.FindEntity(o => o.f_name.Equals("阿大"));
            info.conversation = "ZhuXian3";
            // f_step is left at 1 here; only mission_step is sent to the dialogue.
            info.variables["mission_step"] = 1;

            GameDialogue.StartConversation(ad, info);
        }
        else if (msg.message.Equals("主线3出发"))
        {
            M_Npc huo = M_Npc.FindEntity(o => o.f_name.Equals("霍青木"));

            info.conversation = "ZhuXian3";
            _renwu.f_step = 2;
            info.variables["mission_step"] = 2;
            GameDialogue.StartConversation(huo, info);

        }
        else if (msg.message.Equals("主线3战斗1开始"))
        {
            M_Npc ad = M_Npc.FindEntity(o => o.f_name.Equals("阿大"));
            // The enemy list holds the first named NPC plus a second entity added twice, three
            // entries for the 3v3 battle. The tag matches the key of the branch that reads
            // boolParam.
            List<M_Npc> npcList = new List<M_Npc>();
            M_Npc huo = M_Npc.FindEntity(o => o.f_name.Equals("霍青木"));
            npcList.Add(huo);
            M_Npc huoJD = M_Npc.FindEntity(o => o.f_name.Equals("霍青木家丁"));
            npcList.Add(huoJD);
            npcList.Add(huoJD);

            GameBattle.Quest_3v3(npcList, "主线3战斗1");
        }
        else if (msg.message.Equals("主线3战斗1"))
        {
            // True moves to step 3 and a dialogue with the NPC fought in the next battle. False
            // opens the game-over window with f_step still at 2.
            if (msg.boolParam == true)
            {
                M_Npc da = M_Npc.FindEntity(o => o.f_name.Equals("达尔忽"));

                _renwu.f_step = 3;
                info.conversation = "ZhuXian3";
                info.variables["mission_step"] = 3;

                GameDialogue.StartConversation(da, info);
            }
            else
            {
                GameWindow.ShowGameOverWindow();
            }
        }
        else if (msg.message.Equals("主线3战斗2开始"))
        {
            M_Npc ad = M_Npc.FindEntity(o => o.f_name.Equals("阿大"));
            M_Npc da = M_Npc.FindEntity(o => o.f_name.Equals("达尔忽"));

            GameBattle.Quest_1v1(da, "主线3战斗2");
        }
        else if (msg.message.Equals("主线3战斗2"))
        {
            // Unlike the first battle, a false result here does not end the game. It sets step 4
            // and a true result sets step 5, and both continue the same dialogue with f_step
            // passed as mission_step.
            if (msg.boolParam == true)
            {
                _renwu.f_step = 5;
            }
            else
            {
                _renwu.f_step = 4;
            }

            M_Npc da = M_Npc.FindEntity(o => o.f_name.Equals("达尔忽"));

            info.conversation = "ZhuXian3";
            info.variables["mission_step"] = _renwu.f_step;

            GameDialogue.StartConversation(da, info);
        }
        else if (msg.message.Equals("主线3救人"))
        {
            M_Npc guo = M_Npc.FindEntity(o => o.f_name.Equals("郭教头"));


            info.conversation = "ZhuXian3";
            // Both this branch and the one below set step 6, but they start the dialogue with
            // different NPCs.
            _renwu.f_step = 6;
            info.variables["mission_step"] = _renwu.f_step;

            GameDialogue.StartConversation(guo, info);
        }
        else if (msg.message.Equals("主线3放人"))
        {
            M_PeiFang peiFang = M_PeiFang.FindEntity(o => o.f_name.Equals("玄武甲"));
            M_XingNang xingNang = newItem(peiFang);
            M_GItem gItem = M_GItem.FindEntity(o => o.f_name.Equals(xingNang.f_daojuname));
            // newItem has already rolled f_zhushuxing from the recipe's range; the fixed 2100
            // replaces that roll.
            xingNang.f_zhushuxing = 2100;
            xingNang.f_juesename = "ZhuJue";
            xingNang.f_isnew = true;

            MuBiaoPage.GetItem(xingNang);

            GameResult.Begin();
            GameResult.Append($"获得了 「{gItem.f_chnname}」", ResultType.GOOD);
            M_Npc ad = M_Npc.FindEntity(o => o.f_name.Equals("阿大"));

            info.conversation = "ZhuXian3";
            _renwu.f_step = 6;
            info.variables["mission_step"] = _renwu.f_step;

            GameDialogue.StartConversation(ad, info);
        }
        else if (msg.message.Equals("主线3埋葬"))
        {
            M_Npc ad = M_Npc.FindEntity(o => o.f_name.Equals("阿大"));


            info.conversation = "ZhuXian3";
            _renwu.f_step = 7;
            info.variables["mission_step"] = _renwu.f_step;

            GameDialogue.StartConversation(ad, info);
        }
        else if (msg.message.Equals("主线3结束"))
        {
            // Deleting the record and setting _isDelete here makes isDelete true without waiting
            // for a read of isValid.
            _renwu.Delete();
            _isDelete = true;

            GameMiddle.JiYaoAlert();
        }
    }


    /// <summary>
    /// Copies the recipe's product fields into a new M_XingNang and rolls its stats. Each int
    /// Random.Range call gets max + 1 because the upper bound is exclusive, so every roll spans min
    /// through max inclusive.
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
        // Stats forced by f_guding_ flags are rolled first and removed from this pool, so the
        // random extras draw only from the rest.
        List<string> valueList = new List<string> { "lvli", "gengu", "tipo", "shenfa" };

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

        // rs extras are drawn without repeats. With no fixed stats and rs = 3, three of the four
        // stats get a value from the f_fujiavalue range and one stays as NewEntity left it. An rs
        // of 0 or less skips the loop.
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
                // Removing the chosen entry keeps the next pass from rolling the same stat twice.
                valueList.RemoveAt(random);
            }
        }
        return item;
    }
}
