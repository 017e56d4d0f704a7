/*
 * Runs a roadside encounter in which two rival NPCs of other sects are in conflict and the player
 * picks a side. Init must run first: it sets _Npc1 (positive xiayi) and _Npc2 (negative xiayi),
 * which every later ReceiveMsg branch reads. Choosing a side starts a 2v1 battle. Its outcome
 * returns as a second message, which changes xiayi, mingsheng or gold and restarts the
 * "Event_JieBiaoOne" conversation with a step value. GetPercent uses the same two filters as Init
 * to decide whether the event can be offered.
 */
using System.Collections.Generic;
using UnityEngine;

public class E_JieBiaoOne : EventClass
{
    M_Npc _Npc1;
    M_Npc _Npc2;

    /// <summary>
    /// Returns 45 when more than three candidates exist on each side, otherwise 0. A nonzero result
    /// therefore means both lists are non-empty, which Init's random picks rely on.
    /// </summary>
    public static int GetPercent()
    {
        int percent = 0;
        M_ZhuJue juese1 = M_ZhuJue.GetEntity(0);
        List<M_Npc> list1 = M_Npc.FindEntities(entity =>
        {
            // Only non-teammate NPCs of the normal type that have an area assigned can take part.
            if (!entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area))
            {
                // The NPC must be in a different sect, and its gongli must lie strictly between
                // floor(0.75×) and floor(1.4×) the player's. With player gongli 100, that means 76
                // through 139.
                if (!entity.f_menpai.Equals(juese1.f_menpai) && entity.f_gongli > Mathf.FloorToInt(juese1.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(juese1.f_gongli * 1.4f))
                {
                    // Strictly positive xiayi puts an NPC in the first list and strictly negative
                    // in the second, so an NPC with xiayi 0 is never chosen.
                    if (entity.f_xiayi > 0)
                        return true;
                }
            }
            return false;
        });
        List<M_Npc> list2 = M_Npc.FindEntities(entity =>
        {
            if (!entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area))
            {
                if (!entity.f_menpai.Equals(juese1.f_menpai) && entity.f_gongli > Mathf.FloorToInt(juese1.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(juese1.f_gongli * 1.4f))
                {
                    if (entity.f_xiayi < 0)
                        return true;
                }
            }
            return false;
        });
        // Each list needs at least four members.
        if (list1.Count > 3 && list2.Count > 3)
        {
            percent = 45;
        }
        return percent;
    }

