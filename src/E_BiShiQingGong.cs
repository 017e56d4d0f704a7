/*
 * Runs a qinggong contest against a nonhostile NPC of another menpai whose f_shenfa is close to
 * the player's. The player picks a road: both may award a title through getReward, the side path
 * wins more often, and losing on it adds a ShangBing. getReward handles title lookup, stat bonus
 * and result text.
 */
using UnityEngine;
using System.Collections.Generic;

public class E_BiShiQingGong : EventClass
{
	private M_Npc _Npc = null;

	/// <summary>
	/// Nonzero only when a candidate exists and a ShangBing can be added; the weight is 5% of
	/// player f_shenfa, rounded, so 200 gives 10.
	/// </summary>
	public static int GetPercent()
	{
		int result = 0;
		M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

		List<M_Npc> targetList = M_Npc.FindEntities(entity =>
			!entity.f_isteammate
			&& entity.f_type.Equals(JueSeType.普通)
			&& !string.IsNullOrEmpty(entity.f_area)
            && !entity.f_menpai.Equals(zhujue.f_menpai)
			&& entity.f_shenfa > Mathf.FloorToInt(zhujue.f_shenfa*0.95f)
			&& entity.f_shenfa < Mathf.FloorToInt(zhujue.f_shenfa*1.30f)
			&& (entity.f_changzhangtype.Equals(NPC_ChengZhangType.身法)
			|| entity.f_changzhangtype.Equals(NPC_ChengZhangType.身法体魄)
			|| entity.f_changzhangtype.Equals(NPC_ChengZhangType.平均)
			|| entity.f_changzhangtype.Equals(NPC_ChengZhangType.膂力身法))
			&& entity.f_qinmidu >= 0
		);
		
		if(targetList.Count > 0 && ShangBing.CanAddShangBing())
		{
			result = Mathf.RoundToInt(zhujue.f_shenfa * 0.05f);
		}

		return result;
	}

	public override void Init()
	{
		M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
		// Same filter as GetPercent; the result is indexed without a count check, so the two must
		// stay identical.
		List<M_Npc> targetList = M_Npc.FindEntities(entity =>
			!entity.f_isteammate
			&& entity.f_type.Equals(JueSeType.普通)
			&& !string.IsNullOrEmpty(entity.f_area)
            && !entity.f_menpai.Equals(zhujue.f_menpai)
            && entity.f_shenfa > Mathf.FloorToInt(zhujue.f_shenfa*0.95f)
			&& entity.f_shenfa < Mathf.FloorToInt(zhujue.f_shenfa*1.30f)
			&& (entity.f_changzhangtype.Equals(NPC_ChengZhangType.身法)
			|| entity.f_changzhangtype.Equals(NPC_ChengZhangType.身法体魄)
			|| entity.f_changzhangtype.Equals(NPC_ChengZhangType.平均)
			|| entity.f_changzhangtype.Equals(NPC_ChengZhangType.膂力身法))
			&& entity.f_qinmidu >= 0
		);
		
		_Npc = targetList[Random.Range(0, targetList.Count)];

		QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
		dialogueInfo.conversation = "Event_BiShiQingGong";
		GameDialogue.StartConversation(_Npc, dialogueInfo);
	}

	public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
	{
        QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
        if (msg.message.Equals("走大路"))
		{
			M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
			
			// Main road: 50% title with step 1, otherwise step 2 at no cost.
			if(Random.Range(0, 100) < 50)
			{
				dialogueInfo.variables["step"] = 1;
                dialogueInfo.variables["chenghao"] = getReward();
            }
			else
			{
                dialogueInfo.variables["step"] = 2;
            }
		}
		else if(msg.message.Equals("走小道"))
		{
			int zhujue = M_ZhuJue.GetEntity(0).f_shenfa;
			int zhujuevalue = Mathf.RoundToInt(zhujue * Random.Range(1.05f, 1.2f));
			int npc = _Npc.f_shenfa;
			int npcvalue = Mathf.RoundToInt(npc * Random.Range(0.95f, 1.05f));

			// Side road: 70% title; the other 30% gives step 3 and a ShangBing.
			if(Random.Range(0, 100) < 70)
			{
				dialogueInfo.variables["step"] = 1;
                dialogueInfo.variables["chenghao"] = getReward();
            }
			else
			{
				DB.BackUp();
                dialogueInfo.variables["showads"] = Ads.OK;
				dialogueInfo.variables["step"] = 3;

				EventResult.Begin();
				ShangBing.AddShangBing();
				ZhuJue.UpdateInfo();
				Top.UpdateTop();
			}
		}
		else if(msg.message.Equals("结束"))
		{
			isFinish = true;
		}

		return dialogueInfo;
	}

