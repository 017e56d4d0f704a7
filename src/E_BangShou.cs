/*
 * Runs an encounter in which two NPCs fight over an item and M_ZhuJue entity 0 either helps one
 * side or takes the item. GetPercent and Init draw the two NPCs from f_gongli bands just below and
 * just above entity 0. Init duplicates one NPC from each band into _Npc1 and _Npc2 and picks a
 * scroll-type shop item into _GItem. ReceiveMsg turns the three choices into battles. It handles
 * their outcome messages with gold, the item, injury or an f_xiayi loss, and on "结束" deletes both
 * duplicates.
 */
using System.Collections.Generic;
using UnityEngine;

public class E_BangShou : EventClass
{
	// composition
	private M_Npc _Npc1;
	private M_Npc _Npc2;
	private M_GItem _GItem;
	
	// 概率
	public static int GetPercent()
	{
		// For f_gongli 100, the lower band is 76–99 and the upper 101–124; exactly 100 falls in
		// neither.
		M_ZhuJue qt = M_ZhuJue.GetEntity(0);
		int result = 0;
		List<M_Npc> macheng = M_Npc.FindEntities(delegate(M_Npc entity) {
			return (entity.f_isteammate == false) &&
				entity.f_type.Equals(JueSeType.普通) &&
				string.IsNullOrEmpty(entity.f_area) == false &&
				entity.f_menpai.Equals(qt.f_menpai) == false &&
				entity.f_gongli > Mathf.FloorToInt(qt.f_gongli * 0.75f) &&
				entity.f_gongli < Mathf.FloorToInt(qt.f_gongli * 1.00f);
		});
		List<M_Npc> chuma = M_Npc.FindEntities(delegate(M_Npc entity) {
			return (entity.f_isteammate == false) &&
				entity.f_type.Equals(JueSeType.普通) &&
				string.IsNullOrEmpty(entity.f_area) == false &&
				entity.f_menpai.Equals(qt.f_menpai) == false &&
				entity.f_gongli > Mathf.FloorToInt(qt.f_gongli * 1.00f) &&
				entity.f_gongli < Mathf.FloorToInt(qt.f_gongli * 1.25f);
		});
		// Each band needs at least four NPCs and f_xiayi must not be negative; then the weight is
		// 30 + floor(f_xiayi × 0.2), e.g. 50 gives 40.
		if(macheng.Count > 3 && chuma.Count > 3 && qt.f_xiayi >= 0)
		{
			result = 30 + Mathf.FloorToInt(qt.f_xiayi * 0.2f);
		}
		return result;
	}
	
