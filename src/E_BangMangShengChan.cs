/*
 * Runs a random helping-to-craft encounter for M_ZhuJue entity 0 that ends with a crafted item. It
 * picks one of f_duanzao, f_liandan and f_caifeng below 4 and an NPC whose matching value is at
 * least as high. It then chooses a basic recipe whose product tier follows that value and whose
 * product type comes from the skill. For 锻造, that type comes from the equipped weapon when it can
 * be found. Init stores the recipe in _PeiFang for ReceiveMsg, which on "结果" creates the item,
 * backs up and spends one f_xingdongli.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 主角 - 奇遇 - 帮忙生产
/// </summary>
public class E_BangMangShengChan : EventClass
{
	// composition
	private M_PeiFang _PeiFang;

	// 概率
	public static int GetPercent()
	{
		// Returns 30 while any of the three values is below 4, otherwise 0.
		int result = 0;
		M_ZhuJue qt = M_ZhuJue.GetEntity(0);
		if(qt.f_duanzao < 4 || qt.f_liandan < 4 || qt.f_caifeng < 4)
		{
			result = 30;
		}
		return result;
	}

	// 初始化
	public override void Init()
	{
		//---选择项目(锻造、炼丹、裁缝)---
		M_ZhuJue qt = M_ZhuJue.GetEntity(0);
		// Has the same below-4 tests as GetPercent, so a nonzero percent means this list is
		// non-empty.
		List<ShengChanType> shengChanTypeList = new List<ShengChanType>();
		if(qt.f_duanzao < 4)
		{
			shengChanTypeList.Add(ShengChanType.锻造);
		}
		if(qt.f_liandan < 4 )
		{
			shengChanTypeList.Add(ShengChanType.炼丹);
		}
		if(qt.f_caifeng < 4)
		{
			shengChanTypeList.Add(ShengChanType.裁缝);
		}
		ShengChanType shengChanType = shengChanTypeList[Random.Range(0, shengChanTypeList.Count)];
		
		//---选择角色---
		List<M_Npc> npcList;
		int lvl;
		string actionName = "";
		ItemType itemType;
		if(shengChanType.Equals(ShengChanType.锻造))
		{
			npcList = M_Npc.FindEntities(delegate(M_Npc entity) {
				// Here the comparison is >= 0, so an NPC tied with M_ZhuJue entity 0 also
				// qualifies.
				return (entity.f_isteammate == false) &&
					entity.f_type.Equals(JueSeType.普通) &&
					string.IsNullOrEmpty(entity.f_area) == false &&
					entity.f_duanzao.CompareTo(qt.f_duanzao) >= 0;
			});
			lvl = qt.f_duanzao;
			actionName = "打造";
			// Looks for the bag entry owned by "ZhuJue" whose f_zhuangbeiid equals f_wuqiid, so
			// the recipe's product type matches the equipped weapon.
			M_XingNang xingNang = M_XingNang.FindEntity(delegate(M_XingNang entity) {
				return entity.f_juesename.Equals("ZhuJue") && entity.f_zhuangbeiid.Equals(qt.f_wuqiid);
			});
			if(xingNang != null)
			{
				itemType = xingNang.f_type;
			}
			else
			{
				// With no matching entry, a weapon type is drawn uniformly from these six.
				ItemType[] weaponTypeArray = {
					ItemType.拳套,
					ItemType.剑,
					ItemType.刀,
					ItemType.枪,
					ItemType.棍,
					ItemType.暗器,
				};
				itemType = weaponTypeArray[Random.Range(0, weaponTypeArray.Length)];
			}
		}
		else if(shengChanType.Equals(ShengChanType.炼丹))
		{
			npcList = M_Npc.FindEntities(delegate(M_Npc entity) {
				return (entity.f_isteammate == false) &&
					entity.f_type.Equals(JueSeType.普通) &&
					string.IsNullOrEmpty(entity.f_area) == false &&
					entity.f_liandan.CompareTo(qt.f_liandan) >= 0;
			});
			lvl = qt.f_liandan;
			actionName = "炼制";
			// 炼丹 always yields 丹药 and 裁缝 yields 防具, with no bag lookup.
			itemType = ItemType.丹药;
		}
		else
		{
			npcList = M_Npc.FindEntities(delegate(M_Npc entity) {
				return (entity.f_isteammate == false) &&
					entity.f_type.Equals(JueSeType.普通) &&
					string.IsNullOrEmpty(entity.f_area) == false &&
					entity.f_caifeng.CompareTo(qt.f_caifeng) >= 0;
			});
			lvl = qt.f_caifeng;
			actionName = "缝制";
			itemType = ItemType.防具;
		}
		M_Npc npc = npcList[Random.Range(0, npcList.Count)];
		
		//---读取配方(根据等级和项目类型读取)---
		ItemRare rare;
		// The tier mapping is the same as in the gathering event: for example, a value of 2
		// selects 四阶.
		if(lvl >= 3) rare = ItemRare.五阶;
		else if(lvl == 2) rare = ItemRare.四阶;
		else if(lvl == 1) rare = ItemRare.三阶;
		else rare = ItemRare.二阶;
		// Only recipes flagged f_isbasic are eligible, filtered by the tier and type chosen above.
		List<M_PeiFang> peiFangList = M_PeiFang.FindEntities(delegate(M_PeiFang entity) {
			return	(entity.f_chanwurare.Equals(rare) &&
					entity.f_chanwutype.Equals(itemType) &&
					entity.f_isbasic == true);
		});
		_PeiFang = peiFangList[Random.Range(0, peiFangList.Count)];
		
		//---对话---
		M_GItem gitem = M_GItem.FindEntity(delegate(M_GItem entity) {
			return entity.f_name.Equals(_PeiFang.f_chanwuname);
		});
		QuestDialogueInfo tmpInfo = new QuestDialogueInfo();
		tmpInfo.conversation = "Event_BangMangShengChan";
		tmpInfo.variables["itemname"] = gitem.f_chnname;
		tmpInfo.variables["dongci"] = actionName;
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
			EventResult.Begin();

			// 给予配方
			M_GItem gitem = M_GItem.FindEntity(delegate(M_GItem entity) {
				return entity.f_name.Equals(_PeiFang.f_chanwuname);
			});
			// CreateZhuangBei builds the bag entry from the stored recipe; its owner is then set
			// to "ZhuJue" and it is flagged new.
			M_XingNang xingNang = _PeiFang.CreateZhuangBei();
			xingNang.f_juesename = "ZhuJue";
			xingNang.f_isnew = true;
			// Passes the new entry to MuBiaoPage before the result line is written.
			MuBiaoPage.GetItem(xingNang);
			GameResult.Append("得到了「"+gitem.f_chnname+"」", ResultType.GOOD);
			DB.BackUp();
			dialogueInfo.variables["showads"] = Ads.OK;

			// --行动力
			qt.f_xingdongli -= 1;
			EventResult.Append("行动力 -1", ResultType.BAD);
			Top.UpdateTop();
		}
		else if(msg.message.Equals("结束"))
		{
			// "结束" only sets isFinish; no state is cleaned up.
			isFinish = true;
		}
		return dialogueInfo;
	}
}
