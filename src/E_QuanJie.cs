/*
 * Runs an encounter with a 少林寺 NPC, or with 心灯大师 or 枯树大师, for a hero whose 侠义值 is negative.
 * GetPercent scores the event, Init picks the NPC and opens Event_QuanJie, and ReceiveMsg applies
 * the outcome of refusing, fighting or heeding. The event uses the existing NPC itself rather than
 * a clone, and the 结束 branch deletes nothing.
 */
using System;
using System.Collections.Generic;

public class E_QuanJie : EventClass
{
    M_Npc _Npc;
    /// <summary>
    /// Scores the negative of 侠义值, so -40 gives 40. The score is 0 for a 少林寺 hero, when 侠义值 is not
    /// below 0, when no candidate exists, or when ShangBing.CanAddShangBing is false.
    /// </summary>
    public static int GetPercent() { // 获取percent
        int per = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_Npc> npcs = M_Npc.FindEntities((M_Npc entity) =>
                {
                    // Candidates are non-teammate ordinary NPCs with an area whose 功力 lies
                    // strictly between floor(0.75×) and floor(1.25×) the hero's; a hero with 功力
                    // 100 admits 76 to 124.
                    if (!entity.f_isteammate)
                        if (entity.f_type.Equals(JueSeType.普通) && !String.IsNullOrEmpty(entity.f_area))
                            if (entity.f_menpai.Equals(MenPai.少林寺)
                                || entity.f_name.Equals("心灯大师") || entity.f_name.Equals("枯树大师"))
                                if (entity.f_gongli
                                > UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 0.75f)
                                && entity.f_gongli
                                < UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 1.25f))
                                {
                                    return true;
                                }
                    return false;
                });
        if (!zhuJue.f_menpai.Equals(MenPai.少林寺)
            && npcs.Count > 0
            && zhuJue.f_xiayi < 0 && ShangBing.CanAddShangBing()) // ShangBing
            per = -zhuJue.f_xiayi;
        return per;
    }

    public override void Init() // 初始化
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        // Uses the same filter as GetPercent, so a positive score means at least one entry here.
        List<M_Npc> npcs = M_Npc.FindEntities((M_Npc entity) =>
                {
                    if (!entity.f_isteammate)
                        if (entity.f_type.Equals(JueSeType.普通) && !String.IsNullOrEmpty(entity.f_area))
                            if (entity.f_menpai.Equals(MenPai.少林寺)
                                || entity.f_name.Equals("心灯大师") || entity.f_name.Equals("枯树大师"))
                                if (entity.f_gongli
                                > UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 0.75f)
                                && entity.f_gongli
                                < UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 1.25f))
                                {
                                    return true;
                                }
                    return false;
                });
        // The world NPC is used directly, with no Duplicate, so any change the event makes applies
        // to that NPC.
        _Npc = npcs[UnityEngine.Random.Range(0, npcs.Count)];
        QuestDialogueInfo aInfo = new QuestDialogueInfo();
        aInfo.conversation = "Event_QuanJie";
        aInfo.variables["step"] = 0;
        GameDialogue.StartConversation(_Npc, aInfo);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg) // 收到消息
    {
        QuestDialogueInfo info = new QuestDialogueInfo();
        if (msg.message.Equals("不听劝")) // 「不听劝」点击
        {
            // Refusing starts a 1v1 fight whose result returns as the 不听劝战斗 message.
            GameBattle.Event_1v1(_Npc, "不听劝战斗");
        }
        else if (msg.message.Equals("不听劝战斗")) // 「不听劝战斗」点击
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            info.conversation = "Event_QuanJie";
            if (msg.boolParam) // 战胜
            {
                GameResult.Append("击败了" + _Npc.f_xing + _Npc.f_ming, ResultType.GOOD);
                info.variables["step"] = 1;
                // Winning lowers 侠义值 by 15 but not past -100: from -90 the loss is 10.
                int newValue = UnityEngine.Mathf.Min(15, zhuJue.f_xiayi + 100);
                zhuJue.f_xiayi -= newValue;
                GameResult.Append("侠义值 -" + newValue, ResultType.BAD);
            }
            else // 败
            {
                GameResult.Append("败给了" + _Npc.f_xing + _Npc.f_ming, ResultType.BAD);
                info.variables["step"] = 2;
                DB.BackUp();
                info.variables["showads"] = Ads.OK;
                // Losing adds 30 侠义值 and calls ShangBing.AddShangBing, which GetPercent checked
                // with CanAddShangBing.
                int newValue = 30;
                zhuJue.f_xiayi += newValue;
                EventResult.Append("侠义值 +" + newValue, ResultType.BAD);
                ShangBing.AddShangBing();
            }
            Top.UpdateTop();
            ZhuJue.UpdateInfo();

            // Both outcomes reopen the conversation, with step 1 for a win and step 2 for a loss.
            GameDialogue.StartConversation(_Npc, info);
        }
        else if (msg.message.Equals("听劝")) // 「听劝」点击
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            GameResult.Begin();
            // Heeding gives a flat 50 侠义值 with no fight.
            int newValue = 50;
            zhuJue.f_xiayi = zhuJue.f_xiayi + newValue;
            GameResult.Append("侠义值 +" + newValue, ResultType.GOOD);
            ZhuJue.UpdateInfo();
        }
        else if (msg.message.Equals("结束")) // 「结束」点击
        {
            isFinish = true;
        }
        return info;
    }
}
