/*
 * Runs a martial-arts quiz event that is offered only when at least three NPCs of other sects have
 * lower cultivation than the main character. Its weight grows with the character's own
 * f_wuxuexiuwei. Init draws the asker with the same filter that GetPercent counts, sets _TiMu and
 * _Npc, and starts "Event_KaoWuXue". ReceiveMsg grades the reply. On success, getReward builds a
 * piece of equipment from a recipe. The item type comes from the character's equipped weapon or is
 * armor, and the rarity comes from the character's level rather than from the NPC.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 武学题目
/// </summary>
public class E_KaoWuXue : EventClass
{
    #region 数据定义

    /// <summary>
    /// Question chosen by Init. Its answers are shuffled into dialogue slot order.
    /// </summary>
    public EventTiMu _TiMu;
    /// <summary>
    /// Asking NPC. Unlike the other quiz events, it does not affect the reward.
    /// </summary>
    public M_Npc _Npc;

    #endregion 

    #region Public

    /// <summary>
    /// Returns 0 unless three or more NPCs qualify. Then it returns 60% of f_wuxuexiuwei rounded to
    /// an int, with no upper cap.
    /// </summary>
    public static int GetPercent()
    {
        var weight = 0;
        /*
         * 计算规则： weight = RoundToInt(zhuJue.f_wuxuexiuwei * 0.6)
         * 出现条件： 其他门派水平过低的NPC数量 >= 3
         */

        // 触发事件概率
        var zhuJue = M_ZhuJue.GetEntity(0);

        var listNpc = M_Npc.FindEntities(entity =>
        {
            if (entity.f_isteammate) return false;
            if (!entity.f_type.Equals(JueSeType.普通)) return false;
            if (string.IsNullOrEmpty(entity.f_area)) return false;
            // An NPC only qualifies if it is in a different sect, has f_xiuwei below the
            // character's f_wuxuexiuwei, and has f_qinmidu of 0 or more.
            if (entity.f_menpai.Equals(zhuJue.f_menpai)) return false;
            if (entity.f_xiuwei >= zhuJue.f_wuxuexiuwei) return false;
            if (entity.f_qinmidu < 0) return false;

            return true;
        });

        // With two qualifying NPCs the weight stays 0 whatever the cultivation.
        if (listNpc.Count >= 3)
        {
            // Traced: f_wuxuexiuwei 100 gives 60, and 37 gives 22.2, rounded to 22.
            weight = Mathf.RoundToInt(zhuJue.f_wuxuexiuwei * 0.6f);
        }

        return weight;
    }

    public override void Init()
    {
        // ** 随机一道题目
        var zhuJue = M_ZhuJue.GetEntity(0);

        EventTiMu[] tiMus = {
            new EventTiMu("[em6]少林寺[/em6]共有多少门武功？", "8门", "9门", "10门", "11门"),
            new EventTiMu("“[em6]极乐刺[/em6]”是哪个门派的武功？", "逍遥派", "桃花岛", "五毒教", "日月神教"),
            new EventTiMu("“[em6]连环三仙剑[/em6]”是哪种风格的武功？", "致命", "灵动", "阴柔", "千变"),
            new EventTiMu("拥有“[em6]千变[/em6]”风格的武功一共有多少种？", "8种", "6种", "7种 ", "9种"),
            new EventTiMu("哪种武功在攻击时不会附加“[em6]脱臼[/em6]”效果？", "虎爪绝户手", "无相劫指", "天山折梅手" , "鹰爪功"),
            new EventTiMu("哪种武功在攻击时会附加“[em6]封穴[/em6]”效果？", "一阳指", "无相劫指", "六脉神剑", "弹指神通"),
            new EventTiMu("[em6]华山派[/em6]一共有多少种剑法？", "3种" , "4种", "5种", "6种"),
            new EventTiMu("哪一门是[em6]上乘[/em6]内功？", "枯荣禅功", "混元功", "金雁功" , "紫霞神功"),
            new EventTiMu("[em6]古墓派[/em6]共有多少门武功？", "7门", "6门", "8门" , "5门"),
            new EventTiMu("“[em6]绕指柔剑[/em6]”是哪个门派的剑法？", "武当派", "华山派", "全真教" , "天龙寺"),
        };

        // Any index in the table can be drawn, because the int overload excludes the upper bound.
        _TiMu = tiMus[Random.Range(0, tiMus.Length)];

        // Correctness is later checked by RA's text, since this reorders the slots.
        _TiMu.As = _TiMu.As.SortRandom();

        // NPC筛选
        var listNpc = M_Npc.FindEntities(entity =>
        {
            if (entity.f_isteammate) return false;
            if (!entity.f_type.Equals(JueSeType.普通)) return false;
            if (string.IsNullOrEmpty(entity.f_area)) return false;
            if (entity.f_menpai.Equals(zhuJue.f_menpai)) return false;
            if (entity.f_xiuwei >= zhuJue.f_wuxuexiuwei) return false;
            if (entity.f_qinmidu < 0) return false;

            return true;
        });

        // The candidates meet the same conditions GetPercent counts, so when the event was
        // weighted above 0 the list held at least three NPCs at that moment.
        _Npc = listNpc[Random.Range(0, listNpc.Count)];

        var initInfo = new QuestDialogueInfo();
        initInfo.conversation = "Event_KaoWuXue";
        initInfo.variables["timu"] = _TiMu.Q;

        for (var i = 0; i < 4; i++)
        {
            var n = (i + 1).ToString();
            // Slots with no answer get an empty string, so daan1 to daan4 are all set.
            if (i < _TiMu.As.Count)
                initInfo.variables["daan" + n] = _TiMu.As[i];
            else
                initInfo.variables["daan" + n] = "";
        }

        GameDialogue.StartConversation(_Npc, initInfo);
    }

    /// <summary>
    /// Reply "答案N" checks slot N-1 against RA. It sets step 1 and itemname when correct, and step 2
    /// otherwise. "结束" only sets the finish flag.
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
            // Finishes the event. The returned info carries no variables.
            isFinish = true;
        }

        return info;
    }

    /// <summary>
    /// Builds one piece of equipment for ZhuJue and returns its Chinese name for the dialogue.
    /// </summary>
    private string getReward()
    {
        // ** 检查奖励道具
        GameResult.Begin();
        var zhuJue = M_ZhuJue.GetEntity(0);

        // 当前武器的类型
        var item = M_XingNang.FindEntity(entity => entity.f_juesename.Equals("ZhuJue")
                                                   && entity.f_zhuangbeiid.Equals(zhuJue.f_wuqiid));
        ItemType type;
        // The weapon is found as the bag entry whose f_zhuangbeiid equals the character's
        // f_wuqiid. With no match, one of six weapon types is drawn uniformly.
        if (item != null)
        {
            type = item.f_type;
        }
        else
        {
            var values = new[] { ItemType.拳套, ItemType.剑, ItemType.刀, ItemType.枪, ItemType.棍, ItemType.暗器};
            type = values[Random.Range(0, values.Length)];
        }

        var rare = ItemRare.一阶;

        // Each level tier maps one step up the rarity scale, from 江湖新秀 as 一阶 to 绝世高人 as 五阶. Any
        // other level keeps the 一阶 default.
        switch (zhuJue.f_dengji)
        {
            case Dengji.江湖新秀:
                rare = ItemRare.一阶;
                break;
            case Dengji.江湖少侠:
                rare = ItemRare.二阶;
                break;
            case Dengji.江湖大侠:
                rare = ItemRare.三阶;
                break;
            case Dengji.一代宗师:
                rare = ItemRare.四阶;
                break;
            case Dengji.绝世高人:
                rare = ItemRare.五阶;
                break;
        }

        // Armor of the same rarity always joins the weapon type as a candidate, so even a sword
        // user may receive armor.
        var listGShop = M_Shop.FindEntities(entity => (entity.f_type.Equals(type) || entity.f_type.Equals(ItemType.防具))
                                                  && entity.f_rare.Equals(rare));

        // 横向概率判定
        var chances = new List<string>();
        foreach (var gshop in listGShop)
        {
            // Independent roll per entry. Entries at 0.5 and 0.1 both pass 5% of the time and
            // neither passes 45% of the time.
            if (Random.Range(0f, 1f) < gshop.f_chuxianjilv)
            {
                chances.Add(gshop.f_daojuname);
            }
        }

        // If every roll fails, all matching entries become candidates.
        if (chances.Count == 0)
            foreach (var gshop in listGShop) chances.Add(gshop.f_daojuname);

        // Uniform draw among the candidates that passed.
        var itemname = chances[Random.Range(0, chances.Count)];
        var itemData = M_GItem.FindEntity(entity => entity.f_name.Equals(itemname));

        // 生成道具
        var peifang = M_PeiFang.FindEntity(entity => entity.f_chanwuname.Equals(itemData.f_name));

        // Equipment is created from the recipe whose product is the chosen item, never stacked
        // onto an existing entry. The returned record is given ZhuJue as owner and marked new.
        var xingnang = peifang.CreateZhuangBei();
        xingnang.f_juesename = "ZhuJue";
        xingnang.f_isnew = true;

        // The reported name appears in 「」 brackets, unlike the other quiz rewards.
        GameResult.Append($"得到了「{itemData.f_chnname}」", ResultType.GOOD);

        return itemData.f_chnname;
    }

    #endregion
}
