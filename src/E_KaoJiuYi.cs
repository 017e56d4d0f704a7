/*
 * Runs a wine-lore quiz event. GetPercent turns the main character's total wine count into an
 * event weight. Init picks a random question and a wine-loving NPC, then opens the
 * "Event_KaoJiuYi" conversation. ReceiveMsg grades each answer the dialogue sends back. _TiMu and
 * _Npc are set in Init and read by ReceiveMsg and getReward, so Init must run first. A correct
 * answer grants a wine item whose rarity equals the NPC's liked rarity, and the item's display
 * name goes back to the dialogue.
 */
using System.Collections.Generic;
using UnityEngine;

public class E_KaoJiuYi : EventClass
{
    #region 数据定义

    /// <summary>
    /// Question chosen by Init. Its As list is shuffled, so dialogue slot N holds As[N-1] and not
    /// the table order.
    /// </summary>
    public EventTiMu _TiMu;
    /// <summary>
    /// NPC who asks the question. Its f_likerare also fixes the rarity of the reward in getReward.
    /// </summary>
    public M_Npc _Npc;

    #endregion 

    #region Public

    /// <summary>
    /// Static weight from 0 to 75 in steps of 15. It reads only the bag table and no instance
    /// state.
    /// </summary>
    public static int GetPercent()
    {
        var weight = 0;

        /* 计算规则：
         * - 酒数量=0，权重=0
         * - 酒数量>0，则 weight = (Amount - 1) * 15 (满权重=75)
         */
        // 酒数量
        var listYan = M_XingNang.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_type.Equals(ItemType.酒类));

        var Amount = 0;

        // Quantities are summed over all stacks, so three stacks of 2 count as 6.
        foreach (var entity in listYan)
        {
            Amount += entity.f_qty;
        }

        // Traced: 0 or 1 wine gives 0, 3 gives 30, 6 gives 75, and 10 gives 135 before the cap
        // below.
        weight = Mathf.Max(0, Amount - 1) * 15;

        if (weight > 75)
            weight = 75;

