/*
 * Runs an event in which a fellow-sect NPC of 长老 to 护法 standing appears. The player answers 救 or
 * 不救, which moves the player's 侠义 by up to 10 in either direction while keeping it within -100 to
 * 100. GetPercent and Init use the same NPC filter, and Init picks one match as the speaker.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class E_TongMenWenDa : EventClass
{

    /**
        判断江湖是否有合适的人物材料,并给予影响
       **/
    public static int GetPercent()
    {
        int percent = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        //同门NPC人数大于1
        List<M_Npc> list = M_Npc.FindEntities(delegate (M_Npc entity)
        {
            // Standing is checked by enum order, so any DiWei from 长老 through 护法 inclusive
            // qualifies; the NPC must also be ordinary with intimacy not negative.
            if (entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_type.Equals(JueSeType.普通) && entity.f_diwei.CompareTo(DiWei.长老) >= 0
                && entity.f_diwei.CompareTo(DiWei.护法) <= 0 && entity.f_qinmidu >= 0)
            {
                return true;
            }
            return false;
        });
        // Needs at least two such NPCs, and then gives a fixed 25.
        if (list.Count > 1)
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
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_Npc> list = M_Npc.FindEntities(delegate (M_Npc entity)
        {
            if (entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_type.Equals(JueSeType.普通) && entity.f_diwei.CompareTo(DiWei.长老) >= 0
                && entity.f_diwei.CompareTo(DiWei.护法) <= 0 && entity.f_qinmidu >= 0)
            {
                return true;
            }
            return false;
        });
        // Indexing needs a non-empty list, which GetPercent's nonzero result implies.
        M_Npc _NPC = list[UnityEngine.Random.Range(0, list.Count)];
        QuestDialogueInfo qdi = new QuestDialogueInfo();
        qdi.conversation = "Event_TongMenWenDa";

        GameDialogue.StartConversation(_NPC, qdi);
    }

    /**
        事件中做出的反映
       **/
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo qdi = new QuestDialogueInfo();

        if (msg.message.Equals("救"))
        {
            //加侠义值
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            // The gain is 10, capped so 侠义 stays at most 100: at 95 it gains 5, and at 100 nothing
            // changes and no result is shown.
            int value = Mathf.Min(100 - zhuJue.f_xiayi, 10);
            if (value > 0)
            {
                GameResult.Begin();
                zhuJue.f_xiayi += value;
                GameResult.Append("侠义值 +" + value, ResultType.GOOD);
                ZhuJue.UpdateInfo();
                return qdi;
            }
        }
        else if (msg.message.Equals("不救"))
        {
            //减侠义值
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            // The loss is 10, capped so 侠义 stays at least -100: at -95 it loses 5, and at -100
            // nothing changes and no result is shown.
            int value = Mathf.Min(zhuJue.f_xiayi + 100, 10);
            if (value > 0)
            {
                GameResult.Begin();
                zhuJue.f_xiayi -= value;
                GameResult.Append("侠义值 -" + value, ResultType.BAD);
                ZhuJue.UpdateInfo();
                return qdi;
            }
        }
        else if (msg.message.Equals("结束"))
        {
            isFinish = true;
        }

        return qdi;
    }
}