    public override void Init()
    {
        M_ZhuJue juese1 = M_ZhuJue.GetEntity(0);
        // These filters repeat GetPercent's exactly, so the lists match whatever made the event
        // eligible.
        List<M_Npc> list1 = M_Npc.FindEntities(entity =>
        {
            if (!entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area))
            {
                if (!entity.f_menpai.Equals(juese1.f_menpai) && entity.f_gongli > Mathf.FloorToInt(juese1.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(juese1.f_gongli * 1.4f))
                {
                    if (entity.f_xiayi > 0)
                        return true;
                }
            }
            return false;
        });
        List<M_Npc> list2 = M_Npc.FindEntities(entity =>
        {
            if (!entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area))
            {
                if (!entity.f_menpai.Equals(juese1.f_menpai) && entity.f_gongli > Mathf.FloorToInt(juese1.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(juese1.f_gongli * 1.4f))
                {
                    if (entity.f_xiayi < 0)
                        return true;
                }
            }
            return false;
        });

        // The integer Random.Range excludes its upper bound, so the index always falls inside a
        // non-empty list.
        _Npc1 = list1[Random.Range(0, list1.Count)];
        _Npc2 = list2[Random.Range(0, list2.Count)];

        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_JieBiaoOne";
        info.variables["step"] = 0;
        // The opening conversation has no speaking NPC and starts at step 0.
        GameDialogue.StartConversation(null, info);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo info = new QuestDialogueInfo();

        // Helping A puts the player with _Npc1 against _Npc2, and helping B is the mirror case.
        // The tag passed in is the message handled below, with boolParam true on a win.
        if (msg.message.Equals("帮助A"))
        {
            GameBattle.Event_2v1(_Npc1, _Npc2, "帮助A战斗");
        }
        else if (msg.message.Equals("帮助B"))
        {
            GameBattle.Event_2v1(_Npc2, _Npc1, "帮助B战斗");
        }
        else if (msg.message.Equals("帮助A战斗"))
        {
            M_ZhuJue juese = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            info.conversation = "Event_JieBiaoOne";

            // The xiayi gain from siding with the positive NPC is applied whether the battle is
            // won or lost.
            int value2 = juese.XiaYi(true, 6, 0.2f);
            juese.f_xiayi += value2;
            if (value2 > 0)
            {
                GameResult.Append("侠义值 +" + value2, ResultType.GOOD);
            }

            if (msg.boolParam)
            {
                //胜利
                GameResult.Append("击败了" + _Npc2.f_xing + _Npc2.f_ming, ResultType.GOOD);
                info.variables["step"] = 1;
                info.variables["chenghu"] = juese.f_sex.GetChengHu();
                Top.UpdateTop();
                GameDialogue.StartConversation(_Npc1, info);

                // Mingsheng is capped at 100. At 90 the player gains 10; at 100 nothing is added
                // and no line is shown.
                int value = Mathf.Min(100 - juese.f_mingsheng, 15);
                juese.f_mingsheng += value;
                if (value > 0)
                {
                    GameResult.Append("名声 +" + value, ResultType.GOOD);
                }
            }
            else
            {
                //失败
                DB.BackUp();
                GameResult.Append("败给了" + _Npc2.f_xing + _Npc2.f_ming, ResultType.BAD);
                info.variables["step"] = 3;
                // Ads are offered only when Ads.OK holds and GetShangBing returned true.
                bool isSb = ShangBing.GetShangBing(false);
                info.variables["showads"] = Ads.OK && isSb;
                GameDialogue.StartConversation(_Npc2, info);
            }
            ZhuJue.UpdateInfo();
        }
        else if (msg.message.Equals("帮助B战斗"))
        {
            M_ZhuJue juese = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            info.conversation = "Event_JieBiaoOne";

            if (msg.boolParam)
            {
                //胜利
                GameResult.Append("击败了" + _Npc1.f_xing + _Npc1.f_ming, ResultType.GOOD);
                info.variables["step"] = 2;

                // The integer range excludes 1250, so the gold reward is 750 to 1249.
                int value = Random.Range(750, 1250);
                juese.f_gold += value;
                GameResult.Append("获得了" + value.ToGoldString().NoSpace(), ResultType.GOOD);
                Top.UpdateTop();
                GameDialogue.StartConversation(_Npc2, info);
            }

            // In this branch the backup and the showads flag are set for both outcomes, and step
            // and speaker are chosen per outcome.
            DB.BackUp();
            info.variables["showads"] = Ads.OK;
            if (!msg.boolParam)
            {
                //失败
                GameResult.Append("败给了" + _Npc1.f_xing + _Npc1.f_ming, ResultType.BAD);
                info.variables["step"] = 3;
                ShangBing.GetShangBing(false);
                GameDialogue.StartConversation(_Npc1, info);

                // The loss is capped at the current mingsheng, so it never goes below zero. At 10
                // the player loses 10; at 0 nothing changes.
                int value = Mathf.Min(juese.f_mingsheng, 15);
                juese.f_mingsheng -= value;
                if (value > 0)
                {
                    EventResult.Append("名声 -" + value, ResultType.BAD);
                }
            }

            // The xiayi loss for siding with the negative NPC applies whether the battle is won or
            // lost.
            int value2 = juese.XiaYi(false, 6, 0.2f);
            juese.f_xiayi -= value2;
            if (value2 > 0)
            {
                EventResult.Append("侠义值 -" + value2, ResultType.BAD);
            }
            ZhuJue.UpdateInfo();
        }
        else if (msg.message.Equals("结束"))
        {
            isFinish = true;
        }

        // For the side-choice and "结束" messages the returned info is left empty.
        return info;
    }
}