        return weight;
    }

    public override void Init()
    {

        // ** 随机一道题目
        EventTiMu[] tiMus = {
            new EventTiMu("[em6]“煮酒论英雄”[/em6]是关于谁的典故？", "曹操和刘备", "周瑜和蒋干", "刘邦和项羽", "李白和杜甫"),
            new EventTiMu("[em6]“高阳酒徒”[/em6]指的是谁？", "郦食其", "萧何", "张良", "陈平"),
            new EventTiMu("被称为[em6]“酒圣”[/em6]的是谁？", "杜康", "李白", "张旭", "刘伶"),
            new EventTiMu("竹林七贤中被称为[em6]“醉侯”[/em6]的是哪一位？", "刘伶", "向秀", "嵇康", "阮籍"),
            new EventTiMu("[em6]“对酒当歌，人生几何！”[/em6]是谁的名作？", "曹操", "曹丕", "曹植", "嵇康"),
            new EventTiMu("哪一种酒是[em6]配制[/em6]而成的？", "竹叶青酒", "茅台酒", "汾酒", "望驿台酒"),
            new EventTiMu("[em6]“宋人酤酒，悬帜甚高”[/em6]是哪本书里记载的？", "《韩非子》", "《孟子》", "《淮南子》", "《荀子》"),
            new EventTiMu("[em6]“葡萄美酒夜光杯，欲饮琵琶马上催。”[/em6]出自谁人之手？", "王翰", "李白", "白居易", "陆游"),
            new EventTiMu("哪种酒的特点为蜜香清雅，入口绵甜，落口爽净，回味怡畅，具有令人愉快的药香？", "三花酒", "泸州老窖", "汾酒", "玉冰烧"),
            new EventTiMu("哪种酒的特点是醇香秀雅，甘润挺爽，诸味谐调。尾净悠长。即清而不淡，浓而不酽．融清香、浓香优点于一体？", "西凤酒", "西陵特曲", "董酒", "四特酒"),
            new EventTiMu("古代早期的酒是用于做什么的？", "祭祀", "劳军", "饮用", "宴席"),
        };

        // Random.Range with int arguments excludes the upper bound, so any index from 0 to
        // Length-1 can be drawn.
        _TiMu = tiMus[Random.Range(0, tiMus.Length)];

        // After the shuffle, the correct answer is found by comparing text with RA, not by
        // position.
        _TiMu.As = _TiMu.As.SortRandom();

        // NPC筛选
        var listNpc = M_Npc.FindEntities(entity => entity.f_isteammate == false && entity.f_type.Equals(JueSeType.普通)
                                                   && !string.IsNullOrEmpty(entity.f_area)
                                                   && entity.f_l_jiu
                                                   && entity.f_likerare >= ItemRare.二阶);

        // Candidates are non-teammate ordinary NPCs that have an area, like wine (f_l_jiu), and
        // have a liked rarity of at least 二阶. One is drawn uniformly.
        _Npc = listNpc[Random.Range(0, listNpc.Count)];

        var initInfo = new QuestDialogueInfo();
        initInfo.conversation = "Event_KaoJiuYi";
        // The dialogue reads the question from timu and the choices from daan1 to daan4.
        initInfo.variables["timu"] = _TiMu.Q;

        for (var i = 0; i < 4; i++)
        {
            var n = (i + 1).ToString();
            // Slots past the end of As get an empty string, so all four variables are always set.
            if (i < _TiMu.As.Count)
                initInfo.variables["daan" + n] = _TiMu.As[i];
            else
                initInfo.variables["daan" + n] = "";
        }

        GameDialogue.StartConversation(_Npc, initInfo);
    }

    /// <summary>
    /// Maps the dialogue's reply to a step. 1 means a correct pick and also puts the reward name in
    /// itemname; 2 means a wrong pick. "结束" marks the event finished, and any other message returns
    /// an info with no variables.
    /// </summary>
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        var info = new QuestDialogueInfo();

        if (msg.message.Equals("答案1"))
        {
            // Each branch compares the shuffled slot the player chose with RA. The four branches
            // differ only in the index.
            if (_TiMu.RA.Equals(_TiMu.As[0]))
            {
                // 答对了
                info.variables["step"] = 1;
                info.variables["itemname"] = getReward();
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
                info.variables["itemname"] = getReward();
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
                info.variables["itemname"] = getReward();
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
                info.variables["itemname"] = getReward();
            }
            else
            {
                // 答错了
                info.variables["step"] = 2;
            }
        }
        else if (msg.message.Equals("结束"))
        {
            // Sets the inherited finish flag. No step variable is sent for this message.
            isFinish = true;
        }

        return info;
    }

    /// <summary>
    /// Grants one wine item to ZhuJue and returns its Chinese name. It reads _Npc, so it depends on
    /// Init having run.
    /// </summary>
    private string getReward()
    {
        // ** 检查奖励道具
        GameResult.Begin();

        var listGShop = M_Shop.FindEntities(entity => entity.f_type.Equals(ItemType.酒类)
            && entity.f_rare.Equals(_Npc.f_likerare));

        // 横向概率判定
        var chances = new List<string>();
        foreach (var gshop in listGShop)
        {
            // Each shop entry passes its own roll with probability f_chuxianjilv. For entries at
            // 0.3 and 0.5, both pass 15% of the time and neither passes 35% of the time.
            if (Random.Range(0f, 1f) < gshop.f_chuxianjilv)
            {
                chances.Add(gshop.f_daojuname);
            }
        }

        // If every roll failed, all matching entries become candidates, so a non-empty shop list
        // always yields a pick.
        if (chances.Count == 0)
        {
            foreach (var gshop in listGShop)
                chances.Add(gshop.f_daojuname);
        }

        // Uniform draw: each entry that passed its roll has an equal share.
        var itemname = chances[Random.Range(0, chances.Count)];
        var itemData = M_GItem.FindEntity(entity => entity.f_name.Equals(itemname));

        // 生成道具
        var item = M_XingNang.FindEntity(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals(itemData.f_name));
        // Adds to an existing bag stack of the same item if ZhuJue has one. Otherwise a new entry
        // with quantity 1 is created.
        if (item == null)
        {
            itemData.CreateXingNang("ZhuJue", 1);
        }
        else
        {
            item.f_qty += 1;
        }
        GameResult.Append($"得到了{itemData.f_chnname}", ResultType.GOOD);

        // The caller stores this name in itemname for the dialogue.
        return itemData.f_chnname;
    }

    #endregion
}