	// 初始化
	public override void Init()
	{
		//---选择敌人NPC---
		M_ZhuJue qt = M_ZhuJue.GetEntity(0);
		
		// These filters match GetPercent's, so when GetPercent returned nonzero both lists have
		// entries.
		List<M_Npc> macheng = M_Npc.FindEntities(delegate(M_Npc entity) {
			return (entity.f_isteammate == false) &&
				entity.f_type.Equals(JueSeType.普通) &&
				string.IsNullOrEmpty(entity.f_area) == false &&
				entity.f_menpai.Equals(qt.f_menpai) == false &&
				entity.f_gongli > Mathf.FloorToInt(qt.f_gongli * 0.75f) &&
				entity.f_gongli < Mathf.FloorToInt(qt.f_gongli);
		});
		List<M_Npc> chuma = M_Npc.FindEntities(delegate(M_Npc entity) {
			return (entity.f_isteammate == false) &&
				entity.f_type.Equals(JueSeType.普通) &&
				string.IsNullOrEmpty(entity.f_area) == false &&
				entity.f_menpai.Equals(qt.f_menpai) == false &&
				entity.f_gongli > Mathf.FloorToInt(qt.f_gongli) &&
				entity.f_gongli < Mathf.FloorToInt(qt.f_gongli * 1.25f);
		});
		
		// The duplicate is the one reset to a non-teammate 任务NPC橙 with an empty area and a random
		// name. The chosen NPC is only read.
		_Npc1 = macheng[Random.Range(0, macheng.Count)].Duplicate("BangShouNPC1");
		_Npc1.f_isteammate = false;
		_Npc1.f_isescape = false;
		_Npc1.f_isjiaotou = false;
		_Npc1.f_area = "";
		_Npc1.f_type = JueSeType.任务NPC橙;
		_Npc1.RandomName();
		_Npc2 = chuma[Random.Range(0, chuma.Count)].Duplicate("BangShouNPC2");
		_Npc2.f_isteammate = false;
		_Npc2.f_isescape = false;
		_Npc2.f_isjiaotou = false;
		_Npc2.f_area = "";
		_Npc2.f_type = JueSeType.任务NPC橙;
		_Npc2.RandomName();
		
		//---选择物品---
		List<M_Shop> shop = M_Shop.FindEntities(
			delegate(M_Shop entity) {
				// Only shop entries with f_chuxianjilv below 1.0 qualify, and they must be rare 四阶
				// or above and of the four art-scroll types.
				return entity.f_chuxianjilv < 1.0f &&
					entity.f_rare >= ItemRare.四阶 &&
					(
						entity.f_type == ItemType.琴谱 ||
						entity.f_type == ItemType.棋谱 ||
						entity.f_type == ItemType.书法 ||
						entity.f_type == ItemType.绘画
					);
			});
		M_Shop pick = shop[Random.Range(0, shop.Count)];
		_GItem = M_GItem.FindEntity(
			delegate(M_GItem entity) {
				// _GItem is the M_GItem whose f_name equals the shop entry's f_daojuname; it is
				// shown now and granted only in the seize branch.
				return entity.f_name.Equals(pick.f_daojuname);
			});
		
		//---找打架的对话---
		QuestDialogueInfo tmpInfo = new QuestDialogueInfo();
		tmpInfo.conversation = "Event_BangShou";
		// The "step" variable selects the dialogue stage: 0 opens, and the branches below set 1 to
		// 4.
		tmpInfo.variables["step"] = 0;
		tmpInfo.variables["chenghu"] = qt.f_sex.GetChengHu();
		tmpInfo.variables["npc1"] = _Npc1.f_xing + _Npc1.f_ming;
		tmpInfo.variables["npc2"] = _Npc2.f_xing + _Npc2.f_ming;
		tmpInfo.variables["xing"] = _Npc2.f_xing;
		tmpInfo.variables["itemname"] = _GItem.f_chnname;
		// The first dialogue is opened with _Npc1.
		GameDialogue.StartConversation(_Npc1, tmpInfo);
	}
	
