/*
 * Runs a trade event in which a duplicated, renamed shopkeeper NPC offers one higher-rarity item
 * of the same type for some units of one of the player's low-rarity stacks. Init picks the stack
 * and the target item, then fills the dialogue text. If no target fits, it marks the event
 * finished without starting any dialogue. "交换" carries out the swap and "结束" deletes the NPC.
 * GetPercent and Init use the same stack filter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class E_XiaoHuanDa : EventClass
{
    private M_XingNang _XingNang;
    private int _Qty;
    private M_GItem _GItem;
    private M_Npc _Npc;

    /// <summary>
    /// Counts the player's stacks holding at least 5 items, of rarity 三阶 or lower and of the six
    /// listed types. Each stack adds 10, capped at 80, which is reached at eight or more stacks.
    /// </summary>
    public static int GetPercent()
    {
        int p = 0;
        List<M_XingNang> jueXingNangs = M_XingNang.FindEntities(xn => xn.f_juesename.Equals("ZhuJue") && xn.f_qty >= 5
        && xn.f_rare <= ItemRare.三阶
        && (xn.f_type.Equals(ItemType.琴谱) || xn.f_type.Equals(ItemType.棋谱) || xn.f_type.Equals(ItemType.书法) || xn.f_type.Equals(ItemType.绘画) || xn.f_type.Equals(ItemType.茶类) || xn.f_type.Equals(ItemType.酒类)));
        if (jueXingNangs.Count > 0)
        {
            p = jueXingNangs.Count * 10;
            if (p > 80) p = 80;
        }
        return p;
    }

    public override void Init()
    {
        List<M_XingNang> jueXingNangs = M_XingNang.FindEntities(xn => xn.f_juesename.Equals("ZhuJue") && xn.f_qty >= 5
        && xn.f_rare <= ItemRare.三阶
        && (xn.f_type.Equals(ItemType.琴谱) || xn.f_type.Equals(ItemType.棋谱) || xn.f_type.Equals(ItemType.书法) || xn.f_type.Equals(ItemType.绘画) || xn.f_type.Equals(ItemType.茶类) || xn.f_type.Equals(ItemType.酒类)));
        _XingNang = jueXingNangs[UnityEngine.Random.Range(0, jueXingNangs.Count)];

        // Candidates share the stack's type and sit at least two rarity tiers above it. The loop
        // below also requires each candidate to cost no more than the whole stack, valued at the
        // unit cost of the stack's item.
        List<M_GItem> gItems = M_GItem.FindEntities(gi => gi.f_type.Equals(_XingNang.f_type) && gi.f_rare >= _XingNang.f_rare + 2);
        List<M_GItem> gIs = new List<M_GItem>();

        M_GItem wuPin1 = M_GItem.FindEntity(gi => gi.f_name.Equals(_XingNang.f_daojuname));
        foreach (var gI in gItems)
        {
            if (wuPin1.f_ccost * _XingNang.f_qty >= gI.f_ccost)
            {
                gIs.Add(gI);
            }
        }
        if (gIs.Count == 0)
        {
            isFinish = true;
            return;
        }
        _GItem = gIs[UnityEngine.Random.Range(0, gIs.Count)];
        // The player gives the number of units that matches the target's cost, but never more than
        // they hold. Example: unit cost 100, 12 held and a target cost of 800 give 8 units.
        _Qty = Mathf.Min(_XingNang.f_qty, Mathf.RoundToInt(_GItem.f_ccost / wuPin1.f_ccost));

        List<M_Npc> BoBaoNpc = M_Npc.FindEntities(m => m.f_xing.Equals("掌") && m.f_ming.Equals("柜"));
        _Npc = BoBaoNpc[UnityEngine.Random.Range(0, BoBaoNpc.Count)].Duplicate(ID.create().ToString());
        _Npc.f_xing = "行商";
        _Npc.f_ming = "人";
        _Npc.f_area = "";

        QuestDialogueInfo d = new QuestDialogueInfo();
        d.conversation = "Event_XiaoHuanDa";
        // The quantity and unit are wrapped in em6 tags, and the name in a tag numbered rarity +
        // 1, the same scheme used for wupin2.
        d.variables["wupin1"] = "[em6]" + _Qty + wuPin1.f_type.GetDanWei() + "[/em6][em" + ((int)wuPin1.f_rare + 1) + "]" + wuPin1.f_chnname + "[/em" + ((int)wuPin1.f_rare + 1) + "]";
        d.variables["wupin2"] = "[em6]1" + _GItem.f_type.GetDanWei() + "[/em6][em" + ((int)_GItem.f_rare + 1) + "]" + _GItem.f_chnname + "[/em" + ((int)_GItem.f_rare + 1) + "]";
        d.variables["itemname"] = _GItem.f_chnname;

        GameDialogue.StartConversation(_Npc, d);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo d = new QuestDialogueInfo();
        if (msg.message.Equals("交换"))
        {
            M_GItem wuPin1 = M_GItem.FindEntity(gi => gi.f_name.Equals(_XingNang.f_daojuname));
            GameResult.Begin();
            _XingNang.f_qty -= _Qty;
            // A stack reduced to zero or below is removed rather than left empty.
            if (_XingNang.f_qty <= 0)
            {
                _XingNang.Delete();
            }
            GameResult.Append("失去了" + wuPin1.f_chnname + "×" + _Qty, ResultType.BAD);
            _GItem.AddToXingNang("ZhuJue", 1);
            GameResult.Append("获得了" + _GItem.f_chnname, ResultType.GOOD);
        }
        else if (msg.message.Equals("结束"))
        {
            _Npc.Delete(true);
            isFinish = true;
        }

        return d;
    }
}
