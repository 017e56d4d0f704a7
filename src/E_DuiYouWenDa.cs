/*
 * Runs a teammate question event: its chance grows with team size, Init opens Event_DuiYouWenDa
 * with a random teammate, and the 善 or 恶 answer shifts the player's f_xiayi by up to 15, kept
 * within -100 to 100.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class E_DuiYouWenDa : EventClass
{
    /// <summary>
    /// 是否触发对友剧情的概率
    /// </summary>
    /// <returns></returns>
    public static int GetPercent()
    {
        int percent = 0;
        List<M_Npc> npcs = M_Npc.FindEntities(entity =>
         {
             return entity.f_isteammate;
         });
        if (npcs.Count > 0)
        {
            // Three teammates give 21. There is no upper cap, and with no teammates the chance is
            // 0.
            percent = 15 + npcs.Count * 2;
        }
        return percent;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        List<M_Npc> npcs = M_Npc.FindEntities(entity =>
        {
            return entity.f_isteammate;
        });
        // Needs at least one teammate, which holds whenever GetPercent is above 0.
        M_Npc _Npc = npcs[Random.Range(0, npcs.Count)];
        QuestDialogueInfo info = new QuestDialogueInfo();
        info.conversation = "Event_DuiYouWenDa";
        GameDialogue.StartConversation(_Npc, info);
    }
    /// <summary>
    /// 收消息
    /// </summary>
    /// <param name="msg"></param>
    public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
    {
        QuestDialogueInfo resInfo = new QuestDialogueInfo();
        if (msg.message.Equals("善"))
        {
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
            // Raises f_xiayi by 15 unless it would pass 100: at 90, v is 5; at 100, v is 0 and
            // nothing is reported.
            int v = Mathf.Min(100 - zhujue.f_xiayi, 15);
			if (v > 0)
			{
				GameResult.Begin();
				zhujue.f_xiayi += v;
				GameResult.Append("侠义值 +" + v, ResultType.GOOD);
				ZhuJue.UpdateInfo();
			}
        }
        else if (msg.message.Equals("恶"))
        {
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
            // Lowers f_xiayi by 15 unless it would pass -100: at -90, v is 10 and the value lands
            // on -100.
            int v = Mathf.Min(zhujue.f_xiayi + 100, 15);
			if (v > 0)
			{
				GameResult.Begin();
				zhujue.f_xiayi -= v;
				GameResult.Append("侠义值 -" + v, ResultType.BAD);
				ZhuJue.UpdateInfo();
			}
        }
        else if (msg.message.Equals("结束"))
        {
            isFinish = true;
        }
        return resInfo;
    }
}
