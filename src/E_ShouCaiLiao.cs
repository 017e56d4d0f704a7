/*
 * Runs a random event in which a special NPC offers to buy part of one of the player's material
 * stacks. GetPercent sets how likely the event is from the stacks and NPCs available. Init repeats
 * the same searches, stores the stack, quantity and price in fields, and opens the dialogue.
 * ReceiveMsg then applies the sale or closes the event using those fields, so Init must run before
 * any message arrives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class E_ShouCaiLiao : EventClass
{
    private M_XingNang _XingNang;   //道具
    private int _Gold;  //出价
    private int _Qty;   //数量

    /**
        判断江湖是否有合适的人物材料,并给予影响
       **/
    public static int GetPercent()
    {
        // Returns 20 per qualifying stack, capped at 80, and 0 unless at least one stack and one
        // special NPC exist; three stacks give 60 and five stacks give 80.
        int percent = 0;
        //查找材料 矿石 皮毛 草药
        List<M_XingNang> list1 = M_XingNang.FindEntities(delegate (M_XingNang entity)
        {
            // A stack qualifies only with at least 5 units of ore, fur or herb, which keeps Init's
            // minimum sale of 5 within the stack.
            if (entity.f_qty >= 5 && (entity.f_type.Equals(ItemType.矿石) || entity.f_type.Equals(ItemType.皮毛) || entity.f_type.Equals(ItemType.草药)))
            {
                return true;
            }
            return false;
        });
        //查找特殊NPC
        List<M_Npc> list2 = M_Npc.FindEntities(delegate (M_Npc entity)
        {
            // Only ordinary NPCs of special rarity whose intimacy is not negative may appear as
            // the buyer.
            if (entity.f_type.Equals(JueSeType.普通) && entity.f_rare.Equals(NPC_Rare.特殊) && entity.f_qinmidu >= 0)
            {
                return true;
            }
            return false;
        });
        if (list1.Count > 0 && list2.Count > 0)
        {
            percent = 20 * list1.Count;
            //20 40 60 80
            if (percent > 80)
            {
                percent = 80;
            }
        }
        return percent;
    }

    /**
        事件开始前,做判断
       **/
    public override void Init()
    {
        //判断是否有合适的材料
        List<M_XingNang> list1 = M_XingNang.FindEntities(delegate (M_XingNang entity)
        {
            if (entity.f_qty >= 5 && (entity.f_type.Equals(ItemType.矿石) || entity.f_type.Equals(ItemType.皮毛) || entity.f_type.Equals(ItemType.草药)))
            {
                return true;
            }
            return false;
        });
        // Indexing needs at least one match, the same condition under which GetPercent returns a
        // nonzero value.
        _XingNang = list1[UnityEngine.Random.Range(0, list1.Count)];
        // The integer Random.Range excludes its upper bound, so a stack of 8 sells 5, 6 or 7
        // units, and a stack of exactly 5 sells 5.
        _Qty = UnityEngine.Random.Range(5, _XingNang.f_qty);
        //出价
        M_GItem _GItem = M_GItem.FindEntity(delegate (M_GItem entity)
        {
            return entity.f_name.Equals(_XingNang.f_daojuname);
        });
        // Price is the item's f_ccost times the quantity times a random 1.1–1.3 markup, rounded;
        // f_ccost 10, quantity 6 and factor 1.2 give 72.
        _Gold = Mathf.RoundToInt(_GItem.f_ccost * _Qty * UnityEngine.Random.Range(1.1f, 1.3f));
        //查找特殊NPC
        List<M_Npc> list2 = M_Npc.FindEntities(delegate (M_Npc entity)
        {
            if (entity.f_type.Equals(JueSeType.普通) && entity.f_rare.Equals(NPC_Rare.特殊) && entity.f_qinmidu >= 0)
            {
                return true;
            }
            return false;
        });
        M_Npc _NPC = list2[UnityEngine.Random.Range(0, list2.Count)];
        /**
        事件开始
        **/
        QuestDialogueInfo qdi = new QuestDialogueInfo();
        qdi.conversation = "Event_ShouCaiLiao";
        qdi.variables.Add("leixing", _GItem.f_type.ToString());
        qdi.variables.Add("itemname", _Qty + "份" + _GItem.f_chnname);
        qdi.variables.Add("jiage", _Gold.ToGoldString().NoSpace());

        GameDialogue.StartConversation(_NPC, qdi);
    }

    /**
        事件中做出的反映
       **/
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo qdi = new QuestDialogueInfo();

        if (msg.message.Equals("卖出"))
        {
            //给道具，给钱
            M_ZhuJue _ZhuJue = M_ZhuJue.GetEntity(0);
            M_GItem _GItem = M_GItem.FindEntity(delegate (M_GItem entity)
            {
                return entity.f_name.Equals(_XingNang.f_daojuname);
            });
            GameResult.Begin();
            // Removes only the quantity chosen in Init, and deletes the stack once it reaches zero
            // or less.
            _XingNang.f_qty -= _Qty;
            if (_XingNang.f_qty <= 0)
            {
                _XingNang.Delete();
            }
            GameResult.Append("失去了「" + _GItem.f_chnname + "」" + (_Qty > 1 ? "×" + _Qty : ""), ResultType.BAD);
            _ZhuJue.f_gold += _Gold;
            Top.UpdateTop();
            GameResult.Append("获得了" + _Gold.ToGoldString().NoSpace(), ResultType.GOOD);

        }
        else if (msg.message.Equals("结束"))
        {
            isFinish = true;
        }

        return qdi;
    }
}
