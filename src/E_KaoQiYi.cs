/*
 * Runs a weiqi-lore quiz event. GetPercent turns the main character's total 棋谱 count into an event
 * weight. Init picks a question and an NPC who likes 棋 (f_l_qi), then chooses the reward at once
 * so the dialogue can name it before any answer. ReceiveMsg grades the reply. On a correct answer,
 * getReward grants the item stored in _GItem. All three fields are set in Init, which must
 * therefore run before ReceiveMsg.
 */
using System.Collections.Generic;
using UnityEngine;

public class E_KaoQiYi : EventClass
{
    #region 数据定义

    /// <summary>
    /// Question chosen by Init, with its answers shuffled into dialogue slot order.
    /// </summary>
    public EventTiMu _TiMu;
    /// <summary>
    /// Asking NPC. Its f_likerare sets the rarity of the reward drawn in randomReward.
    /// </summary>
    public M_Npc _Npc;
    /// <summary>
    /// Reward definition picked by randomReward during Init and granted by getReward. The item
    /// named up front is therefore the one given.
    /// </summary>
    private M_GItem _GItem;

    #endregion 

    #region Public

    /// <summary>
    /// Static weight from 0 to 75 in steps of 15, based only on ZhuJue's bag.
    /// </summary>
    public static int GetPercent()
    {
        var weight = 0;
        /* 计算规则：
         * - 棋谱数量=0，权重=0
         * - 棋谱数量>0，则 weight = (Amount - 1) * 15 (满权重=75)
         */

        // 棋谱数量
        var listQin = M_XingNang.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_type.Equals(ItemType.棋谱));

        var Amount = 0;

        foreach (var entity in listQin)
        {
            // Stack quantities are summed, not counted, so one stack of 4 counts as 4.
            Amount += entity.f_qty;
        }

        // Traced: 0 or 1 manual gives 0, 2 gives 15, 6 gives 75, and 8 gives 105 before the cap.
        weight = Mathf.Max(0, Amount - 1) * 15;

        if (weight > 75)
            weight = 75;

