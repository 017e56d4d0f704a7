/*
 * Runs a tea-knowledge quiz given by an NPC who likes tea. The chance of the event scales with how
 * much tea the player carries. Init draws one question, shuffles its options, picks the NPC and
 * chooses the reward item in advance, storing it in _GItem. The player's answer arrives as "答案1"
 * to "答案4". It is checked by comparing the text in that shuffled slot with the question's RA, and
 * a correct answer grants the item stored in _GItem.
 */
using System.Collections.Generic;
using UnityEngine;

public class E_KaoChaYi : EventClass
{
    public EventTiMu _TiMu;
    public M_Npc _Npc;
    private M_GItem _GItem;

    public static int GetPercent()
    {
        int percent = 0;
        // Only bag entries owned by "ZhuJue" with the tea item type are counted.
        List<M_XingNang> list = M_XingNang.FindEntities(entity =>
        {
            return entity.f_juesename.Equals("ZhuJue") && entity.f_type.Equals(ItemType.茶类);
        });
        int count = 0;
        foreach (M_XingNang xingnang in list)
        {
            count += xingnang.f_qty;
        }
        // Each tea item beyond the first adds 15, capped at 75. One item gives 0, three give 30,
        // and six or more give 75.
        percent = Mathf.Max(0, count - 1) * 15;
        if (percent > 75) percent = 75;
        return percent;
    }

    public override void Init()
    {
        EventTiMu[] timus = {
            new EventTiMu("[em6]“茶墨俱香”[/em6]的典故与哪位文人有关?", new string[] { "苏轼", "唐寅", "赵孟頫", "文征明" }),
            new EventTiMu("[em6]“字依壶传,壶随字贵“[/em6]。是哪一位文人在紫砂壶上开创题刻？", new string[] { "陈鸿寿", "郑板桥", "任伯年", "董其昌" }),
            new EventTiMu("[em6]“从来佳茗似佳人”[/em6]是我国古代哪位著名诗人的名句？", new string[] { "苏轼", "李白", "杜甫", "李清照" }),
            new EventTiMu("[em6]“安吉白茶”[/em6]属于哪一类茶？", new string[] { "绿茶", "青茶", "红茶", "白茶" }),
            new EventTiMu("斟茶时杯中茶汤应为[em6]几分满[/em6]？", new string[] { "7、8分满", "5、6分满", "6、7分满", "全满" }),
            new EventTiMu("[em6]《茶经》[/em6]的作者是谁？", new string[] { "陆羽", "张又新", "李时珍", "震钧" }),
            new EventTiMu("[em6]蔡襄[/em6]的著作是？", new string[] { "《茶录》", "《煎茶水记》", "《制茶新谱》", "《大观茶论》" }),
            new EventTiMu("[em6]《七碗茶诗》[/em6]的作者是谁？", new string[] { "卢仝", "陆游", "苏轼", "白居易" }),
            new EventTiMu("[em6]碧螺春[/em6]的外形是？", new string[] { "卷曲形", "针形", "直条形", "花形" }),
            new EventTiMu("[em6]茶道精神[/em6]的核心思想是？", new string[] { "和", "静", "清", "廉" }),
            new EventTiMu("《茶经》中认为[em6]最宜泡茶的水[/em6]是？", new string[] { "泉水", "井水", "江水", "河水" }),
        };

        _TiMu = timus[Random.Range(0, timus.Length)];
        // After shuffling, an option's position says nothing about correctness, which is why
        // ReceiveMsg compares answer text.
        _TiMu.As = _TiMu.As.SortRandom();
        List<M_Npc> list = M_Npc.FindEntities(entity =>
        {
            if (!entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_l_cha)
            {
                // The NPC's liked rarity must be 二阶 or higher, and it later selects the reward
                // tier.
                if (entity.f_likerare.CompareTo(ItemRare.二阶) >= 0)
                    return true;
            }
            return false;
        });
        _Npc = list[Random.Range(0, list.Count)];

        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_KaoChaYi";
        info.variables["timu"] = _TiMu.Q;
        // The reward is chosen here, before any answer, because its name appears in the question
        // dialogue. This call needs _Npc set above it.
        info.variables["itemname"] = randomReward();
        // Four answer slots are always filled. Any slot beyond the available options gets an empty
        // string, so the dialogue variables daan1 to daan4 always exist.
        for (int i = 0; i < 4; i++)
        {
            string index = (i + 1).ToString();
            if (i < _TiMu.As.Count)
            {
                info.variables["daan" + index] = _TiMu.As[i];
            }
            else
            {
                info.variables["daan" + index] = "";
            }
        }
        GameDialogue.StartConversation(_Npc, info);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (msg.message.Equals("答案1"))
        {
            // The index of each branch matches the slot number in the message, so "答案1" checks
            // As[0].
            if (_TiMu.RA.Equals(_TiMu.As[0]))
            {
                info.variables["step"] = 1;
                // Only a correct answer grants the item, through step 1. A wrong answer sets step
                // 2 and grants nothing.
                getReward();
            }
            else
            {
                info.variables["step"] = 2;
            }
        }
        else if (msg.message.Equals("答案2"))
        {
            if (_TiMu.RA.Equals(_TiMu.As[1]))
            {
                info.variables["step"] = 1;
                getReward();
            }
            else
            {
                info.variables["step"] = 2;
            }
        }
        else if (msg.message.Equals("答案3"))
        {
            if (_TiMu.RA.Equals(_TiMu.As[2]))
            {
                info.variables["step"] = 1;
                getReward();
            }
            else
            {
                info.variables["step"] = 2;
            }
        }
        else if (msg.message.Equals("答案4"))
        {
            if (_TiMu.RA.Equals(_TiMu.As[3]))
            {
                info.variables["step"] = 1;
                getReward();
            }
            else
            {
                info.variables["step"] = 2;
            }
        }
        else if (msg.message.Equals("结束"))
        {
            isFinish = true;
        }

        return info;
    }

