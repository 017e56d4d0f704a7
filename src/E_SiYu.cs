/*
 * Runs a rumour event in which a temporary messenger NPC tells the player where a rare new item is
 * held. GetPercent and Init share two searches: first the names of NPCs that are 龙套 or have no
 * area, then items of rarity 三阶 or higher marked new whose holder is neither "ZhuJue" nor one of
 * those names. Init picks one such item and builds the rumour from its holder, area and item data.
 * The messenger is a duplicate of a random ordinary NPC, and ReceiveMsg deletes it when the
 * dialogue ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class E_SiYu : EventClass
{
    private M_Npc _Npc;

    /**
        判断江湖是否有合适的人物材料,并给予影响
       **/
    public static int GetPercent()
    {
        // Gives a fixed 25 whenever at least one item qualifies, otherwise 0.
        int percent = 0;
        List<string> names = new List<string>();
        //首先确定什么NPC在江湖上行走（江湖NPC，龙套NPC）
        List<M_Npc> list1 = M_Npc.FindEntities(delegate (M_Npc entity)
        {
            if (entity.f_type.Equals(JueSeType.龙套) || string.IsNullOrEmpty(entity.f_area))
            {
                return true;
            }
            return false;
        });
        foreach (M_Npc npc in list1)
        {
            names.Add(npc.f_name);
        }
        //然后确定哪些三阶以上自宝开放的新武学是未被江湖NPC持有的
        List<M_XingNang> list2 = M_XingNang.FindEntities(delegate (M_XingNang entity)
        {
            // Comparing the rarity enum with CompareTo >= 0 admits 三阶 and every rarity ordered
            // after it.
            if (!entity.f_juesename.Equals("ZhuJue") && entity.f_rare.CompareTo(ItemRare.三阶) >= 0 && entity.f_isnew)
            {
                // Holders that are 龙套 or have an empty area are excluded, so the rumour only names
                // holders that have an area for Init to look up.
                if (!names.Contains(entity.f_juesename))
                {
                    return true;
                }
            }
            return false;
        });
        if (list2.Count > 0)
        {
            percent = 25;
        }
        return percent;
    }

    /**
        事件开始前,做判断
       **/
    public override void Init()
    {
        List<string> names = new List<string>();
        //首先确定什么NPC在江湖上行走（江湖NPC，龙套NPC）
        List<M_Npc> list1 = M_Npc.FindEntities(delegate (M_Npc entity)
        {
            if (entity.f_type.Equals(JueSeType.龙套) || string.IsNullOrEmpty(entity.f_area))
            {
                return true;
            }
            return false;
        });
        foreach (M_Npc npc in list1)
        {
            names.Add(npc.f_name);
        }
        //然后确定哪些三阶以上自宝开放的新武学是未被江湖NPC持有的
        List<M_XingNang> list2 = M_XingNang.FindEntities(delegate (M_XingNang entity)
        {
            if (!entity.f_juesename.Equals("ZhuJue") && entity.f_rare.CompareTo(ItemRare.三阶) >= 0 && entity.f_isnew)
            {
                if (!names.Contains(entity.f_juesename))
                {
                    return true;
                }
            }
            return false;
        });
        // Indexing needs a non-empty list, the same condition under which GetPercent returns 25.
        M_XingNang _XingNang = list2[UnityEngine.Random.Range(0, list2.Count)];
        M_Npc npc1 = M_Npc.FindEntity(delegate (M_Npc entity)
        {
            return entity.f_name.Equals(_XingNang.f_juesename);
        });
        //武学所在位置
        M_Area area = M_Area.FindEntity(delegate (M_Area entity)
        {
            return entity.f_name.Equals(npc1.f_area);
        });
        M_GItem item = M_GItem.FindEntity(delegate (M_GItem entity)
        {
            return entity.f_name.Equals(_XingNang.f_daojuname);
        });
        //随机一个普通NPC
        List<M_Npc> nplist = M_Npc.FindEntities(delegate (M_Npc entity)
        {
            if (entity.f_type.Equals(JueSeType.普通))
            {
                return true;
            }
            return false;
        });
        int index = UnityEngine.Random.Range(0, nplist.Count);
        // A random ordinary NPC is duplicated as the messenger; the lines below clear three flags
        // and its area, set its type to 任务NPC橙 and rename it 路人.
        _Npc = nplist[index].Duplicate("SiYu_NPC");
        _Npc.f_isteammate = false;
        _Npc.f_isescape = false;
        _Npc.f_isjiaotou = false;
        _Npc.f_area = "";
        _Npc.f_type = JueSeType.任务NPC橙;
        _Npc.f_xing = "路";
        _Npc.f_ming = "人";
        /**
        事件开始
        **/
        QuestDialogueInfo qdi = new QuestDialogueInfo();
        qdi.conversation = "Event_SiYu";
        // The holder's full name and the item name are wrapped in [em6] tags, and the measure word
        // comes from the item type's GetDanWei.
        qdi.variables.Add("duihua", "最近江湖上有传闻，听说" + area.f_didian + "的" + $"[em6]{npc1.f_xing + npc1.f_ming}[/em6]" + "得到了一" + item.f_type.GetDanWei() + $"[em6]{item.f_chnname}[/em6]，真想去见识一下。");
        GameDialogue.StartConversation(_Npc, qdi);
    }

    /**
        事件中做出的反映
       **/
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo qdi = new QuestDialogueInfo();

        if (msg.message.Equals("结束"))
        {
            // The messenger duplicate made in Init is removed here, when the event finishes.
            _Npc.Delete(true);
            isFinish = true;
        }

        return qdi;
    }
}
