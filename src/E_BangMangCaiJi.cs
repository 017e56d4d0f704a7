/*
 * Runs a random helping-to-gather encounter tied to M_ZhuJue entity 0 and its f_wakuang, f_caiyao
 * and f_dalie values. GetPercent returns the event's weight. Init picks one of these three values
 * that is below 4 and an NPC with a strictly higher one. It then chooses an M_CaiJi entry whose
 * tier follows that value and opens the dialogue. The chosen entry stays in _CaiJi until
 * ReceiveMsg gets "结果", which grants the item and spends one f_xingdongli; "结束" marks the event
 * finished.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主角 - 奇遇 - 帮忙采集
/// </summary>
public class E_BangMangCaiJi : EventClass
{
	// composition
	private M_CaiJi _CaiJi;

	// 概率
	public static int GetPercent()
	{
		// Returns 50 when any of the three values is below 4, and 0 once all three reach 4.
		int result = 0;
		M_ZhuJue qt = M_ZhuJue.GetEntity(0);
		if(qt.f_wakuang < 4 || qt.f_caiyao < 4 || qt.f_dalie < 4)
		{
			result = 50;
		}
		return result;
	}

	// 初始化
	public override void Init()
	{
		//---选择项目(矿石、采药、打猎)---
		M_ZhuJue qt = M_ZhuJue.GetEntity(0);
		// Uses the same below-4 tests as GetPercent, so whenever that returned 50 this list holds
		// at least one type.
		List<ItemType> itemTypeList = new List<ItemType>();
		if(qt.f_wakuang < 4)
		{
			itemTypeList.Add(ItemType.矿石);
		}
		if(qt.f_caiyao < 4)
		{
			itemTypeList.Add(ItemType.草药);
		}
		if(qt.f_dalie < 4)
		{
			itemTypeList.Add(ItemType.皮毛);
		}
		ItemType itemType = itemTypeList[Random.Range(0, itemTypeList.Count)];

		//---选择角色---
		List<M_Npc> npcList;
		int lvl;
		string actionName = "";
		if(itemType.Equals(ItemType.矿石))
		{
			npcList = M_Npc.FindEntities(delegate(M_Npc entity) {
				// Only non-teammate 普通 NPCs that have an area and rank strictly above M_ZhuJue
				// entity 0 in the chosen value qualify; ties are excluded.
				return (entity.f_isteammate == false) &&
					entity.f_type.Equals(JueSeType.普通) &&
					string.IsNullOrEmpty(entity.f_area) == false &&
					entity.f_wakuang.CompareTo(qt.f_wakuang) > 0;

			});
			lvl = qt.f_wakuang;
			actionName = "挖矿";
		}
		else if(itemType.Equals(ItemType.草药))
		{
			npcList = M_Npc.FindEntities(delegate(M_Npc entity) {
				return (entity.f_isteammate == false) &&
					entity.f_type.Equals(JueSeType.普通) &&
					string.IsNullOrEmpty(entity.f_area) == false &&
					entity.f_caiyao.CompareTo(qt.f_caiyao) > 0;

			});
			lvl = qt.f_caiyao;
			actionName = "采药";
		}
		else
		{
			npcList = M_Npc.FindEntities(delegate(M_Npc entity) {
				return (entity.f_isteammate == false) &&
					entity.f_type.Equals(JueSeType.普通) &&
					string.IsNullOrEmpty(entity.f_area) == false &&
					entity.f_dalie.CompareTo(qt.f_dalie) > 0;

			});
			lvl = qt.f_dalie;
			actionName = "打猎";
		}
		M_Npc npc = npcList[Random.Range(0, npcList.Count)];

		//---读取采集品(根据等级和项目类型读取)---
		ItemRare rare;
		// The value picks the tier: for example 1 gives 三阶, 2 gives 四阶, 3 or more gives 五阶, and 0
		// or below gives 二阶.
		if(lvl >= 3) rare = ItemRare.五阶;
		else if(lvl == 2) rare = ItemRare.四阶;
		else if(lvl == 1) rare = ItemRare.三阶;
		else rare = ItemRare.二阶;
		List<M_CaiJi> caijiList = M_CaiJi.FindEntities(delegate(M_CaiJi entity) {
			return entity.f_itemrare.Equals(rare) && entity.f_itemtype.Equals(itemType);
		});
		// _CaiJi must be set here, because ReceiveMsg reads it when "结果" arrives.
		_CaiJi = caijiList[Random.Range(0, caijiList.Count)];

		//---对话---
		M_GItem gitem = M_GItem.FindEntity(delegate(M_GItem entity) {
			return entity.f_name.Equals(_CaiJi.f_itemname);
		});
		QuestDialogueInfo tmpInfo = new QuestDialogueInfo();
		tmpInfo.conversation = "Event_BangMangCaiJi";
		// The dialogue shows the item's f_chnname, looked up by matching M_GItem.f_name to the
		// entry's f_itemname.
		tmpInfo.variables["itemname"] = gitem.f_chnname;
		tmpInfo.variables["chenghu"] = qt.f_sex.GetChengHu();
		tmpInfo.variables["skill"] = actionName;
		GameDialogue.StartConversation(npc, tmpInfo);
	}

	// 接收消息
	public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
	{
		QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
		if(msg.message.Equals("结果"))
		{
			//====结果====
			M_ZhuJue qt = M_ZhuJue.GetEntity(0);
			// The quantity rolled next from the entry's min/max range is scaled by 0.6, rounded
			// and floored at 1: a roll of 4 gives 2.4, so 2, and a roll of 1 gives 0.6, so 1.
			EventResult.Begin();
			
			// 给予材料
			int qty = Mathf.Max(1, Mathf.RoundToInt(Random.Range(_CaiJi.f_qtymin, _CaiJi.f_qtymax + 1) * 0.6f));
			M_GItem gitem = M_GItem.FindEntity(delegate(M_GItem entity) {
				return entity.f_name.Equals(_CaiJi.f_itemname);
			});
			// 添加到行囊
			M_XingNang xingNang = gitem.CreateXingNang("ZhuJue", qty);
			xingNang.f_isnew = true;
			// A quantity of 1 prints just the name; larger ones append ×qty.
			GameResult.Append("得到了「"+gitem.f_chnname+"」" + (qty > 1 ? "×" + qty : ""), ResultType.GOOD);
			DB.BackUp();
			dialogueInfo.variables["showads"] = Ads.OK;

			// --行动力
			qt.f_xingdongli -= 1;
			// The reward is granted on every "结果" message, with no prior check on f_xingdongli.
			EventResult.Append("行动力 -1", ResultType.BAD);
			Top.UpdateTop();
		}
		else if(msg.message.Equals("结束"))
		{
			// Other messages leave the returned info empty.
			isFinish = true;
		}
		return dialogueInfo;
	}
}