    string randomReward()
    {
        // The candidates are tea shop entries whose rarity equals the NPC's liked rarity.
        List<M_Shop> shops = M_Shop.FindEntities(entity =>
        {
            return entity.f_type.Equals(ItemType.茶类) && entity.f_rare.Equals(_Npc.f_likerare);
        });
        List<string> itemnames = new List<string>();
        foreach (M_Shop shop in shops)
        {
            // Each entry joins independently with probability f_chuxianjilv. An entry with 0.3 is
            // included in about 30% of calls.
            if (Random.Range(0f, 1f) < shop.f_chuxianjilv)
            {
                itemnames.Add(shop.f_daojuname);
            }
        }

        // If every roll fails, all matching entries become candidates, so the list is non-empty
        // whenever a matching shop entry exists.
        if (itemnames.Count == 0)
        {
            foreach (M_Shop shop in shops)
            {
                itemnames.Add(shop.f_daojuname);
            }
        }
        string itemname = itemnames[Random.Range(0, itemnames.Count)];
        _GItem = M_GItem.FindEntity((entity) =>
        {
            return entity.f_name.Equals(itemname);
        });
        return _GItem.f_chnname;
    }

    /// <summary>
    /// This method adds one of _GItem to ZhuJue's bag. It increments an existing stack or creates a
    /// new one, so it depends on randomReward having run first.
    /// </summary>
    string getReward()
    {
        GameResult.Begin();
        M_XingNang xingnang = M_XingNang.FindEntity(entity =>
        {
            return entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals(_GItem.f_name);
        });
        if (xingnang == null)
        {
            _GItem.CreateXingNang("ZhuJue", 1);
        }
        else
        {
            xingnang.f_qty++;
        }
        GameResult.Append("得到了" + _GItem.f_chnname, ResultType.GOOD);
        return _GItem.f_chnname;
    }
}
