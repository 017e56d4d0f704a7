/*
 * Drives the combat tutorial as a fixed chain of dialogue steps and battles. The constructor opens
 * step 1 with the 管事 of the player's sect, and a demo battle returning as "战斗教学演示" opens step 2. A
 * practice 1v1 returning as "战斗教学练习" then opens step 3, and "战斗教学结束" ends the tutorial.
 */
using System;
using UnityEngine;

/// <summary>
/// 战斗教学
/// </summary>
public class E_ZhanDouTutor : EventClass
{
    /// <summary>
    /// The dialogue starts in the constructor, so creating the object already begins the tutorial,
    /// and Init has nothing left to do.
    /// </summary>
    public E_ZhanDouTutor()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        M_Npc Guanshi = M_Npc.FindEntity(entity => entity.f_menpai.Equals(zhuJue.f_menpai) && entity.f_isguanshiren);

        QuestDialogueInfo d = new QuestDialogueInfo();
        d.conversation = "ZhanDouTutor";
        d.variables["tutor_step"] = 1;
        d.variables["zhujuename"] = zhuJue.f_xing + zhuJue.f_ming;
        GameDialogue.StartConversation(Guanshi, d);
    }

    public override void Init()
    {
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo d = new QuestDialogueInfo();
        if (msg.message.Equals("战斗教学演示开始"))
        {
            // Tutorial NPCs are looked up by f_name on every message and are never duplicated or
            // deleted.
            M_Npc TangYin = M_Npc.FindEntity(entity => entity.f_name.Equals("唐寅"));
            M_Npc TJiaDing1 = M_Npc.FindEntity(entity => entity.f_name.Equals("唐府家丁1"));
            GameBattle.Event_Tutor(TangYin, TJiaDing1, "战斗教学演示");
        }
        else if (msg.message.Equals("战斗教学演示"))
        {
            M_Npc TangYin = M_Npc.FindEntity(entity => entity.f_name.Equals("唐寅"));

            d.conversation = "ZhanDouTutor";
            d.variables["tutor_step"] = 2;
            GameDialogue.StartConversation(TangYin, d);
        }
        else if (msg.message.Equals("战斗教学练习开始"))
        {
            M_Npc TJiaDing0 = M_Npc.FindEntity(entity => entity.f_name.Equals("唐府家丁0"));
            GameBattle.Event_1v1(TJiaDing0, "战斗教学练习");
        }
        else if (msg.message.Equals("战斗教学练习"))
        {
            M_Npc TangYin = M_Npc.FindEntity(entity => entity.f_name.Equals("唐寅"));

            d.conversation = "ZhanDouTutor";
            d.variables["tutor_step"] = 3;
            GameDialogue.StartConversation(TangYin, d);
        }
        else if (msg.message.Equals("战斗教学结束"))
        {
            isFinish = true;
        }

        return d;
    }
}
