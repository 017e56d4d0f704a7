/*
 * Runs a treasure hunt on a throwaway copy of a random normal NPC: Init builds the copy and opens
 * the conversation, "寻宝" rolls for equipment and always costs one xingdongli, and "结束" deletes the
 * copy and finishes the event.
 */
using UnityEngine;
using System.Collections.Generic;

public class E_BaoZang : EventClass
{
	private M_Npc _Npc = null;

	public static int GetPercent()
	{
		// Fixed weight with no precondition on the player or NPCs.
		return 40;
	}

	public override void Init()
	{
		List<M_Npc> npcList = M_Npc.FindEntities(entity =>
			entity.f_type.Equals(JueSeType.普通)
		);
        //随机抽取一个Npc，复制一个副本，将它的地区删除，这样在从相应的地区无法找到并攻击它
        int random = Random.Range(0, npcList.Count);
		// A fresh ID keeps the copy a separate record from the NPC it was taken from.
		_Npc = npcList[random].Duplicate(ID.create().ToString());
		_Npc.f_isteammate = false;
		_Npc.f_isescape = false;
		_Npc.f_isjiaotou = false;
		_Npc.f_area = "";
		_Npc.f_type = JueSeType.任务NPC橙;
		_Npc.f_xing = "当地";
		_Npc.f_ming = "人";

		QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
		dialogueInfo.conversation = "Event_BaoZang";
		GameDialogue.StartConversation(_Npc, dialogueInfo);
	}

	public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
	{
        QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
        if (msg.message.Equals("寻宝"))
		{
			M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

			EventResult.Begin();
			// Half of all hunts fail at once with step 2.
			if(Random.Range(0, 100) < 50)
			{
				//从二阶至四阶的武器防具中抽取（不用M_GItem，因为没有出现几率）
				List<M_Shop> shopList = M_Shop.FindEntities(entity =>
						entity.f_rare.CompareTo(ItemRare.二阶) >= 0 && entity.f_rare.CompareTo(ItemRare.四阶) <= 0
						&& (entity.f_type.Equals(ItemType.拳套)
						|| entity.f_type.Equals(ItemType.刀)
						|| entity.f_type.Equals(ItemType.剑)
						|| entity.f_type.Equals(ItemType.枪)
						|| entity.f_type.Equals(ItemType.棍)
						|| entity.f_type.Equals(ItemType.暗器)
						|| entity.f_type.Equals(ItemType.防具))
				);

				//计算出现几率
				List<M_PeiFang> matchShopPeiFangList = new List<M_PeiFang>();
                
                //遍历物品对应的配方，如果物品出现的话，匹配的配方有效
				foreach(M_Shop shop in shopList)
				{
					// Each item passes on its own f_chuxianjilv, so one at 0.5 enters the pool
					// about five times as often as one at 0.1, and one at 0 never does; the pick
					// below is then even.
					if(Random.Range(0.0f, 1.0f) < shop.f_chuxianjilv)
					{
						M_PeiFang matchShopPeiFang = M_PeiFang.FindEntity(entity =>
							entity.f_chanwuname.Equals(shop.f_daojuname)
						);
						matchShopPeiFangList.Add(matchShopPeiFang);
					}
				}
                //从有效的配方中随机选择一个
				if(matchShopPeiFangList.Count > 0)
				{
					M_PeiFang chosedShopPeiFang = matchShopPeiFangList[Random.Range(0, matchShopPeiFangList.Count)];
                    //由配方创建相应的装备
					M_XingNang xingNang = chosedShopPeiFang.CreateZhuangBei();
					xingNang.f_juesename = "ZhuJue";
					xingNang.f_isnew = true;
					M_GItem gItem = M_GItem.FindEntity(entity =>
						entity.f_name.Equals(xingNang.f_daojuname)
					);
					GameResult.Append("得到了「"+gItem.f_chnname+"」", ResultType.GOOD);
					MuBiaoPage.GetItem(xingNang);

					dialogueInfo.variables["itemname"] = gItem.f_chnname;
                    dialogueInfo.variables["step"] = 1;
				}
				else
				{
					// Step 2 also covers a roll where no item passed.
					dialogueInfo.variables["step"] = 2;
				}
			}
			else
			{
                dialogueInfo.variables["step"] = 2;
			}

			// Reached on every "寻宝" outcome, so success and failure cost the same action point.
			DB.BackUp();
            dialogueInfo.variables["showads"] = Ads.OK;
			zhuJue.f_xingdongli--;
			EventResult.Append("行动力 -1", ResultType.BAD);
			Top.UpdateTop();
		}
		else if(msg.message.Equals("结束"))
		{
			// Deletes the copy built in Init.
			_Npc.Delete(true);
			isFinish = true;
		}

		return dialogueInfo;
	}
}
