/*
 * A main-line quest that keeps one M_RenWu record and moves it through steps in response to quest
 * messages. Create builds and stores a new record, and Init binds an existing one. ReceiveMsg
 * re-fetches the record by f_name on every call, then starts a conversation, starts a battle or
 * grants a reward depending on the message. Battle results set the step and a reward value in
 * f_intparam1 (45, 60 or 75), which later picks the weapon recipe and sets the item's main stat.
 * The 主线2结束 message deletes the record and marks the quest deleted.
 */
using System.Collections.Generic;
using UnityEngine;

public class QZ_Two : Quest {

    /// <summary>
    /// Looked up again by f_name in NextYear and ReceiveMsg, so writes go to the current entity
    /// with that name.
    /// </summary>
    private M_RenWu _renwu;
    /// <summary>
    /// Set when the record is found missing or deleted, or when the quest ends.
    /// </summary>
    private bool _isDelete;

    /// <summary>
    /// A missing or deleted record returns false and also sets _isDelete as a side effect;
    /// otherwise this reports the record's f_valid flag.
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

    public void Check(M_Npc npc, QuestDialogueInfo info)
    {

    }

    /// <summary>
    /// Builds a fresh record: f_name gets a new ID so later lookups by name find this entity, and
    /// f_missiontarget holds 主线2开始, the same string ReceiveMsg handles as its opening message.
    /// </summary>
    public void Create(QuestInfo questInfo, QuestDialogueInfo info)
    {
        M_RenWu newRenwu = M_RenWu.NewEntity();
        newRenwu.f_name = ID.create().ToString();
        newRenwu.f_missiontype = MissionType.主线任务;
        newRenwu.f_questtype = QuestType.主线_2;
        newRenwu.f_renwuname = "击败上官鹤";
        // Lowered by one on each NextYear call.
        newRenwu.f_qixian = 10;
        newRenwu.f_detail = "到<color=#A0373A>30岁</color>时向<color=#A0373A>上官鹤</color>讨回公道。推荐功力<color=#A0373A>5000</color>。";
        newRenwu.f_reward = "";
        newRenwu.f_missiontarget = "主线2开始";
        newRenwu.f_faqijuese = questInfo.npc.f_name;
        newRenwu.f_isfinish = false;
        newRenwu.f_valid = true;

        newRenwu.f_rewardtype = RewardType.物品;
        newRenwu.f_rewarditem = "";
        newRenwu.f_rewardvalue = 1;

        newRenwu.f_step = 1;
        // Base reward value; it stays 45 unless a later battle win raises it to 60 or 75.
        newRenwu.f_intparam1 = 45;

        _renwu = newRenwu;
        _renwu.f_isnew = true;
        GameMiddle.JiYaoAlert();
    }

    public void Init(M_RenWu renwu)
    {
        _renwu = renwu;
    }

