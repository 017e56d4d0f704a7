/*
 * Runs a multiple-choice question event. GetPercent turns the total quantity of the ZhuJue
 * inventory's ItemType.琴谱 stacks into the event's chance. Init picks one of ten fixed questions,
 * reorders its options and picks an opponent NPC. It then opens the Event_KaoYinYue conversation
 * with the question and up to four options as variables. ReceiveMsg maps 答案1 to 答案4 to option
 * positions and sets step 1 with a reward on a match, or step 2 otherwise. getReward draws a 琴谱 of
 * the opponent's f_likerare into the ZhuJue inventory. Init must run first, because it sets both
 * _TiMu and _Npc.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 考较乐艺事件
/// </summary>
public class E_KaoYinYue : EventClass
{
    /// <summary>
    /// 事件概率
    /// </summary>
    /// <returns></returns>
    public static int GetPercent()
    {
        int p = 0;
        List<M_XingNang> xingNangs = M_XingNang.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_type.Equals(ItemType.琴谱));
        int q = 0;
        foreach (M_XingNang xingNang in xingNangs)
        {
            q += xingNang.f_qty;
        }

        // The first copy adds nothing and each further copy adds 15. For example, q = 3 gives (3 -
        // 1) * 15 = 30. Mathf.Max keeps q = 0 or q = 1 at 0 instead of going negative.
        p = (Mathf.Max(0, q - 1) )* 15;

        // The cap is reached from q = 6 upward: (6 - 1) * 15 = 75, while q = 7 would give 90 and
        // is clamped to 75.
        if(p > 75)
        {
            p = 75;
        }

        return p;
    }

    /// <summary>
    /// Init sets _TiMu and ReceiveMsg reads it, so answers are checked against the question that
    /// was shown.
    /// </summary>
    public EventTiMu _TiMu;
    /// <summary>
    /// The opponent chosen by Init. getReward also uses its f_likerare to pick the rarity of the
    /// reward.
    /// </summary>
    public M_Npc _Npc;
    public override void Init()
    {
        EventTiMu[] tiMus = {
            new EventTiMu("春秋时期的[em6]师涓[/em6]是哪个国家的宫廷乐师？",
            new string[] { "卫", "晋", "鲁" }),
            new EventTiMu("古琴曲[em6]《潇湘水云》[/em6]的作者是？",
            new string[] { "郭沔", "嵇康", "陈康士" }),
            new EventTiMu("[em6]蔡邕[/em6]有一张古琴叫什么？",
            new string[]{"焦尾琴","绿绮琴","号钟"}),
            new EventTiMu("[em6]《广陵散》[/em6]这一乐曲是谁演奏的代表作？",
            new string[]{"嵇康","阮咸","阮籍"}),
            new EventTiMu("[em6]《白石道人歌曲》[/em6]一书中共有多少首？",
            new string[]{"十七","十六","十八"}),
            new EventTiMu("[em6]《酒狂》[/em6]是用哪种乐器演奏的乐曲？",
            new string[]{"古琴","琵琶","筝"}),
            new EventTiMu("[em6]编钟[/em6]属于“八音”中的哪类乐器？",
            new string[]{"金类","土类","木类","石类"}),
            new EventTiMu("[em6]“黄钟大吕”[/em6]是周代什么的名称？",
            new string[]{"十二律吕","乐理","乐器","乐曲"}),
            new EventTiMu("魏晋时期[em6]吴声歌[/em6]和[em6]西曲歌[/em6]的总称是什么？",
            new string[]{"清商乐","相和歌","鼓吹乐","横吹曲"}),
            new EventTiMu("[em6]《高山流水》[/em6]是下列春秋战国时期哪位圣贤弹奏？",
            new string[]{"伯牙","齐桓公","孔子","屈原"})
        };

        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to 9
        // over the ten questions.
        _TiMu = tiMus[Random.Range(0, tiMus.Length)];
        // The reassigned As list sets the order in which options are shown, and ReceiveMsg indexes
        // the same order.
        _TiMu.As = _TiMu.As.SortRandom();

        //选择对手
        List<M_Npc> npcs = M_Npc.FindEntities(entity => { return !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_l_qin && entity.f_likerare.CompareTo(ItemRare.二阶) >= 0; });
        // Candidates are non-teammate 普通 NPCs with a non-empty f_area, f_l_qin set, and f_likerare
        // at 二阶 or above in enum order. One is picked uniformly.
        _Npc = npcs[Random.Range(0, npcs.Count)];

        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_KaoYinYue";
        info.variables["timu"] = _TiMu.Q;
        // Always fills daan1 to daan4, so the conversation gets every key. For example, As.Count =
        // 3 gives daan1 to daan3 from As[0] to As[2], and daan4 = "".
        for (int i = 0; i < 4; i++)
        {
            string num = (i + 1).ToString();
            if (i < _TiMu.As.Count)
            {
                info.variables["daan" + num] = _TiMu.As[i];
            }
            else {
                info.variables["daan" + num] = "";
            }
        }
        GameDialogue.StartConversation(_Npc, info);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo info = new QuestDialogueInfo();

        // Each 答案N message compares option N-1 with _TiMu.RA. Step 1 also stores the reward's
        // display name as itemname, while step 2 gives nothing.
        if (msg.message.Equals("答案1"))
        {
            if (_TiMu.RA.Equals(_TiMu.As[0]))
            {
                info.variables["step"] = 1;
                info.variables["itemname"] = getReward();
            } else
            {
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
            // As[3] exists only for the four-option questions.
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
            // Only 结束 marks the event finished; the answer branches leave isFinish unchanged.
            this.isFinish = true;
        }


        return info;
    }

    /// <summary>
    /// 得到奖励
    /// </summary>
    /// <returns></returns>
    private string getReward()
    {
        GameResult.Begin();
        //抽取琴谱
        List<M_Shop> items = M_Shop.FindEntities(entity => entity.f_type.Equals(ItemType.琴谱) && entity.f_rare.Equals(_Npc.f_likerare));
        List<string> names = new List<string>();
        foreach (M_Shop item in items)
        {
            // Each shop entry of the opponent's rarity passes on its own when a roll in [0, 1]
            // falls below its f_chuxianjilv. For example, 0.3 passes about 30% of the time.
            if (Random.Range(0f, 1f) < item.f_chuxianjilv)
            {
                names.Add(item.f_daojuname);
            }
        }
        // If no entry passed its roll, every entry of that rarity becomes a candidate, so a draw
        // still happens when at least one exists.
        if (names.Count == 0)
        {
            foreach (M_Shop item in items)
            {
                names.Add(item.f_daojuname);
            }
        }
        // The pick among passed names is uniform, so f_chuxianjilv only filters candidates and
        // does not weight the final choice.
        string itemname = names[Random.Range(0, names.Count)];
        M_GItem item1 = M_GItem.FindEntity(entity => entity.f_name.Equals(itemname));
        //琴谱添加到主角背包
        M_XingNang xingNang = M_XingNang.FindEntity(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals(item1.f_name));
        // A missing stack is created with quantity 1 through CreateXingNang; an existing stack
        // grows by one.
        if(xingNang == null)
        {
            item1.CreateXingNang("ZhuJue", 1);
        }
        else {
            xingNang.f_qty++;
        }

        GameResult.Append("得到了" + item1.f_chnname, ResultType.GOOD);

        return item1.f_chnname;
    }
}
