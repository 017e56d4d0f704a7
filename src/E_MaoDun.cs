/*
 * Runs a conflict event between two teammates in which the player helps one side. GetPercent gives
 * 20 for each teammate with positive f_qinmidu and no pending 情缘 link. Init picks two teammates
 * without such a link and orders them by f_xiayi. It then opens Event_MaoDun with their display
 * names and f_name values. On 帮助A or 帮助B, ReceiveMsg raises the helped teammate's f_qinmidu by up
 * to 50 and lowers the other's by up to 50.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 冲突事件
/// </summary>
public class E_MaoDun : EventClass
{
    /// <summary>
    /// 事件概率
    /// </summary>
    /// <returns></returns>
    public static int GetPercent()
    {
        int p = 0;
        List<M_Npc> duiyous = M_Npc.FindEntities(entity => entity.f_isteammate && entity.f_qinmidu > 0);
        if(duiyous.Count >= 2)
        {
            foreach(M_Npc duiyou in duiyous)
            {
                // A teammate counts only when no 情缘任务 has it as f_faqijuese. It also must have no
                // unfinished M_QingYuan whose f_youhaodu is at or below its f_qinmidu.
                List<M_RenWu> renWus = M_RenWu.FindEntities(entity => duiyou.f_name.Equals(entity.f_faqijuese) && entity.f_missiontype.Equals(MissionType.情缘任务));
                List<M_QingYuan> qingYuans = M_QingYuan.FindEntities(entity => entity.f_juesename.Equals(duiyou.f_name) && entity.f_youhaodu <= duiyou.f_qinmidu && !entity.f_isfinish);
                if(renWus.Count == 0 && qingYuans.Count == 0)
                {
                    p += 20;
                }
            }
        }
        // A total of 20 is reset to 0, so two counted teammates are needed. For example, two give
        // 40, and five give 100, capped to 80.
        if(p <= 20)
        {
            p = 0;
        }

        if(p > 80)
        {
            p = 80;
        }


        return p;
    }

    private M_Npc _Npc1;
    private M_Npc _Npc2;
    public override void Init()
    {
        // Unlike GetPercent, this list doesn't require f_qinmidu > 0, so teammates at 0 can be
        // picked.
        List<M_Npc> duiyous = M_Npc.FindEntities(entity => entity.f_isteammate);
        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
        List<M_Npc> temp = new List<M_Npc>();
        foreach (M_Npc duiyou in duiyous)
        {
            List<M_RenWu> renWus = M_RenWu.FindEntities(entity => duiyou.f_name.Equals(entity.f_faqijuese) && entity.f_missiontype.Equals(MissionType.情缘任务));
            List<M_QingYuan> qingYuans = M_QingYuan.FindEntities(entity => entity.f_juesename.Equals(duiyou.f_name) && entity.f_youhaodu <= duiyou.f_qinmidu && !entity.f_isfinish);
            if (renWus.Count == 0 && qingYuans.Count == 0)
            {
                temp.Add(duiyou);
            }
        }
        int index = Random.Range(0, temp.Count);
        M_Npc duiyou1 = temp[index];
        // Removing the first pick before the second draw keeps the two teammates distinct.
        temp.RemoveAt(index);
        index = Random.Range(0, temp.Count);
        M_Npc duiyou2 = temp[index];

        // The teammate with higher f_xiayi becomes _Npc1; on a tie, duiyou2 does.
        if(duiyou1.f_xiayi > duiyou2.f_xiayi)
        {
            _Npc1 = duiyou1;
            _Npc2 = duiyou2;
        } else
        {
            _Npc1 = duiyou2;
            _Npc2 = duiyou1;
        }

        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_MaoDun";
        info.variables["npc1"] = _Npc1.f_xing + _Npc1.f_ming;
        info.variables["npc2"] = _Npc2.f_xing + _Npc2.f_ming;
        info.variables["zhujue"] = zhuJue.f_xing + zhuJue.f_ming;
        info.variables["npcname1"] = _Npc1.f_name;
        info.variables["npcname2"] = _Npc2.f_name;
        
        GameDialogue.StartConversation(_Npc1, info);
    }

    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo info = new QuestDialogueInfo();

        if (msg.message.Equals("帮助A"))
        {
            EventResult.Begin();
            //亲密1up to 300
            int up = Mathf.Min(50, 300 - _Npc1.f_qinmidu);
            _Npc1.f_qinmidu += up;
            GameResult.Append("你与" + _Npc1.f_xing + _Npc1.f_ming + "的关系变得更为亲密了", ResultType.GOOD);
            DB.BackUp();
            //亲密2down to 0
            info.variables["showads"] = Ads.OK;
            // The drop is capped at the current value, so f_qinmidu stops at 0. For example, 30
            // loses 30 and 120 loses 50.
            up = Mathf.Min(50, _Npc2.f_qinmidu);
            _Npc2.f_qinmidu -= up;
            EventResult.Append("你与" + _Npc2.f_xing + _Npc2.f_ming + "的关系变得疏远了", ResultType.BAD);
            // npcname carries the f_name of the teammate who lost f_qinmidu.
            info.variables["npcname"] = _Npc2.f_name;
        } else if (msg.message.Equals("帮助B"))
        {
            // Mirrors 帮助A with the two teammates' roles swapped.
            EventResult.Begin();
            //亲密2up to 300
            int up = Mathf.Min(50, 300 - _Npc2.f_qinmidu);
            _Npc2.f_qinmidu += up;
            GameResult.Append("你与" + _Npc2.f_xing + _Npc2.f_ming + "的关系变得更为亲密了", ResultType.GOOD);
            DB.BackUp();
            //亲密1down to 0
            info.variables["showads"] = Ads.OK;
            up = Mathf.Min(50, _Npc1.f_qinmidu);
            _Npc1.f_qinmidu -= up;
            EventResult.Append("你与" + _Npc1.f_xing + _Npc1.f_ming + "的关系变得疏远了", ResultType.BAD);
            info.variables["npcname"] = _Npc1.f_name;
        }
        else if (msg.message.Equals("结束"))
        {
            // Only 结束 finishes the event; the help branches leave isFinish unchanged.
            this.isFinish = true;
        }

        return info;

    }
}
