/*
 * Runs a peddler event whose offer depends on the player's gold. Above 20000 it sells a weapon or
 * armour item for 20000; above 2500 it sells an item of one of the six listed non-equipment types
 * for 2500. Init rolls a rarity, picks a random item of that rarity from the tier's types,
 * duplicates and renames a shopkeeper NPC, and starts the dialogue with the item type, form of
 * address and price. "买下" charges the price and hands the item over; "结束" deletes the NPC.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class E_XingShangRen: EventClass
{
    private M_GItem _item;
    private M_Npc _npc;

    /// <summary>
    /// Uses the same gold thresholds as Init: 40 above 20000, 20 above 2500, otherwise 0.
    /// </summary>
    public static int GetPercent()
    {
        int p = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        if (zhuJue.f_gold > 20000)
        {
            p = 40;
        }
        else if (zhuJue.f_gold > 2500)
        {
            p = 20;
        }
        return p;
    }

    public override void Init()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        // Rarity odds from a roll of 0–99: 0–9 gives 五阶 (10%), 10–29 gives 四阶 (20%), 30–69 gives
        // 三阶 (40%), 70–89 gives 二阶 (20%) and 90–99 gives 一阶 (10%).
        int ran = UnityEngine.Random.Range(0, 100);
        ItemRare rare = ItemRare.一阶;
        if (ran < 10)
        {
            rare = ItemRare.五阶;
        }
        else if (ran < 30)
        {
            rare = ItemRare.四阶;
        }
        else if (ran < 70)
        {
            rare = ItemRare.三阶;
        }
        else if (ran < 90)
        {
            rare = ItemRare.二阶;
        }
        else
        {
            rare = ItemRare.一阶;
        }

        string jiage = "";
        if (zhuJue.f_gold > 20000)
        {
            List<M_GItem> gItems = M_GItem.FindEntities(gi => gi.f_rare.Equals(rare) && (gi.f_type.Equals(ItemType.防具) || gi.f_type.Equals(ItemType.拳套)
            || gi.f_type.Equals(ItemType.刀) || gi.f_type.Equals(ItemType.剑) || gi.f_type.Equals(ItemType.枪) || gi.f_type.Equals(ItemType.棍) || gi.f_type.Equals(ItemType.暗器)));
            _item = gItems[UnityEngine.Random.Range(0, gItems.Count)];
            // The displayed price is the gold string for 20000 with spaces removed, and the same
            // amount is charged when the player buys.
            jiage = ExtensionMethods.NoSpace(ExtensionMethods.ToGoldString(20000));
        }
        else if (zhuJue.f_gold > 2500)
        {
            List<M_GItem> gItems = M_GItem.FindEntities(gi => gi.f_rare.Equals(rare) && (gi.f_type.Equals(ItemType.琴谱) || gi.f_type.Equals(ItemType.棋谱) || gi.f_type.Equals(ItemType.书法) || gi.f_type.Equals(ItemType.绘画) || gi.f_type.Equals(ItemType.酒类) || gi.f_type.Equals(ItemType.茶类)));
            _item = gItems[UnityEngine.Random.Range(0, gItems.Count)];
            jiage = ExtensionMethods.NoSpace(ExtensionMethods.ToGoldString(2500));
        }

        List<M_Npc> BoBaoNpc = M_Npc.FindEntities(m => m.f_xing.Equals("掌") && m.f_ming.Equals("柜"));
        _npc = BoBaoNpc[UnityEngine.Random.Range(0, BoBaoNpc.Count)].Duplicate(ID.create().ToString());
        _npc.f_xing = "行商";
        _npc.f_ming = "人";
        _npc.f_area = "";

        QuestDialogueInfo d = new QuestDialogueInfo();
        d.conversation = "Event_XingShangRen";
        d.variables["daoju"] = _item.f_type.ToString();
        d.variables["chenghu"] = ExtensionMethods.GetChengHu(zhuJue.f_sex);
        d.variables["jiage"] = jiage;

        GameDialogue.StartConversation(_npc, d);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo d = new QuestDialogueInfo();
        if (msg.message.Equals("买下"))
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

            GameResult.Begin();
            // The price is chosen again here by item type rather than by current gold, so it
            // matches the tier Init used to pick the item.
            if (_item.f_type == ItemType.防具 || _item.f_type == ItemType.拳套 || _item.f_type == ItemType.刀 || _item.f_type == ItemType.剑
                || _item.f_type == ItemType.枪 || _item.f_type == ItemType.棍 || _item.f_type == ItemType.暗器)
            {
                // Equipment is built from the recipe whose product is this item, which yields a
                // new gear entry that is assigned to the player and flagged new.
                M_PeiFang peiFang = M_PeiFang.FindEntity(pf => pf.f_chanwuname.Equals(_item.f_name));
                M_XingNang jueXingNang = peiFang.CreateZhuangBei();
                jueXingNang.f_juesename = "ZhuJue";
                jueXingNang.f_isnew = true;
                zhuJue.f_gold -= 20000;
                MuBiaoPage.GetItem(jueXingNang);
                GameResult.Append("失去 " + ExtensionMethods.NoSpace(ExtensionMethods.ToGoldString(20000)), ResultType.BAD);
                DS.setCost(DS_Cost.随机事件, 20000);
            }
            else
            {
                // Other items stack: an existing stack of the same item gains one, otherwise a new
                // stack is made with a fresh id, the item's rarity and type, and quantity 1.
                M_XingNang jueXingNang = M_XingNang.FindEntity(xn => xn.f_daojuname.Equals(_item.f_name) && xn.f_juesename.Equals("ZhuJue"));
                if (jueXingNang == null)
                {
                    jueXingNang = M_XingNang.NewEntity();
                    jueXingNang.f_name = ID.create().ToString();
                    jueXingNang.f_daojuname = _item.f_name;
                    jueXingNang.f_juesename = "ZhuJue";
                    jueXingNang.f_rare = _item.f_rare;
                    jueXingNang.f_type = _item.f_type;
                    jueXingNang.f_qty = 1;
                    jueXingNang.f_isnew = true;
                }
                else
                {
                    jueXingNang.f_qty++;
                }
                zhuJue.f_gold -= 2500;
                GameResult.Append("失去 " + ExtensionMethods.NoSpace(ExtensionMethods.ToGoldString(2500)), ResultType.BAD);
                DS.setCost(DS_Cost.随机事件, 2500);
            }
            // Both purchase paths end with the same gain line after their own cost line.
            GameResult.Append("获得了「" + _item.f_chnname + "」", ResultType.GOOD);
        }
        else if (msg.message.Equals("结束"))
        {
            _npc.Delete(true);
            isFinish = true;
        }

        return d;
    }
}
