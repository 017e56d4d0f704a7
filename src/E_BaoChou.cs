/*
 * Runs a revenge event: a normal NPC with negative qinmidu confronts the player with a hired
 * helper, and a 3v3 battle follows. GetPercent weights the event, Init picks both NPCs into the
 * fields and opens the conversation, and ReceiveMsg starts the battle and settles its outcome.
 */
using UnityEngine;
using System.Collections.Generic;


public class E_BaoChou : EventClass
{
	private M_Npc _Npc1;
	private M_Npc _Npc2;

	/// <summary>
	/// Returns 0 unless a grudge NPC exists, a ShangBing can be added and more than three helper
	/// candidates exist; otherwise 40 per grudge NPC, capped at 100 (2 give 80, 3 give 120 capped
	/// to 100).
	/// </summary>
	public static int GetPercent()
	{
		int result = 0;
		M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

		List<M_Npc> targetList1 = M_Npc.FindEntities(entity=>
			entity.f_type.Equals(JueSeType.普通)
			&& !string.IsNullOrEmpty(entity.f_area)
			&& entity.f_qinmidu < 0
		);

		if(targetList1.Count > 0 && ShangBing.CanAddShangBing())
		{
			List<M_Npc> targetList2 = M_Npc.FindEntities(entity=>
				!entity.f_isteammate
				&& entity.f_type.Equals(JueSeType.普通)
				&& !string.IsNullOrEmpty(entity.f_area)
				&& !entity.f_menpai.Equals(zhujue.f_menpai)
				&& entity.f_gongli > Mathf.FloorToInt(zhujue.f_gongli*1.0f)
				&& entity.f_gongli < Mathf.FloorToInt(zhujue.f_gongli*1.5f)
			);

			if(targetList2.Count > 3)
			{
				result = targetList1.Count * 40;
				if(result > 100)
				{
					result = 100;
				}
			}
		}

		return result;
	}

	public override void Init()
	{
		M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
		// These filters repeat GetPercent's; Init indexes both lists without a count check, so it
		// relies on GetPercent having returned nonzero and the two must stay identical.
		List<M_Npc> targetList1 = M_Npc.FindEntities(entity=>
			entity.f_type.Equals(JueSeType.普通)
			&& !string.IsNullOrEmpty(entity.f_area)
			&& entity.f_qinmidu < 0
		);

		List<M_Npc> targetList2 = M_Npc.FindEntities(entity=>
			!entity.f_isteammate
			&& entity.f_type.Equals(JueSeType.普通)
			&& !string.IsNullOrEmpty(entity.f_area)
			&& !entity.f_menpai.Equals(zhujue.f_menpai)
			&& entity.f_gongli > Mathf.FloorToInt(zhujue.f_gongli*1.0f)
			&& entity.f_gongli < Mathf.FloorToInt(zhujue.f_gongli*1.5f)
		);
       
            _Npc1 = targetList1[Random.Range(0, targetList1.Count)];
            _Npc2 = targetList2[Random.Range(0, targetList2.Count)];
            QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
            dialogueInfo.conversation = "Event_BaoChou";
            dialogueInfo.variables["bangshou"] = _Npc2.f_xing + _Npc2.f_ming + _Npc2.f_sex.GetChengHu();
            dialogueInfo.variables["step"] = 0;
            GameDialogue.StartConversation(_Npc1, dialogueInfo);
    }

	public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
	{
        QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
        if (msg.message.Equals("报仇"))
		{
			//开始战斗
			List<M_Npc> npcList = new List<M_Npc>();
			npcList.Add(_Npc1);
			npcList.Add(_Npc2);
			if(!string.IsNullOrEmpty(_Npc1.f_friend1))
			{
				M_Npc friend = M_Npc.FindEntity(entity=>entity.f_name.Equals(_Npc1.f_friend1));
				if(friend != null)
				{
					npcList.Add(friend);
				}
			}
			// The tag "报仇战斗" matches the branch below, which reads msg.boolParam as the win flag.
			GameBattle.Event_3v3(npcList, "报仇战斗");
		}
		else if(msg.message.Equals("报仇战斗"))
		{
			M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
			
			EventResult.Begin();
			dialogueInfo.conversation = "Event_BaoChou";
			if(msg.boolParam)
			{
				GameResult.Append("击败了"+_Npc1.f_xing+_Npc1.f_ming, ResultType.GOOD);
                dialogueInfo.variables["step"] = 1;
                GameDialogue.StartConversation(_Npc1, dialogueInfo);
            }
			else
			{
				GameResult.Append("败给了"+_Npc1.f_xing+_Npc1.f_ming, ResultType.BAD);
                dialogueInfo.variables["step"] = 2;

                // Applied before v is computed, so the gold loss uses the raised qinmidu.
                _Npc1.f_qinmidu += 100;
                GameResult.Append("你与"+_Npc1.f_xing+_Npc1.f_ming+"的关系有所缓和", ResultType.GOOD);

                DB.BackUp();
                dialogueInfo.variables["showads"] = Ads.OK;

                // Half the player's gold, capped by NPC gold times 7 times the rounded qinmidu in
                // hundreds: player 3000, NPC 200, qinmidu -220 gives min(1500, 2800) = 1500;
                // qinmidu near zero rounds to 0 and costs nothing.
                int v = Mathf.Min(Mathf.RoundToInt(zhuJue.f_gold*0.5f), _Npc1.f_gold * 7 *
                    Mathf.Abs(Mathf.RoundToInt(_Npc1.f_qinmidu / 100.0f)));
                zhuJue.f_gold -= v;
                EventResult.Append("失去了 "+v.ToGoldString().NoSpace(), ResultType.BAD);
                
                ShangBing.AddShangBing();
				ZhuJue.UpdateInfo();

                GameDialogue.StartConversation(_Npc1, dialogueInfo);
                DS.setCost(DS_Cost.随机事件, v);
            }
		}
		else if(msg.message.Equals("结束"))
		{
			isFinish = true;
		}

		return dialogueInfo;
	}
}
