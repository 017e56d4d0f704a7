/*
 * Runs a random encounter built around two cloned NPCs. The static GetPercent scores the event
 * from nearby male NPCs and the hero's 侠义值. Init clones a villager and a soldier, then opens the
 * Event_QiYaLiangMin conversation with the soldier. ReceiveMsg then reacts to each choice by its
 * message text. The clones stay in fields from Init until the 结束 message deletes them, so
 * ReceiveMsg assumes Init has run. A fight goes through GameBattle, and its result comes back as
 * the 出手教训战斗 message, with boolParam telling a win from a loss.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

public class E_QiYaLiangMin : EventClass
{
    /// <summary>
    /// Villager clone, taken from male 丐帮 NPCs; the conversation after the battle is held with it.
    /// </summary>
    M_Npc _Npc1;
    /// <summary>
    /// Soldier clone, taken from the same pool GetPercent counts; it opens the event and is the
    /// battle opponent.
    /// </summary>
    M_Npc _Npc2;

    /// <summary>
    /// Returns 0 unless more than three candidates exist; otherwise it returns 25 plus a quarter of
    /// 侠义值, floored, with negative 侠义值 counted as 0. Example: 侠义值 40 gives 25 + 10 = 35, and any
    /// negative value gives 25.
    /// </summary>
    new public static int GetPercent() { // 获取percent
        int per = 0;
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_Npc> npcs = M_Npc.FindEntities((M_Npc entity) =>
                {
                    // Candidates are ordinary male non-teammates with an area whose 功力 lies
                    // strictly between floor(0.8×) and floor(1.1×) the hero's; a hero with 功力 200
                    // admits 161 to 219.
                    if (!entity.f_isteammate)
                        if (entity.f_type.Equals(JueSeType.普通) && !String.IsNullOrEmpty(entity.f_area))
                            if (entity.f_sex.Equals(Sex.男)
                                && entity.f_gongli
                                > UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 0.8f)
                                && entity.f_gongli
                                < UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 1.1f))
                            {
                                return true;
                            }
                    return false;
                });
        if (npcs.Count > 3)
            per = 25 + UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Max(0, zhuJue.f_xiayi) * 0.25f);
        return per;
    }

    public override void Init() // 初始化
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_Npc> gaiBangNpcs = M_Npc.FindEntities((M_Npc entity) =>
                {
                    if (entity.f_menpai.Equals(MenPai.丐帮))
                        if (entity.f_sex.Equals(Sex.男))
                            if (entity.f_rare.CompareTo(NPC_Rare.出众) <= 0)
                                if (entity.f_type.Equals(JueSeType.普通))
                                {
                                    return true;
                                }
                    return false;
                });
        // The pick is copied under the key QYLM_NPC1, then f_isteammate, f_isescape and
        // f_isjiaotou are cleared, the area is emptied, the type becomes a task NPC and the name
        // is set to 村民.
        _Npc1 = gaiBangNpcs[UnityEngine.Random.Range(0, gaiBangNpcs.Count)].Duplicate("QYLM_NPC1");
        _Npc1.f_isteammate = false;
        _Npc1.f_isescape = false;
        _Npc1.f_isjiaotou = false;
        _Npc1.f_area = "";
        _Npc1.f_type = JueSeType.任务NPC橙;
        _Npc1.f_xing = "村";
        _Npc1.f_ming = "民";
        List<M_Npc> npcs = M_Npc.FindEntities((M_Npc entity) =>
                {
                    if (!entity.f_isteammate)
                        if (entity.f_type.Equals(JueSeType.普通) && !String.IsNullOrEmpty(entity.f_area))
                            if (entity.f_sex.Equals(Sex.男)
                                && entity.f_gongli
                                > UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 0.8f)
                                && entity.f_gongli
                                < UnityEngine.Mathf.
                                FloorToInt(zhuJue.f_gongli * 1.1f))
                            {
                                return true;
                            }
                    return false;
                });
        // Uses the same filter as GetPercent, so when the event scored above 0 this list has more
        // than three entries.
        _Npc2 = npcs[UnityEngine.Random.Range(0, npcs.Count)].Duplicate("QYLM_NPC2");
        _Npc2.f_isteammate = false;
        _Npc2.f_isescape = false;
        _Npc2.f_isjiaotou = false;
        _Npc2.f_area = "";
        _Npc2.f_type = JueSeType.任务NPC橙;
        _Npc2.f_xing = "官";
        _Npc2.f_ming = "兵";

        QuestDialogueInfo aInfo = new QuestDialogueInfo();
        aInfo.conversation = "Event_QiYaLiangMin";
        aInfo.variables["step"] = 0;
        aInfo.variables["chenghu"] = zhuJue.f_sex.GetChengHu();
        // step 0 selects the opening of the conversation, and chenghu carries the form of address
        // taken from the hero's sex.
        GameDialogue.StartConversation(_Npc2, aInfo);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg) // 收到消息
    {
        QuestDialogueInfo info = new QuestDialogueInfo();
        if (msg.message.Equals("出手教训")) // 「出手教训」点击
        {
            // The list holds _Npc2 three times, so the 3v3 battle gets the same soldier in all
            // three places.
            List<M_Npc> npcs = new List<M_Npc>();
            npcs.Add(_Npc2);
            npcs.Add(_Npc2);
            npcs.Add(_Npc2);
            // The second argument names the message this battle reports back, which the next
            // branch handles.
            GameBattle.Event_3v3(npcs, "出手教训战斗");
        }
        else if (msg.message.Equals("出手教训战斗")) // 「出手教训战斗」点击
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            EventResult.Begin();
            info.conversation = "Event_QiYaLiangMin";
            // Whatever the battle outcome, 侠义值 rises by the amount XiaYi returns; the gain line is
            // shown only when it is positive.
            int newValue = zhuJue.XiaYi(true, 15, 0.28f);
            zhuJue.f_xiayi += newValue;
            if (newValue > 0)
                GameResult.Append("侠义值 +" + newValue, ResultType.GOOD);
            if (msg.boolParam) // 战胜
            {
                GameResult.Append("击败了" + _Npc2.f_xing + _Npc2.f_ming, ResultType.GOOD);
                info.variables["step"] = 1;
                GameDialogue.StartConversation(_Npc1, info);

                // 名声 rises by at most 4 and never past 100: at 98 the gain is 2, and at 100 it is
                // 0 and no line is shown.
                int newValue2 = UnityEngine.Mathf.Min(4, 100 - zhuJue.f_mingsheng);
                zhuJue.f_mingsheng += newValue2;
                if (newValue2 > 0)
                    GameResult.Append("名声 +" + newValue2, ResultType.GOOD);
            }
            else // 败
            {
                DB.BackUp();
                GameResult.Append("败给了" + _Npc2.f_xing + _Npc2.f_ming, ResultType.BAD);
                info.variables["step"] = 2;
                // showads is true only when Ads.OK holds and GetShangBing returned true.
                bool isAdd = ShangBing.GetShangBing(false);
                info.variables["showads"] = Ads.OK & isAdd;

                Top.UpdateTop();
                GameDialogue.StartConversation(_Npc1, info);
            }
            ZhuJue.UpdateInfo();
        }
        else if (msg.message.Equals("视若无睹")) // 「视若无睹」点击
        {
            M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
            int newValue = zhuJue.XiaYi(false, 13, 0.26f);
            // Ignoring the scene lowers 侠义值 by XiaYi's amount; the result panel is opened and the
            // hero info refreshed only when something was actually taken.
            zhuJue.f_xiayi = zhuJue.f_xiayi - newValue;
            if (newValue > 0)
            {
                GameResult.Begin();
                GameResult.Append("侠义值 -" + newValue, ResultType.BAD);
                ZhuJue.UpdateInfo();
            }
        }
        else if (msg.message.Equals("结束")) // 「结束」点击
        {
            // Both clones are deleted here, so 结束 must be the last message the event handles.
            _Npc1.Delete(true);
            _Npc2.Delete(true);
            isFinish = true;
        }
        return info;
    }
}
