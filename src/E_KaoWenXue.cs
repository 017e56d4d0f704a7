/*
 * Runs a poetry quiz event in which the player picks the line that comes before or after a given
 * verse. GetPercent turns the main character's total 书法 count into an event weight. Init picks a
 * question and an NPC who likes 书 (f_l_shu), then starts the "Event_KaoWenXue" conversation.
 * ReceiveMsg grades the reply and, when it is correct, calls getReward. getReward draws a 书法 item
 * at the NPC's liked rarity and returns its name to the dialogue. _TiMu and _Npc are set in Init,
 * which must run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class E_KaoWenXue : EventClass
{
    #region 数据定义

    /// <summary>
    /// Question chosen by Init. Its answers are shuffled, so slot order in the dialogue follows As.
    /// </summary>
    public EventTiMu _TiMu;
    /// <summary>
    /// Asking NPC, reused by getReward for the reward rarity.
    /// </summary>
    public M_Npc _Npc;

    #endregion 

    #region Public

    /// <summary>
    /// Static weight from 0 to 75 in steps of 15, computed from ZhuJue's bag alone.
    /// </summary>
    public static int GetPercent()
    {
        var weight = 0;

        /* 计算规则：
         * - 书法数量=0，权重=0
         * - 书法数量>0，则 weight = (Amount - 1) * 15 (满权重=75)
         */
        // 书法数量
        var listYan = M_XingNang.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_type.Equals(ItemType.书法));

        var Amount = 0;

        // Quantities are added across every matching stack.
        foreach (var entity in listYan)
        {
            Amount += entity.f_qty;
        }

        // Traced: 0 or 1 item gives 0, 4 gives 45, 6 gives 75, and 7 gives 90 before the cap.
        weight = Mathf.Max(0, Amount - 1) * 15;

        if (weight > 75)
            weight = 75;

        return weight;
    }

    public override void Init()
    {
       
        // ** 随机一道题目
        EventTiMu[] tiMus = {
            new EventTiMu("“[em6]任尔东西南北风[/em6]”的上一句是？", "千磨万击还坚劲", "不知细叶谁裁出", "春潮带雨晚来急", "粉骨碎身浑不怕"),
            new EventTiMu("“[em6]浓妆淡抹总相宜[/em6]”的上一句是？", "欲把西湖比西子", "湖光今日最分明", "等闲识得东风面", "穿尽红丝几万条"),
            new EventTiMu("“[em6]两岸青山相对出[/em6]”的下一句是？", "孤帆一片日边来", "淡妆浓抹总相宜", "二月春风似剪刀", "碧海青天夜夜心"),
            new EventTiMu("“[em6]日长篱落无人过[/em6]”的下一句是？", "唯有蜻蜓蛱蝶飞", "早有蜻蜓立上头", "知有儿童挑促织 ", "才了蚕桑又插田"),
            new EventTiMu("“[em6]九曲黄河万里沙[/em6]”的下一句是？", "浪淘风簸自天涯", "千里莺啼绿映红", "无限风光尽被占", "疑是银河落九天"),
            new EventTiMu("“[em6]露似真珠月似弓[/em6]”的上一句是？", "可怜九月初三夜", "一片孤城万仞山", "遥望洞庭山水色", "日长篱落无人过"),
            new EventTiMu("“[em6]小娃撑小艇[/em6]”的下一句是？", "偷采白莲回", "秋收万颗子", "出没风波里", "忽然闭口立"),
            new EventTiMu("“[em6]西山排闼送青来[/em6]”的上一句是？", "一水护田将绿绕", "遥望洞庭山水色", "桃花流水鳜鱼肥", "一行白鹭上青天"),
            new EventTiMu("“[em6]绿满山远白满川[/em6]”的下一句是？", "子规声里雨如烟", "无边光景一时新", "梅子金黄杏子肥", "水村山郭酒旗风"),
            new EventTiMu("“[em6]笑问客从何处来[/em6]”的上一句是？", "儿童相见不相识"  , "桃花潭水深千尺", "等闲识得东风面", "家家乞巧望秋月"),
        };

        // Integer Random.Range never returns Length, so the index always stays inside the table.
        _TiMu = tiMus[Random.Range(0, tiMus.Length)];

        // Positions change here, so correctness is checked later against RA's text.
        _TiMu.As = _TiMu.As.SortRandom();

        // NPC筛选
        var listNpc = M_Npc.FindEntities(entity => entity.f_isteammate == false && entity.f_type.Equals(JueSeType.普通)
                                                   && !string.IsNullOrEmpty(entity.f_area)
                                                   && entity.f_l_shu
                                                   && entity.f_likerare >= ItemRare.二阶);

        // Drawn uniformly from non-teammate ordinary NPCs that have an area, like 书, and have a
        // liked rarity of 二阶 or higher.
        _Npc = listNpc[Random.Range(0, listNpc.Count)];

        var initInfo = new QuestDialogueInfo();
        initInfo.conversation = "Event_KaoWenXue";
        // The question goes in timu, and the four choices follow in daan1 to daan4.
        initInfo.variables["timu"] = _TiMu.Q;

        for (var i = 0; i < 4; i++)
        {
            var n = (i + 1).ToString();
            // Missing slots are filled with an empty string, so the dialogue always gets four
            // variables.
            if (i < _TiMu.As.Count)
                initInfo.variables["daan" + n] = _TiMu.As[i];
            else
                initInfo.variables["daan" + n] = "";
        }

        GameDialogue.StartConversation(_Npc, initInfo);
    }

    /// <summary>
    /// Turns the dialogue's reply into a step. 1 means correct and carries the reward name in
    /// itemname; 2 means wrong. "结束" sets the finish flag, and unknown messages return an info with
    /// no variables.
    /// </summary>
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        var info = new QuestDialogueInfo();

        if (msg.message.Equals("答案1"))
        {
            // The chosen slot is compared with RA. The four branches repeat this with indexes 0 to
            // 3.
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
            // Ends the event without sending a step.
            isFinish = true;
        }

        return info;
    }

    /// <summary>
    /// Rolls and grants one 书法 item at the NPC's liked rarity, then returns its Chinese name. It
    /// reads _Npc, so it relies on Init.
    /// </summary>
    private string getReward()
    {
        // ** 检查奖励道具
        GameResult.Begin();

        var listGShop = M_Shop.FindEntities(entity => entity.f_type.Equals(ItemType.书法)
            && entity.f_rare.Equals(_Npc.f_likerare));

        // 横向概率判定
        var chances = new List<string>();
        foreach (var gshop in listGShop)
        {
            // Each entry passes alone with probability f_chuxianjilv. For chances 0.4 and 0.4,
            // both pass 16% of the time and neither passes 36% of the time.
            if (Random.Range(0f, 1f) < gshop.f_chuxianjilv)
            {
                chances.Add(gshop.f_daojuname);
            }
        }

        // If no roll passes, every matching entry becomes a candidate again.
        if (chances.Count == 0)
        {
            foreach (var gshop in listGShop)
            {
                chances.Add(gshop.f_daojuname);
            }
        }

        // Uniform pick among the candidates left after the rolls.
        var itemname = chances[Random.Range(0, chances.Count)];
        var itemData = M_GItem.FindEntity(entity => entity.f_name.Equals(itemname));

        // 生成道具
        var item = M_XingNang.FindEntity(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals(itemData.f_name));
        // ZhuJue's existing stack of this item gains one. Without such a stack, a new entry of
        // quantity 1 is created.
        if (item == null)
        {
            itemData.CreateXingNang("ZhuJue", 1);
        }
        else
        {
            item.f_qty += 1;
        }
        GameResult.Append($"得到了{itemData.f_chnname}", ResultType.GOOD);

        // The Chinese name goes back to ReceiveMsg as itemname.
        return itemData.f_chnname;
    }

    #endregion
}
