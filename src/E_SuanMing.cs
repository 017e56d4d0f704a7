/*
 * Runs a fortune-teller event offered only when another ShangBing can be added and the player
 * holds at least 400 gold. The player either pays 400 gold, or ignores the offer and faces an even
 * chance of gaining a ShangBing entry.
 */
using System;
using UnityEngine;

public class E_SuanMing : EventClass
{
    /**
        判断江湖是否有合适的人物材料,并给予影响
       **/
    public static int GetPercent()
    {
        int percent = 0;
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        // Returns 40 when both conditions hold, else 0; the gold check covers the fixed 400 charge
        // below.
        if (ShangBing.CanAddShangBing() && zhujue.f_gold >= 400)
        {
            percent = 40;
        }
        return percent;
    }

    /**
        事件开始前,做判断
       **/
    public override void Init()
    {
        /**
        事件开始
        **/
        QuestDialogueInfo qdi = new QuestDialogueInfo();
        M_Npc _Npc = M_Npc.FindEntity(delegate (M_Npc entity)
        {
            return entity.f_name.Equals("算命先生");
        });
        qdi.conversation = "Event_SuanMing";
        GameDialogue.StartConversation(_Npc, qdi);
    }

    /**
        事件中做出的反映
       **/
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo qdi = new QuestDialogueInfo();

        if (msg.message.Equals("求平安"))
        {
            DB.BackUp();
            qdi.variables.Add("showads", Ads.OK);
            //开始占卜
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
            // Charges the fixed 400 and also records it with DS.setCost under 随机事件.
            zhujue.f_gold -= 400;
            EventResult.Begin();
            EventResult.Append("失去了" + 400.ToGoldString().NoSpace(), ResultType.BAD);
            Top.UpdateTop();
            DS.setCost(DS_Cost.随机事件, 400);

        }
        else if (msg.message.Equals("不理会"))
        {
            // The integer Random.Range excludes its maximum, so step is 1 or 2 with equal chance;
            // only step 2 adds a ShangBing and passes its BuWei to the dialogue.
            int step = UnityEngine.Random.Range(1, 3);
            qdi.variables.Add("step", step);
            if (step == 2)
            {
                DB.BackUp();
                qdi.variables.Add("showads", Ads.OK);
                EventResult.Begin();
                ShangBing.group group = ShangBing.AddShangBing();
                qdi.variables.Add("buwei", group.BuWei.ToString());

                //刷新自己信息
                ZhuJue.UpdateInfo();
            }
        }
        else if (msg.message.Equals("结束"))
        {
            isFinish = true;
        }

        return qdi;
    }
}