    /// <summary>
    /// Re-fetches the record by name and lowers f_qixian by one; it always returns false.
    /// </summary>
    public bool NextYear()
    {
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));
        _renwu.f_qixian--;
        return false;
    }

    public void ReceiveMsg(QuestMsg msg, QuestDialogueInfo info)
    {
        // The main character is entity 0; its full name is passed to every conversation as
        // zhujuename.
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // Refreshes the record before any step or reward value below is written to it.
        _renwu = M_RenWu.FindEntity(entity => entity.f_name.Equals(_renwu.f_name));

        // Each message opens the ZhuXian2 conversation at a given mission_step, starts a battle
        // whose result comes back as a later message, grants a weapon, or ends the quest.
        if (msg.message.Equals("主线2开始"))
        {
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("郭教头"));
            info.conversation = "ZhuXian2";
            // Step 1 only plays the opening part; f_step is already 1 from Create.
            info.variables["mission_step"] = 1;
            info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;

            GameDialogue.StartConversation(npc, info);
        }
        else if (msg.message.Equals("主线2出发"))
        {
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("郭教头"));
            info.conversation = "ZhuXian2";
            // Departing moves the record to step 2 and plays that part of the conversation.
            _renwu.f_step = 2;
            info.variables["mission_step"] = 2;
            info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;

            GameDialogue.StartConversation(npc, info);
        }
        else if (msg.message.Equals("主线2战斗1开始"))
        {
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("郭教头"));
            // The enemy list holds 上官鹤 plus the same 上官鹤保镖 entity twice, three entries for the 3v3
            // battle, whose result returns as the 主线2战斗1 message.
            List<M_Npc> npcs = new List<M_Npc>();
            M_Npc target = M_Npc.FindEntity(entity => entity.f_name.Equals("上官鹤"));
            npcs.Add(target);
            M_Npc temp = M_Npc.FindEntity(entity => entity.f_name.Equals("上官鹤保镖"));
            npcs.Add(temp);
            npcs.Add(temp);

            GameBattle.Quest_3v3(npcs, "主线2战斗1");
        }
        else if (msg.message.Equals("主线2战斗1"))
        {
            // boolParam carries the battle result: a win moves to step 3, a loss shows the
            // game-over window.
            if (msg.boolParam)
            {
                M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("郭教头"));
                _renwu.f_step = 3;
                info.conversation = "ZhuXian2";
                info.variables["mission_step"] = 3;
                info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;

                GameDialogue.StartConversation(npc, info);
            }
            else
            {
                GameWindow.ShowGameOverWindow();
            }
        }
        else if (msg.message.Equals("主线2战斗2开始"))
        {
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("阿二"));
            GameBattle.Quest_1v1(npc, "主线2战斗2");
        }
        else if (msg.message.Equals("主线2战斗2"))
        {
            // A win against 阿二 sets step 4 and value 60, and 阿大 speaks next; a loss sets step 5,
            // leaves the value at 45, and 阿二 speaks. mission_step mirrors f_step.
            M_Npc npc;
            if (msg.boolParam == true)
            {
                npc = M_Npc.FindEntity(entity => entity.f_name.Equals("阿大"));
                _renwu.f_intparam1 = 60;
                _renwu.f_step = 4;
            }
            else
            {
                npc = M_Npc.FindEntity(entity => entity.f_name.Equals("阿二"));
                _renwu.f_step = 5;
            }

            info.conversation = "ZhuXian2";
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;

            GameDialogue.StartConversation(npc, info);
        }
        else if (msg.message.Equals("主线2战斗3开始"))
        {
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("阿大"));
            GameBattle.Quest_1v1(npc, "主线2战斗3");
        }
        else if (msg.message.Equals("主线2战斗3"))
        {
            // A win against 阿大 sets step 6 and value 75; a loss sets step 5 and keeps the earlier
            // value, e.g. 60 after the first duel was won.
            if (msg.boolParam == true)
            {
                _renwu.f_intparam1 = 75;
                _renwu.f_step = 6;
            }
            else
            {
                _renwu.f_step = 5;
            }
            M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("阿大"));
            info.conversation = "ZhuXian2";
            info.variables["mission_step"] = _renwu.f_step;
            info.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;

            GameDialogue.StartConversation(npc, info);
        }
        else if (msg.message.Equals("主线2拳套"))
        {
            // Each weapon message follows one pattern: the base recipe by default, the second at
            // f_intparam1 60, the third at 75. E.g. winning both duels gives 75, so 破天拳套 is
            // granted. The main stat rolled in newItem is then overwritten with f_intparam1, and
            // the item is assigned to ZhuJue.
            string peifangname = "黑铁拳套";
            if (_renwu.f_intparam1 == 60)
            {
                peifangname = "精钢拳套";
            }
            else if (_renwu.f_intparam1 == 75)
            {
                peifangname = "破天拳套";
            }
            M_PeiFang peiFang = M_PeiFang.FindEntity(entity => entity.f_name.Equals(peifangname));
            M_XingNang xingNang = newItem(peiFang);
            // dj is the item definition found by the product name; it is used only for its Chinese
            // display name in the result line.
            M_GItem dj = M_GItem.FindEntity(entity => entity.f_name.Equals(xingNang.f_daojuname));
            xingNang.f_zhushuxing = _renwu.f_intparam1;
            xingNang.f_juesename = "ZhuJue";
            xingNang.f_isnew = true;

            // MuBiaoPage receives the new item first; then the result text is started with Begin
            // and gets one GOOD line naming the item.
            MuBiaoPage.GetItem(xingNang);

            GameResult.Begin();
            GameResult.Append("获得了 「" + dj.f_chnname + "」", ResultType.GOOD);
        }
        else if (msg.message.Equals("主线2剑"))
        {
            // Same tiers as the 拳套 branch, applied to the 剑 recipes.
            string peifangname = "生铁剑";
            if (_renwu.f_intparam1 == 60)
            {
                peifangname = "精钢剑";
            }
            else if (_renwu.f_intparam1 == 75)
            {
                peifangname = "赤霄剑";
            }
            M_PeiFang peiFang = M_PeiFang.FindEntity(entity => entity.f_name.Equals(peifangname));
            M_XingNang xingNang = newItem(peiFang);
            M_GItem dj = M_GItem.FindEntity(entity => entity.f_name.Equals(xingNang.f_daojuname));
            xingNang.f_zhushuxing = _renwu.f_intparam1;
            xingNang.f_juesename = "ZhuJue";
            xingNang.f_isnew = true;

            MuBiaoPage.GetItem(xingNang);

            GameResult.Begin();
            GameResult.Append("获得了 「" + dj.f_chnname + "」", ResultType.GOOD);
        }
        else if (msg.message.Equals("主线2刀"))
        {
            // Same tiers for the 刀 recipes; a value still at 45 grants 朴刀.
            string peifangname = "朴刀";
            if (_renwu.f_intparam1 == 60)
            {
                peifangname = "钨钢刀";
            }
            else if (_renwu.f_intparam1 == 75)
            {
                peifangname = "百胜刀";
            }
            M_PeiFang peiFang = M_PeiFang.FindEntity(entity => entity.f_name.Equals(peifangname));
            M_XingNang xingNang = newItem(peiFang);
            M_GItem dj = M_GItem.FindEntity(entity => entity.f_name.Equals(xingNang.f_daojuname));
            xingNang.f_zhushuxing = _renwu.f_intparam1;
            xingNang.f_juesename = "ZhuJue";
            xingNang.f_isnew = true;

            MuBiaoPage.GetItem(xingNang);

            GameResult.Begin();
            GameResult.Append("获得了 「" + dj.f_chnname + "」", ResultType.GOOD);
        }
        else if (msg.message.Equals("主线2枪"))
        {
            // Same tiers for the 枪 recipes.
            string peifangname = "生铁枪";
            if (_renwu.f_intparam1 == 60)
            {
                peifangname = "点钢枪";
            }
            else if (_renwu.f_intparam1 == 75)
            {
                peifangname = "梅花枪";
            }
            M_PeiFang peiFang = M_PeiFang.FindEntity(entity => entity.f_name.Equals(peifangname));
            M_XingNang xingNang = newItem(peiFang);
            M_GItem dj = M_GItem.FindEntity(entity => entity.f_name.Equals(xingNang.f_daojuname));
            xingNang.f_zhushuxing = _renwu.f_intparam1;
            xingNang.f_juesename = "ZhuJue";
            xingNang.f_isnew = true;

            MuBiaoPage.GetItem(xingNang);

            GameResult.Begin();
            GameResult.Append("获得了 「" + dj.f_chnname + "」", ResultType.GOOD);
        }
        else if (msg.message.Equals("主线2棍"))
        {
            // Same tiers for the 棍 recipes.
            string peifangname = "镔铁棍";
            if (_renwu.f_intparam1 == 60)
            {
                peifangname = "齐眉棍";
            }
            else if (_renwu.f_intparam1 == 75)
            {
                peifangname = "混元棍";
            }
            M_PeiFang peiFang = M_PeiFang.FindEntity(entity => entity.f_name.Equals(peifangname));
            M_XingNang xingNang = newItem(peiFang);
            M_GItem dj = M_GItem.FindEntity(entity => entity.f_name.Equals(xingNang.f_daojuname));
            xingNang.f_zhushuxing = _renwu.f_intparam1;
            xingNang.f_juesename = "ZhuJue";
            xingNang.f_isnew = true;

            MuBiaoPage.GetItem(xingNang);

            GameResult.Begin();
            GameResult.Append("获得了 「" + dj.f_chnname + "」", ResultType.GOOD);
        }
        else if (msg.message.Equals("主线2暗器"))
        {
            // Same tiers for the 暗器 recipes; e.g. value 60 grants 铁蒺藜.
            string peifangname = "青竹镖";
            if (_renwu.f_intparam1 == 60)
            {
                peifangname = "铁蒺藜";
            }
            else if (_renwu.f_intparam1 == 75)
            {
                peifangname = "如意珠";
            }
            M_PeiFang peiFang = M_PeiFang.FindEntity(entity => entity.f_name.Equals(peifangname));
            M_XingNang xingNang = newItem(peiFang);
            M_GItem dj = M_GItem.FindEntity(entity => entity.f_name.Equals(xingNang.f_daojuname));
            xingNang.f_zhushuxing = _renwu.f_intparam1;
            xingNang.f_juesename = "ZhuJue";
            xingNang.f_isnew = true;

            MuBiaoPage.GetItem(xingNang);

            GameResult.Begin();
            GameResult.Append("获得了 「" + dj.f_chnname + "」", ResultType.GOOD);
        }
        else if (msg.message.Equals("主线2结束"))
        {
            // Ending deletes the record and sets _isDelete, so isDelete reports the quest as
            // finished without isValid being read first.
            _renwu.Delete();
            _isDelete = true;
            GameMiddle.JiYaoAlert();
        }
    }

    /// <summary>
    /// Creates an inventory item from a recipe: the product name, quantity, type and rarity are
    /// copied, a new equipment ID is assigned, and the main stat is rolled from f_zhushuxingmin to
    /// f_zhushuxingmax inclusive, because integer Random.Range excludes its upper bound, hence the
    /// +1.
    /// </summary>
    private M_XingNang newItem(M_PeiFang peiFang)
    {
        M_XingNang xingNang = M_XingNang.NewEntity();
        xingNang.f_name = ID.create().ToString();
        xingNang.f_daojuname = peiFang.f_chanwuname;
        xingNang.f_qty = peiFang.f_chanwuqty;
        xingNang.f_type = peiFang.f_chanwutype;
        xingNang.f_rare = peiFang.f_chanwurare;

        xingNang.f_zhuangbeiid = ID.create();
        xingNang.f_zhushuxing = Random.Range(peiFang.f_zhushuxingmin, peiFang.f_zhushuxingmax + 1);

        List<string> types = new List<string>();
        types.Add("lvli");
        types.Add("gengu");
        types.Add("tipo");
        types.Add("shenfa");
        // temps refers to the same list as types, not a copy; the stats still in it are the
        // candidates for the random extra rolls.
        List<string> temps = types;

        // Each stat that the recipe fixes is rolled in the extra-value range and removed from the
        // candidates, so the random pass below cannot pick it again.
        if (peiFang.f_guding_lv)
        {
            xingNang.f_lvli = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            temps.Remove("lvli");
        }
        if (peiFang.f_guding_gengu)
        {
            xingNang.f_gengu = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            temps.Remove("gengu");
        }
        if (peiFang.f_guding_tipo)
        {
            xingNang.f_tipo = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            temps.Remove("tipo");
        }
        if (peiFang.f_guding_shenfa)
        {
            xingNang.f_shenfa = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
            temps.Remove("shenfa");
        }

        // Then qty of the remaining stats, with qty from f_fujiaqtymin to f_fujiaqtymax inclusive,
        // are picked at random and each is rolled in the same value range. E.g. with lvli fixed
        // and qty 2, two of gengu, tipo and shenfa get values.
        int qty = Random.Range(peiFang.f_fujiaqtymin, peiFang.f_fujiaqtymax + 1);
        if (qty > 0)
        {
            for (int j = 0; j < qty; j++)
            {
                int r = Random.Range(0, temps.Count);
                if (temps[r].Equals("lvli"))
                {
                    xingNang.f_lvli = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (temps[r].Equals("gengu"))
                {
                    xingNang.f_gengu = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (temps[r].Equals("tipo"))
                {
                    xingNang.f_tipo = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                else if (temps[r].Equals("shenfa"))
                {
                    xingNang.f_shenfa = Random.Range(peiFang.f_fujiavaluemin, peiFang.f_fujiavaluemax + 1);
                }
                // Removing the picked entry keeps any stat from being chosen twice in this loop.
                temps.RemoveAt(r);
            }
        }
        return xingNang;
    }
}
