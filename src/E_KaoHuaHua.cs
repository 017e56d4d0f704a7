/*
 * Runs a painting-knowledge quiz given by an NPC who likes painting. It follows the same flow as
 * the tea quiz: the chance depends on painting items carried, Init draws and shuffles a question,
 * and answers arrive as "答案1" to "答案4". Unlike the tea quiz, no reward is chosen in Init. The item
 * is picked only after a correct answer, and its name is returned to the dialogue in itemname.
 */
using System.Collections.Generic;
using UnityEngine;

public class E_KaoHuaHua : EventClass
{
    public EventTiMu _TiMu;
    public M_Npc _Npc;
    
    public static int GetPercent()
    {
        int percent = 0;
        List<M_XingNang> list = M_XingNang.FindEntities(entity =>
        {
            return entity.f_juesename.Equals("ZhuJue") && entity.f_type.Equals(ItemType.绘画);
        });
        int count = 0;
        foreach (M_XingNang xingnang in list)
        {
            count += xingnang.f_qty;
        }
        // Each painting item beyond the first adds 15, capped at 75. Two items give 15, and six or
        // more give 75.
        percent = Mathf.Max(0, count - 1) * 15;
        if (percent > 75) percent = 75;
        return percent;
    }
    public override void Init()
    {
        EventTiMu[] timus = {
            new EventTiMu("[em6]魏晋南北朝时期[/em6]最著名的画家是？", new string[] {"顾恺之", "曹不兴", "展子虔", "吴道子" }),
            new EventTiMu("[em6]“吴带当风”[/em6]是形容吴道子的画具有？", new string[] {"立体感强的特点", "线条粗细变化得当", "飘带舞动的画面", "体现吴地风俗" }),
            new EventTiMu("[em6]“画中有诗，诗中有画”[/em6]的唐代诗人兼画家是？", new string[] {"王维", "张萱", "阎立本", "曹霸" }),
            new EventTiMu("[em6]宋代风俗画[/em6]中最突出的代表性作品是？", new string[] {"《清明上河图》", "《耕织图》", "《七夕夜市图》", "《货郎图》" }),
            new EventTiMu("梁楷的[em6]《泼墨仙人图》[/em6]运用了哪种水墨写意创作方法？", new string[] {"不求形似求神似", "以神写形", "以形写神", "不求神似求形似" }),
            new EventTiMu("[em6]《嫦娥执桂图》[/em6]的作者是谁？", new string[] {"唐寅", "张萱", "梁楷", "郑板桥" }),
            new EventTiMu("[em6]《清明上河图》[/em6]生动反映了哪里的繁荣景象？", new string[] {"汴梁", "开封", "洛阳", "扬州" }),
            new EventTiMu("[em6]《富春山居图》[/em6]是谁的代表作品？", new string[] {"黄公望", "吴镇", "赵孟頫", "王蒙" }),
            new EventTiMu("[em6]《洛神赋图》[/em6]是东晋哪一位著名画家的作品？", new string[] {"顾恺之", "顾闳中", "阎立本", "张萱" }),
            new EventTiMu("[em6]”君形”[/em6]及[em6]”谨毛失貌”[/em6]出自哪里？", new string[] {"《淮南子》", "《韩非子》", "《庄子》", "《左传》" }),
        };

        _TiMu = timus[Random.Range(0, timus.Length)];
        // Shuffling the options means correctness is checked by text, not by position.
        _TiMu.As = _TiMu.As.SortRandom();
        List<M_Npc> list = M_Npc.FindEntities(entity =>
        {
            // The NPC must like painting and have a liked rarity of 二阶 or higher. That rarity
            // decides the reward tier.
            if (!entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_l_hua)
            {
                if (entity.f_likerare.CompareTo(ItemRare.二阶) >= 0)
                    return true;
            }
            return false;
        });
        _Npc = list[Random.Range(0, list.Count)];

        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_KaoHuaHua";
        info.variables["timu"] = _TiMu.Q;
        // Padding with empty strings keeps daan1 to daan4 defined for the dialogue even when a
        // question has fewer than four options.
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
            // Slot "答案N" checks As[N-1]. On a match, step 1 is set and the granted item's name is
            // passed back so the dialogue can show it.
            if (_TiMu.RA.Equals(_TiMu.As[0]))
            {
                info.variables["step"] = 1;
                info.variables["itemname"] = getReward();
            }
            else
            {
                // A wrong answer sets step 2, grants nothing and leaves itemname unset.
                info.variables["step"] = 2;
            }
        }
        else if (msg.message.Equals("答案2"))
        {
            if (_TiMu.RA.Equals(_TiMu.As[1]))
            {
                info.variables["step"] = 1;
                info.variables["itemname"] = getReward();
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
                info.variables["itemname"] = getReward();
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
                info.variables["itemname"] = getReward();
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

    string getReward()
    {
        // The reward is picked at the moment of the correct answer, not at event start. The result
        // panel is begun here so that the grant message goes into a fresh result.
        GameResult.Begin();
        List<M_Shop> shops = M_Shop.FindEntities(entity =>
        {
            return entity.f_type.Equals(ItemType.绘画) && entity.f_rare.Equals(_Npc.f_likerare);
        });
        List<string> itemnames = new List<string>();
        foreach (M_Shop shop in shops)
        {
            // Each matching painting entry joins independently with probability f_chuxianjilv. If
            // none passes, the fallback below makes every matching entry a candidate.
            if (Random.Range(0f, 1f) < shop.f_chuxianjilv)
            {
                itemnames.Add(shop.f_daojuname);
            }
        }

        if (itemnames.Count == 0)
        {
            foreach (M_Shop shop in shops)
            {
                itemnames.Add(shop.f_daojuname);
            }
        }
        string itemname = itemnames[Random.Range(0, itemnames.Count)];
        M_GItem gItem = M_GItem.FindEntity((entity) =>
        {
            return entity.f_name.Equals(itemname);
        });
        // The item is added to ZhuJue's bag by incrementing an existing stack or creating a new
        // one, and its display name is returned.
        M_XingNang xingnang = M_XingNang.FindEntity(entity =>
        {
            return entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals(gItem.f_name);
        });
        if (xingnang == null)
        {
            gItem.CreateXingNang("ZhuJue", 1);
        }
        else
        {
            xingnang.f_qty++;
        }
        GameResult.Append("得到了" + gItem.f_chnname, ResultType.GOOD);
        return gItem.f_chnname;
    }
}
