/*
 * Runs an event that only risks losses, opened with no NPC. GetPercent requires more than two
 * ZhuJue stacks of the 琴谱, 棋谱, 书法, 绘画, 茶类 or 酒类 types. In ReceiveMsg, 住 has a 50% chance to take 1
 * to 3 items from one random such stack. 走 has a 30% chance to cost one f_xingdongli. Otherwise
 * either choice sets step 1.
 */
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 破庙事件
/// </summary>
public class E_PoMiao : EventClass
{
    /// <summary>
    /// 事件概率
    /// </summary>
    /// <returns></returns>
    public static int GetPercent()
    {
        int p = 0;
        List<M_XingNang> items = M_XingNang.FindEntities(entity =>
        {
            return entity.f_juesename.Equals("ZhuJue") && (entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.棋谱) || entity.f_type.Equals(ItemType.书法) || entity.f_type.Equals(ItemType.绘画) || entity.f_type.Equals(ItemType.茶类) || entity.f_type.Equals(ItemType.酒类));
        });
        // Counts stacks, not quantities. For example, three stacks give 20 + 9 = 29, and ten give
        // 50 after the cap.
        if(items.Count > 2)
        {
            p = 20 + (items.Count * 3);
        }

        if(p > 50)
        {
            p = 50;
        }

        return p;
    }

    public override void Init()
    {
        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_PoMiao";

        GameDialogue.StartConversation(null, info);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (msg.message.Equals("住"))
        {
            // A roll below 50 out of 0 to 99 is a 50% chance.
            if (Random.Range(0, 100) < 50)
            {
                DB.BackUp();
                info.variables["showads"] = Ads.OK;
                //随机移除背包中的一件物品
                List<M_XingNang> items = M_XingNang.FindEntities(entity =>
                {
                    return entity.f_juesename.Equals("ZhuJue") && (entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.棋谱) || entity.f_type.Equals(ItemType.书法) || entity.f_type.Equals(ItemType.绘画) || entity.f_type.Equals(ItemType.茶类) || entity.f_type.Equals(ItemType.酒类));
                });
                // Needs at least one matching ZhuJue stack for this pick.
                M_XingNang item = items[Random.Range(0, items.Count)];
                M_GItem item1 = M_GItem.FindEntity(entity => entity.f_name.Equals(item.f_daojuname));

                // Random.Range(1, 4) yields 1 to 3, capped by f_qty. For example, a stack of 2
                // with a roll of 3 loses 2 and is deleted.
                int qty = Mathf.Min(item.f_qty, Random.Range(1,4));
                item.f_qty -= qty;
                if(item.f_qty <= 0)
                {
                    item.Delete();
                }
                    EventResult.Begin();
                // The ×qty suffix appears only when more than one item was lost.
                EventResult.Append("失去了" + item1.f_chnname + (qty > 1 ? "×" + qty : ""), ResultType.BAD);

                info.variables["step"] = 2;
            }
            else
            {
                info.variables["step"] = 1;
            }
        }
        else if (msg.message.Equals("走"))
        {
            // A roll below 30 out of 0 to 99 is a 30% chance.
            if (Random.Range(0, 100) < 30)
            {
                DB.BackUp();
                info.variables["showads"] = Ads.OK;
                M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
                zhuJue.f_xingdongli -= 1;
                Top.UpdateTop();
                EventResult.Begin();
                EventResult.Append("行动力 -1", ResultType.BAD);


                info.variables["step"] = 3;
            }
            else
            {
                info.variables["step"] = 1;
            }
        }
        else if (msg.message.Equals("结束"))
        {
            this.isFinish = true;
        }


        return info;
    }
}