        return weight;
    }

    public override void Init()
    {
        EventTiMu[] tiMus = {
            new EventTiMu("[em6]“尧造围棋,丹朱善之”[/em6]是在哪一本文献中记载的？", "《世本》", "《尚书》", "《左传》", "《博物志》"),
            new EventTiMu("《孟子》中[em6]“通国之善弈者”[/em6]是指？", "弈秋", "尧帝", "黄龙士"),
            new EventTiMu("[em6]《弈旨》[/em6]是东汉哪一位史学家的著作？", "班固", "李尤", "马融", "桓谭"),
            new EventTiMu("[em6]“王中郎以围棋为坐稳,支公以围棋为手谈。”[/em6]这两句话出自刘义庆的？", "《世说新语》", "《新语》", "《法言》", "《淮南子》"),
            new EventTiMu("想要了解[em6]范西屏[/em6]的棋风，可以查看的资料是？", "《桃花泉棋谱》", "《棋经十三篇》", "《官子谱》", "《玄玄棋经》"),
            new EventTiMu("围棋规则中[em6]不能下子的地方[/em6]称作？", "禁入点", "虎口", "接不归"),
            new EventTiMu("[em6]小目小飞守角[/em6]又称作？", "无忧角", "单关角", "金柜角"),
            new EventTiMu("棋盘上有九个圆点，称为星位，[em6]正中的星位[/em6]又叫作？", "天元", "星元", "星点"),
            new EventTiMu("[em6]《当湖十局》[/em6]的对局者是？", "范西屏、施襄夏", "黄龙士、徐星友", "梁魏今、程兰如"),
            new EventTiMu("[em6]“胜固欣然，败亦可喜”[/em6]是谁的诗句？", "苏轼", "欧阳修", "柳宗元"),
        };

        // ** 随机一道题目
        _TiMu = tiMus[Random.Range(0, tiMus.Length)];

        // The correct answer is located later by matching RA's text, since positions change here.
        _TiMu.As = _TiMu.As.SortRandom();

        // NPC筛选
        var listNpc = M_Npc.FindEntities(entity => entity.f_isteammate == false && entity.f_type.Equals(JueSeType.普通)
                                                   && !string.IsNullOrEmpty(entity.f_area)
                                                   && entity.f_l_qi
                                                   && entity.f_likerare >= ItemRare.二阶);

        // Candidates are non-teammate ordinary NPCs that have an area, like 棋, and have a liked
        // rarity of at least 二阶. One is drawn uniformly.
        _Npc = listNpc[Random.Range(0, listNpc.Count)];

        var initInfo = new QuestDialogueInfo();
        initInfo.conversation = "Event_KaoQiYi";
        initInfo.variables["timu"] = _TiMu.Q;

        // Must come after _Npc is set, because randomReward filters the shop by _Npc.f_likerare.
        initInfo.variables["itemname"] = randomReward();

        for (var i = 0; i < 4; i++)
        {
            var n = (i + 1).ToString();
            // Several questions here have only three answers, so daan4 is then an empty string.
            if (i < _TiMu.As.Count)
                initInfo.variables["daan" + n] = _TiMu.As[i];
            else
                initInfo.variables["daan" + n] = "";
        }

        GameDialogue.StartConversation(_Npc, initInfo);
    }

    /// <summary>
    /// Replies "答案1" to "答案4" set step 1 for correct or 2 for wrong. "结束" finishes the event, and
    /// other messages return an info with no variables.
    /// </summary>
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        var info = new QuestDialogueInfo();

        if (msg.message.Equals("答案1"))
        {
            if (_TiMu.RA.Equals(_TiMu.As[0]))
            {
                // 答对了
                info.variables["step"] = 1;
                // The return value is not used. itemname was already sent to the dialogue in Init.
                getReward();
            }
            else
            {
                // 答错了
                info.variables["step"] = 2;
            }
        }
        else if (msg.message.Equals("答案2"))
        {
            if (_TiMu.RA.Equals(_TiMu.As[1]))
            {
                // 答对了
                info.variables["step"] = 1;
                getReward();
            }
            else
            {
                // 答错了
                info.variables["step"] = 2;
            }
        }
        else if (msg.message.Equals("答案3"))
        {
            if (_TiMu.RA.Equals(_TiMu.As[2]))
            {
                // 答对了
                info.variables["step"] = 1;
                getReward();
            }
            else
            {
                // 答错了
                info.variables["step"] = 2;
            }
        }
        else if (msg.message.Equals("答案4"))
        {
            if (_TiMu.RA.Equals(_TiMu.As[3]))
            {
                // 答对了
                info.variables["step"] = 1;
                getReward();
            }
            else
            {
                // 答错了
                info.variables["step"] = 2;
            }
        }
        else if (msg.message.Equals("结束"))
        {
            // Only the finish flag is set. No step variable accompanies this reply.
            isFinish = true;
        }

        return info;
    }

    /// <summary>
    /// Chooses the reward before the question is answered. It stores the definition in _GItem and
    /// returns its Chinese name.
    /// </summary>
    private string randomReward()
    {
        var listGShop = M_Shop.FindEntities(entity => entity.f_type.Equals(ItemType.棋谱) && entity.f_rare.Equals(_Npc.f_likerare));

        // 横向概率判定
        var chances = new List<string>();
        foreach (var gshop in listGShop)
        {
            // Independent roll per entry. With chances 0.2 and 0.6, both pass 12% of the time and
            // neither passes 32% of the time.
            if (Random.Range(0f, 1f) < gshop.f_chuxianjilv)
            {
                chances.Add(gshop.f_daojuname);
            }
        }

        // When every roll fails, all matching entries compete equally, so a non-empty shop list
        // always gives a candidate.
        if (chances.Count == 0)
        {
            foreach (var gshop in listGShop)
            {
                chances.Add(gshop.f_daojuname);
            }
        }

        var itemname = chances[Random.Range(0, chances.Count)];
        // The definition is looked up by internal name. Its f_chnname is what the player sees.
        _GItem = M_GItem.FindEntity(entity => entity.f_name.Equals(itemname));

        return _GItem.f_chnname;
    }

    /// <summary>
    /// Grants the item chosen in Init: the existing bag stack grows by one, or a new entry of 1 is
    /// created.
    /// </summary>
    private string getReward()
    {
        // ** 检查奖励道具
        GameResult.Begin();

        var item = M_XingNang.FindEntity(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals(_GItem.f_name));
        if (item == null)
        {
            _GItem.CreateXingNang("ZhuJue", 1);
        }
        else
        {
            item.f_qty += 1;
        }
        // Reports the gain with the same name shown in the dialogue.
        GameResult.Append($"得到了{_GItem.f_chnname}", ResultType.GOOD);

        return _GItem.f_chnname;
    }

    #endregion
}
