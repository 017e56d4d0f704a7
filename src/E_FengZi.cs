/*
 * Runs a two-NPC event in which a temporary bystander opens the "Event_FengZi" conversation, and
 * the player may fight a temporary copy of a comparable NPC or flee. GetPercent returns 35 only
 * when more than three comparable NPCs exist and ShangBing.CanAddShangBing allows it. Init builds
 * both copies in _Npc1 and _Npc2. ReceiveMsg handles the dialogue and battle messages and deletes
 * both copies on "结束".
 */
using UnityEngine;
using BansheeGz.BGDatabase;
using System.Collections.Generic;
using System;

/// <summary>
/// 事件 - 疯子
/// </summary>
public class E_FengZi : EventClass
{
    /// <summary>
    /// A comparable NPC is not a teammate, is of 普通 type, has a non-empty f_area and has f_gongli
    /// strictly inside floored 80% and 120% of the player's. At player f_gongli 1000, that allows
    /// 801 to 1199.
    /// </summary>
    public static int GetPercent()
    {
        int value = 0;

        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        List<M_Npc> list = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.8f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.2f));

        if (list.Count > 3 && ShangBing.CanAddShangBing())
        {
            value = 35;
        }

        return value;
    }

    #region NPC
    private M_Npc _Npc1;
    private M_Npc _Npc2;

    #endregion

    public override void Init()
    {
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        List<M_Npc> npclist = M_Npc.FindEntities(entity => entity.f_type.Equals(JueSeType.普通));

        // Both NPCs are duplicates under fixed names, cleared of team, area and escape flags and
        // set to 任务NPC橙. The source NPCs keep their data, and the copies are removed in "结束".
        _Npc1 = npclist[UnityEngine.Random.Range(0, npclist.Count)].Duplicate("FZ_NPC1");
        _Npc1.f_isteammate = false;
        _Npc1.f_isescape = false;
        _Npc1.f_isjiaotou = false;
        _Npc1.f_area = "";
        _Npc1.f_type = JueSeType.任务NPC橙;
        _Npc1.f_xing = "平";
        _Npc1.f_ming = "民";

        List<M_Npc> list = M_Npc.FindEntities(entity => !entity.f_isteammate && entity.f_type.Equals(JueSeType.普通) && !string.IsNullOrEmpty(entity.f_area) && entity.f_gongli > Mathf.FloorToInt(zhuJue.f_gongli * 0.8f) && entity.f_gongli < Mathf.FloorToInt(zhuJue.f_gongli * 1.2f));

        _Npc2 = list[UnityEngine.Random.Range(0, list.Count)].Duplicate("FZ_NPC2");
        _Npc2.f_isteammate = false;
        _Npc2.f_isescape = false;
        _Npc2.f_isjiaotou = false;
        _Npc2.f_area = "";
        _Npc2.f_type = JueSeType.任务NPC橙;
        _Npc2.f_xing = "疯";
        _Npc2.f_ming = "子";


        QuestDialogueInfo duihua = new QuestDialogueInfo();
        duihua.conversation = "Event_FengZi";
        duihua.variables["step"] = 0;
        GameDialogue.StartConversation(_Npc1, duihua);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo duihua = new QuestDialogueInfo();

        if (msg.message.Equals("制服"))
        {
            // The battle reports back through ReceiveMsg with the "制服战斗" message, whose boolParam
            // is read as the win flag.
            GameBattle.Event_1v1(_Npc2, "制服战斗");
        }
        else if (msg.message.Equals("制服战斗"))
        {
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

            EventResult.Begin();

            duihua.conversation = "Event_FengZi";

            M_Npc npc = M_Npc.FindEntity(entity => entity.f_name.Equals("六扇门捕快1"));

            if (msg.boolParam)
            {
                GameResult.Append("击败了" + _Npc2.f_xing + _Npc2.f_ming, ResultType.GOOD);

                duihua.variables["step"] = 1;

                // The gold reward is 1000 to 2499, because the int upper bound is excluded.
                // f_mingsheng gains up to 8 but never passes 100: at 95 it gains 5, and at 100
                // nothing is shown.
                int jiangli = UnityEngine.Random.Range(1000, 2500);
                zhujue.f_gold += jiangli;

                GameResult.Append("获得了" + jiangli.ToGoldString().NoSpace(), ResultType.GOOD);

                int mingsheng = Mathf.Min(8, 100 - zhujue.f_mingsheng);

                if (mingsheng > 0)
                {
                    zhujue.f_mingsheng += mingsheng;
                    GameResult.Append("名声 +" + mingsheng, ResultType.GOOD);
                }

                Top.UpdateTop();
            }
            else
            {
                DB.BackUp();
                duihua.variables["showads"] = Ads.OK;
                GameResult.Append("败给了" + _Npc2.f_xing + _Npc2.f_ming, ResultType.BAD);
                duihua.variables["step"] = 2;
                ShangBing.AddShangBing();
                Top.UpdateTop();
            }

            ZhuJue.UpdateInfo();
            // Both outcomes continue the conversation from the NPC named "六扇门捕快1", at step 1 after
            // a win and step 2 after a loss.
            GameDialogue.StartConversation(npc, duihua);
        }
        else if (msg.message.Equals("逃跑"))
        {
            M_ZhuJue zhujue3 = M_ZhuJue.GetEntity(0);

            // Fleeing costs up to 6 f_mingsheng without going below zero. At zero no result is
            // shown.
            int mingsheng = Mathf.Min(6, zhujue3.f_mingsheng);

            if (mingsheng > 0)
            {
                GameResult.Begin();
                zhujue3.f_mingsheng -= mingsheng;
                GameResult.Append("名声 -" + mingsheng, ResultType.BAD);
            }


            ZhuJue.UpdateInfo();
        }
        else if (msg.message.Equals("结束"))
        {
            _Npc1.Delete(true);
            _Npc2.Delete(true);

            isFinish = true;

        }

        return duihua;
    }
}
