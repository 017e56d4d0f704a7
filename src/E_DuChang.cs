/*
 * Runs a dice game with a renamed copy of a random 掌柜 NPC. A bet on "赌大" or "赌小" wins half the
 * time and only sets the result and step; gold moves by 1000 on the separate "胜" and "负" messages,
 * and "结束" deletes the copy.
 */
using UnityEngine;
using System.Collections.Generic;

public class E_DuChang : EventClass
{
	private M_Npc _Npc = null;

	public static int GetPercent()
	{
		int result = 0;

		M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
		if(zhujue.f_gold > 1000)
		{
			// Needs more than 1000 gold: 10 plus 20 per rounded thousand, capped at 70; 2400 gives
			// 50, 3600 gives 90 capped to 70.
			result = 10 + Mathf.RoundToInt(zhujue.f_gold/1000.0f)*20;
			if(result > 70)
			{
				result = 70;
			}
		}

		return result;
	}

	public override void Init()
	{
		List<M_Npc> npcList = M_Npc.FindEntities(entity =>
			entity.f_xing.Equals("掌") && entity.f_ming.Equals("柜")
		);
		// Copy gets a new ID and an empty area, so the source NPC keeps its own record.
		_Npc = npcList[Random.Range(0, npcList.Count)].Duplicate(ID.create().ToString());
		_Npc.f_xing = "庄";
		_Npc.f_ming = "家";
		_Npc.f_area = "";
		
		QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
		dialogueInfo.conversation = "Event_DuChang";
		GameDialogue.StartConversation(_Npc, dialogueInfo);
	}

	public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
	{
        QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
        if (msg.message.Equals("赌大"))
		{
			if(Random.Range(0, 100) < 50)
			{
				// Step 1 is always the win and step 2 the loss, whichever side was bet.
				dialogueInfo.variables["result"] = "大";
				dialogueInfo.variables["step"] = 1;
			}
			else
			{
				dialogueInfo.variables["result"] = "小";
				dialogueInfo.variables["step"] = 2;
			}
		}
		else if(msg.message.Equals("赌小"))
		{
			if(Random.Range(0, 100) < 50)
			{
				dialogueInfo.variables["result"] = "小";
				dialogueInfo.variables["step"] = 1;
			}
			else
			{
				dialogueInfo.variables["result"] = "大";
				dialogueInfo.variables["step"] = 2;
			}
		}
		else if(msg.message.Equals("胜"))
		{
			M_ZhuJue.GetEntity(0).f_gold += 1000;
			Top.UpdateTop();
			GameResult.Begin();
			GameResult.Append("获得了1贯", ResultType.GOOD);
		}
		else if(msg.message.Equals("负"))
		{
			DB.BackUp();
            dialogueInfo.variables["showads"] = Ads.OK;

			M_ZhuJue.GetEntity(0).f_gold -= 1000;
			Top.UpdateTop();
			EventResult.Begin();
			EventResult.Append("失去了1贯", ResultType.BAD);
            DS.setCost(DS_Cost.随机事件, 1000);
        }
		else if(msg.message.Equals("结束"))
		{
			// Deletes the copy created in Init.
			_Npc.Delete(true);
			isFinish = true;
		}

		return dialogueInfo;
	}
}
