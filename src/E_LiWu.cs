/*
 * Runs an event in which a teammate with high f_qinmidu gives the main character an item.
 * GetPercent adds one point for each full 10 f_qinmidu above 200, per teammate. Init builds a
 * weighted list of teammates, draws the giver, and picks an item of the giver's f_likerare. The
 * item is either equipment or one of the hobby item types. On 收下礼物, ReceiveMsg adds it and
 * finishes. Equipment is built through its M_PeiFang recipe, and everything else becomes a ZhuJue
 * inventory stack.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 礼物事件
/// </summary>
public class E_LiWu : EventClass
{
    /// <summary>
    /// 事件概率
    /// </summary>
    /// <returns></returns>
    public static int GetPercent()
    {
        int p = 0;
        List<M_Npc> duiyous = M_Npc.FindEntities(entity => entity.f_isteammate);
        foreach(M_Npc duiyou in duiyous)
        {
            if(duiyou.f_qinmidu > 200)
            {
                // Example: f_qinmidu 255 adds floor(55 / 10) = 5. Teammates at 200 or below add
                // nothing, and the sum has no cap.
                p += Mathf.FloorToInt((duiyou.f_qinmidu - 200) / 10f);
            }
        }
        return p;
    }

    private M_GItem _item;
    public override void Init()
    {
        List<M_Npc> duiyous = M_Npc.FindEntities(entity => entity.f_isteammate);
        List<M_Npc> qinmidus = new List<M_Npc>();
        foreach (M_Npc duiyou in duiyous)
        {
            if (duiyou.f_qinmidu >= 200)
            {
                // Weight example: f_qinmidu 255 gives floor(55 / 5) = 11 entries and 300 gives 20.
                // Exactly 200 passes the check here but adds 0 entries.
                int j = Mathf.FloorToInt((duiyou.f_qinmidu - 200) / 5f);
                for (int i = 0; i < j; i++)
                {
                    qinmidus.Add(duiyou);
                }
            }

        }
        // Drawing from the expanded list makes each teammate's chance proportional to its entry
        // count.
        int index = Random.Range(0, qinmidus.Count);
        M_Npc duiYou = qinmidus[index];

        // Equipment is possible only at f_qinmidu exactly 300, and then on a roll of 0 to 9 out of
        // 0 to 99, which is a 10% chance.
        if (duiYou.f_qinmidu == 300 && Random.Range(0, 100) < 10)
        {
            List<M_GItem> items = M_GItem.FindEntities(entity =>
            {
                return entity.f_rare.Equals(duiYou.f_likerare) && (entity.f_type.Equals(ItemType.防具) || entity.f_type.Equals(ItemType.拳套) || entity.f_type.Equals(ItemType.刀) || entity.f_type.Equals(ItemType.剑) || entity.f_type.Equals(ItemType.枪) || entity.f_type.Equals(ItemType.棍) || entity.f_type.Equals(ItemType.暗器));
            });
            _item = items[Random.Range(0, items.Count)];
        }
        else {
            // Otherwise the gift comes from the 棋谱, 琴谱, 书法, 绘画, 茶类 and 酒类 types.
            List<M_GItem> items = M_GItem.FindEntities(entity =>
            {
                return entity.f_rare.Equals(duiYou.f_likerare) && (entity.f_type.Equals(ItemType.棋谱) || entity.f_type.Equals(ItemType.琴谱) || entity.f_type.Equals(ItemType.书法) || entity.f_type.Equals(ItemType.绘画) || entity.f_type.Equals(ItemType.茶类) || entity.f_type.Equals(ItemType.酒类));
            });
            _item = items[Random.Range(0, items.Count)];
        }

        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_LiWu";
        // Only the display name goes to the dialogue; _item is kept so ReceiveMsg can grant it.
        info.variables["daoju"] = _item.f_chnname;

        GameDialogue.StartConversation(duiYou, info);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (msg.message.Equals("收下礼物"))
        {
            GameResult.Begin();
            GameResult.Append("获得了「" + _item.f_chnname + "」", ResultType.GOOD);

            // The equipment cases match the types drawn in Init's equipment branch, and all other
            // types fall to default.
            switch (_item.f_type)
            {
                case ItemType.防具:
                case ItemType.拳套:
                case ItemType.刀:
                case ItemType.剑:
                case ItemType.枪:
                case ItemType.棍:
                case ItemType.暗器:
                    {
                        // The item is built from the M_PeiFang entry whose f_chanwuname equals the
                        // item's f_name. It is then given to ZhuJue and flagged new before
                        // MuBiaoPage.GetItem.
                        M_XingNang xingnang = M_PeiFang.FindEntity(entity => entity.f_chanwuname.Equals(_item.f_name)).CreateZhuangBei();
                        xingnang.f_juesename = "ZhuJue";
                        xingnang.f_isnew = true;
                        MuBiaoPage.GetItem(xingnang);
                    } break;
                default:
                    {

                        // Stackable gifts add to an existing ZhuJue stack with the same
                        // f_daojuname. A new stack gets an ID-based f_name and copies rarity and
                        // type from the item.
                        M_XingNang xn = M_XingNang.FindEntity(entity => entity.f_daojuname.Equals(_item.f_name) && entity.f_juesename.Equals("ZhuJue"));
                        if (xn == null)
                        {
                            xn = M_XingNang.NewEntity();
                            xn.f_name = ID.create().ToString();
                            xn.f_daojuname = _item.f_name;
                            xn.f_juesename = "ZhuJue";
                            xn.f_rare = _item.f_rare;
                            xn.f_type = _item.f_type;
                            xn.f_qty = 1;
                            xn.f_isnew = true;
                        }
                        else
                        {
                            xn.f_qty++;
                        }
                    }
                    break;
            }





            // Only 收下礼物 finishes the event, and the returned info has no variables set.
            this.isFinish = true;
        }
        return info;

    }
}