	/// <summary>
	/// Picks a title, grants it if not yet owned, and returns its name for the dialogue variable
	/// "chenghao".
	/// </summary>
	private string getReward()
	{
		GameResult.Begin();
		M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
		ChengHaoRare rare = ChengHaoRare.中级;

		// Rank 江湖少侠 or lower draws 初级 titles; higher ranks draw 中级.
		if(zhujue.f_dengji.CompareTo(Dengji.江湖少侠) <= 0)
		{
			rare = ChengHaoRare.初级;
		}

		List<string> names = new List<string>();
		names.Add("飞天蝙蝠");
		names.Add("青翼蝠王");
		names.Add("万里独行");
		names.Add("一阵风");
		names.Add("没影子");
		names.Add("流星赶月");
		names.Add("快刀");
		names.Add("一苇渡江");
		names.Add("九现云龙");
		names.Add("玉面仙狐");
		names.Add("云天飞龙");
		names.Add("急风剑");
		names.Add("快手分金");
		names.Add("踏雪无痕");
		names.Add("飘萍客");
		names.Add("孤行客");

		// First choice: unowned titles from the name list at that rare with positive f_value.
		List<M_ChengHao> targetList = M_ChengHao.FindEntities(entity =>
			entity.f_isget == false
			&& names.Contains(entity.f_name)
			&& entity.f_rare.Equals(rare)
			&& (entity.f_value.CompareTo(0) > 0)
		);

		if(targetList.Count == 0)
		{
			// Fallback: any unowned 身法 title at that rare.
			targetList = M_ChengHao.FindEntities(entity =>
				entity.f_isget == false
				&& entity.f_rare.Equals(rare)
				&& entity.f_shuxingtype.Equals(ShuXingType.身法)
				&& (entity.f_value.CompareTo(0) > 0)
			);
		}

		if(targetList.Count == 0)
		{
			// Last fallback drops the unowned check, so an owned title can be drawn.
			targetList = M_ChengHao.FindEntities(entity =>
				entity.f_rare.Equals(rare)
				&& entity.f_shuxingtype.Equals(ShuXingType.身法)
				&& (entity.f_value.CompareTo(0) > 0)
			);
		}
		
		M_ChengHao r = targetList[Random.Range(0, targetList.Count)];

		// An owned pick adds no stats and leaves the current title alone, yet the result line
		// below is still appended.
		if(!r.f_isget)
		{
			r.f_isget = true;
			
			// Only these four attributes get the bonus; a name-list title of another ShuXingType
			// adds no stat.
			switch(r.f_shuxingtype)
			{
				case ShuXingType.膂力:
				zhujue.f_lvli_plus += r.f_value;
				break;
				case ShuXingType.根骨:
				zhujue.f_genfu_plus += r.f_value;
				break;
				case ShuXingType.体魄:
				zhujue.f_tipo_plus += r.f_value;
				break;
				case ShuXingType.身法:
				zhujue.f_shenfa_plus += r.f_value;
				break;
			}

			// Equips the new title only when the player has none.
			if(string.IsNullOrEmpty(zhujue.f_chenghao))
			{
				zhujue.f_chenghao = r.f_name;
			}
			
			Top.UpdateTop();
			ZhuJue.UpdateInfo();
		}

		GameResult.Append("获得称号「"+r.f_name+"」", ResultType.GOOD);

		return r.f_name;
	}
}
