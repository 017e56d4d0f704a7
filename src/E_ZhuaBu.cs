/*
 * Runs an arrest event for players with negative 侠义. An ordinary NPC near the player's 功力 is
 * duplicated and turned into a renamed orange quest NPC who confronts the player. "抓捕" starts a
 * 1v1 battle whose outcome returns as "抓捕战斗" and selects dialogue step 1 on a win or step 2 on a
 * loss. "越狱" costs 2 行动力, and "结束" deletes the duplicate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class E_ZhuaBu : EventClass
{
    private M_Npc _Npc;

    /// <summary>
    /// Needs more than three NPCs with 功力 strictly between floor(0.9×) and floor(1.2×) the
    /// player's, plus negative 侠义. The result is then 15 plus 80% of the 侠义 deficit, rounded.
    /// Example: 侠义 −20 gives 15 + 16 = 31.
    /// </summary>
    public static int GetPercent()
    {
        int p = 0;

        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_Npc> npcs = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.9f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.2f));
        if (npcs.Count > 3 && zhuJue.f_xiayi < 0)
        {
            p = 15 + Mathf.RoundToInt(-zhuJue.f_xiayi * 0.8f);
        }
        return p;
    }

    public override void Init()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        List<M_Npc> npcs = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.9f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.2f));

        _Npc = npcs[UnityEngine.Random.Range(0, npcs.Count)].Duplicate(ID.create().ToString());
        _Npc.f_isteammate = false;
        _Npc.f_isescape = false;
        _Npc.f_isjiaotou = false;
        _Npc.f_area = "";
        _Npc.f_type = JueSeType.任务NPC橙;
        _Npc.RandomName();

        QuestDialogueInfo d = new QuestDialogueInfo();
        d.conversation = "Event_ZhuaBu";
        d.variables["step"] = 0;
        d.variables["zhujue"] = zhuJue.f_xing + zhuJue.f_ming;
        GameDialogue.StartConversation(_Npc, d);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo d = new QuestDialogueInfo();
        if (msg.message.Equals("抓捕"))
        {
            GameBattle.Event_1v1(_Npc, "抓捕战斗");
        }
        else if (msg.message.Equals("抓捕战斗"))
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            d.conversation = "Event_ZhuaBu";
            if (msg.boolParam)
            {
                GameResult.Append("击败了" + _Npc.f_xing + _Npc.f_ming, ResultType.GOOD);
                d.variables["step"] = 1;
            }
            else
            {
                // The backup comes before the injury roll, and the loss path also refreshes the
                // top bar and the player info.
                DB.BackUp();
                d.variables["showads"] = Ads.OK;
                GameResult.Append("败给了" + _Npc.f_xing + _Npc.f_ming, ResultType.BAD);
                d.variables["step"] = 2;

                ShangBing.GetShangBing(false);
                Top.UpdateTop();
                ZhuJue.UpdateInfo();
            }
            // Both outcomes reopen the dialogue with the same NPC; only the step differs.
            GameDialogue.StartConversation(_Npc, d);
        }
        else if (msg.message.Equals("越狱"))
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

            GameResult.Begin();
            zhuJue.f_xingdongli -= 2;
            GameResult.Append("行动力 -2", ResultType.BAD);
            Top.UpdateTop();
        }
        else if (msg.message.Equals("结束"))
        {
            _Npc.Delete(true);
            isFinish = true;
        }

        return d;
    }
}