	// 接收消息
	public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
	{
		QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
		// The string passed to each battle call names the message that later returns its outcome,
		// read below through msg.boolParam.
		if(msg.message.Equals("帮助A"))
		{
			//====帮助NPC1打NPC2====
			GameBattle.Event_2v1(_Npc1, _Npc2, "帮助A战斗");
		}
		else if(msg.message.Equals("帮助B"))
		{
			//====帮助NPC2打NPC1====
			GameBattle.Event_2v1(_Npc2, _Npc1, "帮助B战斗");
		}
		else if(msg.message.Equals("占为己有"))
		{
			//====和NPC1、2打====
			List<M_Npc> team1 = new List<M_Npc>();
			team1.Add(_Npc1);
			team1.Add(_Npc2);
			// In the seize choice, both duplicates go into one list for the battle.
			GameBattle.Event_3v3(team1, "占为己有战斗");
		}
		else if(msg.message.Equals("帮助A战斗"))
		{
			//====帮助NPC1打NPC2====
			M_ZhuJue qt = M_ZhuJue.GetEntity(0);
			EventResult.Begin();
			dialogueInfo.conversation = "Event_BangShou";
			if(msg.boolParam)
			{
				GameResult.Append("击败了"+_Npc2.f_xing+_Npc2.f_ming, ResultType.GOOD);
				dialogueInfo.variables["step"] = 1;
				// --金钱
				qt.f_gold += 800;
				GameResult.Append("获得了"+800.ToGoldString().NoSpace(), ResultType.GOOD);
				Top.UpdateTop();
				// --对话
				GameDialogue.StartConversation(_Npc1, dialogueInfo);
			}
			else
			{
				// Both losing branches back up first and then set "xing" and "itemname" to the
				// winner's surname and the item. They show ads only if Ads.OK and GetShangBing
				// returned true.
				DB.BackUp();
				GameResult.Append("败给了"+_Npc2.f_xing+_Npc2.f_ming, ResultType.BAD);
				dialogueInfo.variables["step"] = 2;
				dialogueInfo.variables["xing"] = _Npc2.f_xing;
				dialogueInfo.variables["itemname"] = _GItem.f_chnname;
				bool isShangBing = ShangBing.GetShangBing(false);
				dialogueInfo.variables["showads"] = Ads.OK && isShangBing;
				ZhuJue.UpdateInfo();
				// --对话
				GameDialogue.StartConversation(_Npc2, dialogueInfo);
			}
		}
		else if(msg.message.Equals("帮助B战斗"))
		{
			//====帮助NPC2打NPC1====
			M_ZhuJue qt = M_ZhuJue.GetEntity(0);
			EventResult.Begin();
			dialogueInfo.conversation = "Event_BangShou";
			if(msg.boolParam)
			{
				GameResult.Append("击败了"+_Npc1.f_xing+_Npc1.f_ming, ResultType.GOOD);
				dialogueInfo.variables["step"] = 1;
				// --金钱
				qt.f_gold += 500;
				GameResult.Append("获得了"+500.ToGoldString().NoSpace(), ResultType.GOOD);
				Top.UpdateTop();
				// --对话
				GameDialogue.StartConversation(_Npc2, dialogueInfo);
			}
			else
			{
				DB.BackUp();
				GameResult.Append("败给了"+_Npc1.f_xing+_Npc1.f_ming, ResultType.BAD);
				dialogueInfo.variables["step"] = 2;
				dialogueInfo.variables["xing"] = _Npc1.f_xing;
				dialogueInfo.variables["itemname"] = _GItem.f_chnname;
				bool isShangBing = ShangBing.GetShangBing(false);
				dialogueInfo.variables["showads"] = Ads.OK && isShangBing;
				ZhuJue.UpdateInfo();
				// --对话
				GameDialogue.StartConversation(_Npc1, dialogueInfo);
			}
		}
		else if(msg.message.Equals("占为己有战斗"))
		{
			//====和NPC1、2打====
			M_ZhuJue qt = M_ZhuJue.GetEntity(0);
			EventResult.Begin();
			dialogueInfo.conversation = "Event_BangShou";
			// On a win the item is added to the bag and the closing dialogue opens with no NPC.
			if(msg.boolParam)
			{
				GameResult.Append("击败了"+_Npc1.f_xing+_Npc1.f_ming, ResultType.GOOD);
				dialogueInfo.variables["step"] = 3;
				dialogueInfo.variables["xing"] = qt.f_xing;
				_GItem.AddToXingNang("ZhuJue", 1);
				GameResult.Append("得到了"+_GItem.f_chnname, ResultType.GOOD);
				Top.UpdateTop();
				// --对话
				GameDialogue.StartConversation(null, dialogueInfo);
			}
			// The backup and the ads flag apply to both outcomes, after the winning dialogue has
			// already been started.
			DB.BackUp();
			dialogueInfo.variables["showads"] = Ads.OK;
			if(msg.boolParam == false)
			{
				GameResult.Append("败给了"+_Npc1.f_xing+_Npc1.f_ming, ResultType.BAD);
				dialogueInfo.variables["step"] = 4;
				ShangBing.GetShangBing(false);
				GameDialogue.StartConversation(_Npc1, dialogueInfo);
			}
			// The f_xiayi loss from XiaYi(false, 8, 0.25f) is applied whether the seize battle was
			// won or lost.
			int tmp = qt.XiaYi(false, 8, 0.25f);
			qt.f_xiayi -= tmp;
			EventResult.Append("侠义值 -" + tmp, ResultType.BAD);
			ZhuJue.UpdateInfo();
		}
		else if(msg.message.Equals("结束"))
		{
			// Deletes the two duplicates made in Init, so "结束" must come after Init.
			_Npc1.Delete(true);
			_Npc2.Delete(true);
			isFinish = true;
		}
		return dialogueInfo;
	}
}
