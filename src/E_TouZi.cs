/*
 * Runs a gamble event in which a duplicated shopkeeper NPC, renamed, asks the player for 2 to 5
 * guan, and the dialogue drives the rest by sending messages back to ReceiveMsg. "借" takes 1000
 * gold per guan. "结果" pays back double on a 50% roll and otherwise sets the losing step. "结束"
 * deletes the duplicate and marks the event done.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class E_TouZi : EventClass
{
    private M_Npc _Npc;
    private int _Guan;

    /// <summary>
    /// Zero at 5000 gold or less. Above that it is 20 plus 20 per rounded multiple of 5000, capped
    /// at 60. Example: 7000 gold gives 1.4, rounded to 1, so 40; 12000 gives 2.4, rounded to 2, so
    /// 60.
    /// </summary>
    public static int GetPercent()
    {
        int p = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        if (zhuJue.f_gold > 5000)
        {
            p = 20 + Mathf.RoundToInt((float)zhuJue.f_gold / 5000) * 20;
            if (p > 60) p = 60;
        }
        return p;
    }

    public override void Init()
    {
        List<M_Npc> BoBaoNpc = M_Npc.FindEntities(m => m.f_xing.Equals("掌") && m.f_ming.Equals("柜"));
        _Npc = BoBaoNpc[UnityEngine.Random.Range(0, BoBaoNpc.Count)].Duplicate(ID.create().ToString());
        _Npc.f_xing = "商";
        _Npc.f_ming = "人";
        _Npc.f_area = "";

        // Integer Random.Range excludes the upper bound, so _Guan is 2 to 5; at 3 the player pays
        // 3000 and a win returns 6000.
        _Guan = UnityEngine.Random.Range(2, 6);

        QuestDialogueInfo d = new QuestDialogueInfo();
        d.conversation = "Event_TouZi";
        d.variables["money"] = _Guan + "贯";

        GameDialogue.StartConversation(_Npc, d);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo d = new QuestDialogueInfo();
        if (msg.message.Equals("借"))
        {
            DB.BackUp();
            EventResult.Begin();
            EventResult.Append("失去了" + _Guan + "贯", ResultType.BAD);
            M_ZhuJue.GetEntity(0).f_gold -= 1000 * _Guan;
            Top.UpdateTop();
            DS.setCost(DS_Cost.随机事件, 1000 * _Guan);
        }
        else if (msg.message.Equals("结果"))
        {
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                d.variables["step"] = 1;
                d.variables["huibao"] = (_Guan * 2) + "贯";
                M_ZhuJue.GetEntity(0).f_gold += 1000 * _Guan * 2;
                Top.UpdateTop();
                GameResult.Begin();
                GameResult.Append("获得了" + (_Guan * 2) + "贯", ResultType.GOOD);
            }
            else
            {
                d.variables["showads"] = Ads.OK;
                d.variables["step"] = 2;
            }
        }
        else if (msg.message.Equals("结束"))
        {
            _Npc.Delete(true);
            isFinish = true;
        }

        return d;
    }
}
