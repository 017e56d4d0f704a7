/*
 * Runs a protection event in which one NPC asks the player for shelter from a second. Agreeing
 * starts a GameBattle.Event_2v1 battle with both NPCs, and its result returns as the "庇护战斗"
 * message. Both NPCs are duplicates of ordinary area NPCs, picked by 功力 relative to the player's.
 * Winning raises 名声, while losing calls DB.BackUp, rolls an injury and lowers 名声. "袖手旁观" costs 侠义,
 * and "结束" deletes both duplicates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class E_XunQiuBiHu : EventClass
{
    private M_Npc _Npc1, _Npc2;

    /// <summary>
    /// Needs more than three candidates in each 功力 band and 侠义 of zero or more; the result is then
    /// 20 plus 30% of 侠义, floored. Example: 功力 1000 gives the exclusive bands (500, 1100) and (750,
    /// 1400), and 侠义 50 gives 20 + 15 = 35.
    /// </summary>
    public static int GetPercent()
    {
        int p = 0;

        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_Npc> Npc1s = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.5f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.1f));
        List<M_Npc> Npc2s = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.4f));
        if (Npc1s.Count > 3 && Npc2s.Count > 3 && zhuJue.f_xiayi >= 0)
        {
            p = 20 + Mathf.FloorToInt(zhuJue.f_xiayi * 0.3f);
        }
        return p;
    }

    public override void Init()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        List<M_Npc> Npc1s = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.5f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.1f));
        List<M_Npc> Npc2s = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.75f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.4f));

        // The duplicates get fixed ids. Setting the area to empty and the type to 任务NPC橙 also
        // keeps the copies out of both candidate pools, which require 普通 and a non-empty area.
        _Npc1 = Npc1s[UnityEngine.Random.Range(0, Npc1s.Count)].Duplicate("XQBH_NPC1");
        _Npc1.f_isteammate = false;
        _Npc1.f_isescape = false;
        _Npc1.f_isjiaotou = false;
        _Npc1.f_area = "";
        _Npc1.f_type = JueSeType.任务NPC橙;
        _Npc1.RandomName();

        _Npc2 = Npc2s[UnityEngine.Random.Range(0, Npc2s.Count)].Duplicate("XQBH_NPC2");
        _Npc2.f_isteammate = false;
        _Npc2.f_isescape = false;
        _Npc2.f_isjiaotou = false;
        _Npc2.f_area = "";
        _Npc2.f_type = JueSeType.任务NPC橙;
        _Npc2.RandomName();

        QuestDialogueInfo d = new QuestDialogueInfo();
        d.conversation = "Event_XunQiuBiHu";
        d.variables["step"] = 0;
        d.variables["chenghu"] = ExtensionMethods.GetChengHu(zhuJue.f_sex);
        d.variables["duishou"] = _Npc2.f_xing + _Npc2.f_ming;
        GameDialogue.StartConversation(_Npc1, d);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo d = new QuestDialogueInfo();
        if (msg.message.Equals("庇护"))
        {
            GameBattle.Event_2v1(_Npc1, _Npc2, "庇护战斗");
        }
        else if (msg.message.Equals("庇护战斗"))
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            d.conversation = "Event_XunQiuBiHu";
            // boolParam carries the battle outcome, and true is handled as a win.
            if (msg.boolParam)
            {
                GameResult.Append("击败了" + _Npc2.f_xing + _Npc2.f_ming, ResultType.GOOD);
                d.variables["step"] = 1;
                GameDialogue.StartConversation(_Npc2, d);

                // The gain is capped so that 名声 stops at 100; at 95 the gain is 5.
                int mingsheng = Mathf.Min(10, 100 - zhuJue.f_mingsheng);
                zhuJue.f_mingsheng += mingsheng;
                if (mingsheng > 0)
                {
                    GameResult.Append("名声 +" + mingsheng, ResultType.GOOD);
                }
            }
            else
            {
                // The backup is taken before the injury and the 名声 loss are applied.
                DB.BackUp();
                GameResult.Append("败给了" + _Npc2.f_xing + _Npc2.f_ming, ResultType.BAD);
                d.variables["step"] = 2;

                bool shangbing = ShangBing.GetShangBing(false);
                Top.UpdateTop();

                // The loss never takes 名声 below zero; at 5, only 5 is removed.
                int mingsheng = Mathf.Min(8, zhuJue.f_mingsheng);
                zhuJue.f_mingsheng -= mingsheng;
                if (mingsheng > 0)
                {
                    EventResult.Append("名声 -" + mingsheng, ResultType.BAD);
                }

                // The ads option is offered only when Ads.OK holds and 名声 or health was actually
                // lost.
                d.variables["showads"] = Ads.OK && (mingsheng > 0 || shangbing);
                GameDialogue.StartConversation(_Npc2, d);
            }
            
            ZhuJue.UpdateInfo();
        }
        else if (msg.message.Equals("袖手旁观"))
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            // The amount returned by XiaYi is subtracted, and the result line and info refresh
            // appear only when it is positive.
            int x = zhuJue.XiaYi(false, 9, 0.18f);
            zhuJue.f_xiayi -= x;
            if (x > 0)
            {
                GameResult.Begin();
                GameResult.Append("侠义值 -" + x, ResultType.BAD);
                ZhuJue.UpdateInfo();
            }
        }
        else if (msg.message.Equals("结束"))
        {
            _Npc1.Delete(true);
            _Npc2.Delete(true);
            isFinish = true;
        }

        return d;
    }
}
