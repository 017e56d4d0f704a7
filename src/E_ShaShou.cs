/*
 * Runs an encounter with a renamed clone of an NPC of similar 功力 that leads to a 1v1 fight.
 * GetPercent scores the event from 名声. Init clones the NPC and opens Event_ShaShou. ReceiveMsg
 * starts the fight, reports its result and deletes the clone on 结束. A loss calls
 * ShangBing.AddShangBing, which GetPercent requires CanAddShangBing to allow.
 */
using System;
using System.Collections.Generic;

public class E_ShaShou : EventClass
{
    M_Npc _Npc;
    /// <summary>
    /// Returns 0 unless more than three candidates exist and CanAddShangBing is true; otherwise it
    /// returns 15 plus 60% of 名声, rounded, so 名声 50 gives 45.
    /// </summary>
    public static int GetPercent() { // 获取percent
        int per = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_Npc> npcs = M_Npc.FindEntities((M_Npc entity) =>
                {
                    // Candidates are non-teammate ordinary NPCs with an area and 功力 strictly
                    // between floor(0.9×) and floor(1.2×) the hero's; a hero with 功力 100 admits 91
                    // to 119.
                    if (!entity.f_isteammate)
                        if (entity.f_type.Equals(JueSeType.普通) && !String.IsNullOrEmpty(entity.f_area))
                            if (entity.f_gongli
                                > UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 0.9f)
                                && entity.f_gongli
                                < UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 1.2f))
                            {
                                return true;
                            }
                    return false;
                });
        if (npcs.Count > 3 && ShangBing.CanAddShangBing())
        {
            per = 15 + UnityEngine.Mathf.RoundToInt(zhuJue.f_mingsheng * 0.6f);
        }
        return per;
    }

    public override void Init() // 初始化
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_Npc> npcs = M_Npc.FindEntities((M_Npc entity) =>
                {
                    if (!entity.f_isteammate)
                        if (entity.f_type.Equals(JueSeType.普通) && !String.IsNullOrEmpty(entity.f_area))
                            if (entity.f_gongli
                                > UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 0.9f)
                                && entity.f_gongli
                                < UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 1.2f))
                            {
                                return true;
                            }
                    return false;
                });
        // The clone gets a key from ID.create(), has its flags and area cleared, becomes a task
        // NPC and gets a random name.
        _Npc = npcs[UnityEngine.Random.Range(0, npcs.Count)].Duplicate(ID.create().ToString());
        _Npc.f_isteammate = false;
        _Npc.f_isescape = false;
        _Npc.f_isjiaotou = false;
        _Npc.f_area = "";
        _Npc.f_type = JueSeType.任务NPC橙;
        _Npc.RandomName();
        QuestDialogueInfo aInfo = new QuestDialogueInfo();
        aInfo.conversation = "Event_ShaShou";
        aInfo.variables["step"] = 0;
        GameDialogue.StartConversation(_Npc, aInfo);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg) // 收到消息
    {
        QuestDialogueInfo info = new QuestDialogueInfo();
        if (msg.message.Equals("杀手")) // 「杀手」点击
        {
            // The fight's result comes back as the 杀手战斗 message handled next.
            GameBattle.Event_1v1(_Npc, "杀手战斗");
        }
        else if (msg.message.Equals("杀手战斗")) // 「杀手战斗」点击
        {
            EventResult.Begin();
            info.conversation = "Event_ShaShou";
            // A win only sets step 1 and changes no stats.
            if (msg.boolParam) // 战胜
            {
                GameResult.Append("击败了" + _Npc.f_xing + _Npc.f_ming, ResultType.GOOD);
                info.variables["step"] = 1;
            }
            else // 败
            {
                DB.BackUp();
                info.variables["showads"] = Ads.OK;
                GameResult.Append("败给了" + _Npc.f_xing + _Npc.f_ming, ResultType.BAD);
                info.variables["step"] = 2;
                // ShangBing.AddShangBing runs only on a loss, after which Top and ZhuJue are
                // refreshed.
                ShangBing.AddShangBing(); // 伤病
                Top.UpdateTop();
                ZhuJue.UpdateInfo();
            }
            GameDialogue.StartConversation(_Npc, info);
        }
        else if (msg.message.Equals("结束")) // 「结束」点击
        {
            // The clone from Init is deleted when the event ends.
            _Npc.Delete(true);
            isFinish = true;
        }
        return info;
    }
}
