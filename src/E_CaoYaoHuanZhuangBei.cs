/*
 * Runs a trade where an NPC offers a weapon or armor for a stack of the player's herbs. GetPercent
 * and Init derive the same value threshold from the player's Dengji, and a herb stack qualifies
 * when unit f_ccost times quantity reaches it. Init stores the chosen stack, offered shop item and
 * quantity in the fields; ReceiveMsg then either trades them for equipment ("交换") or gives the
 * herbs away for xiayi and mingsheng ("赠送"), and both take the herbs.
 */
using UnityEngine;
using System.Collections.Generic;

public class E_CaoYaoHuanZhuangBei : EventClass
{
	/// <summary>
	/// Player's herb stack chosen in Init; reduced and possibly deleted by either choice.
	/// </summary>
	private M_XingNang _caoyao;
	private M_Shop _zhuangbei;
	/// <summary>
	/// Herbs taken, derived in Init from the threshold and unit cost.
	/// </summary>
	private int _qty;

	public static int GetPercent()
	{
		int result = 0;
		List<M_XingNang> list = M_XingNang.FindEntities(entity=> 
			entity.f_juesename.Equals("ZhuJue") && entity.f_type.Equals(ItemType.草药)
		);
		bool have = false;
		M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
		// Ranks not listed keep 1000.
		int min = 1000;

		switch(zhujue.f_dengji)
		{
			case Dengji.江湖新秀:
			min = 500;
			break;
			case Dengji.江湖少侠:
			min = 1000;
			break;
			case Dengji.江湖大侠:
			min = 2000;
			break;
			case Dengji.一代宗师:
			min = 6000;
			break;
			case Dengji.绝世高人:
			min = 14000;
			break;
		}

		foreach(M_XingNang caoyao in list)
		{
			M_GItem gItem = M_GItem.FindEntity(entity=>
				entity.f_name.Equals(caoyao.f_daojuname));

			if(gItem.f_ccost*caoyao.f_qty >= min)
			{
				have = true;
				break;
			}
		}

		// Weight is three quarters of xiayi, rounded: 40 gives 30; zero xiayi or no qualifying
		// stack gives 0.
		if(have && zhujue.f_xiayi > 0)
		{
			result = Mathf.RoundToInt(zhujue.f_xiayi * 0.75f);
		}

		return result;
	}

	public override void Init()
	{
		List<M_XingNang> list = M_XingNang.FindEntities(entity=> 
			entity.f_juesename.Equals("ZhuJue") && entity.f_type.Equals(ItemType.草药)
		);
		M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
		int min = 1000;
		ItemType wuqiType = GetZhuJueWuQiType();
		List<M_Shop> shopList = new List<M_Shop>();

		// Thresholds match GetPercent; each rank also fixes the rarity band of offered items,
		// limited to the player's weapon type or armor.
		switch(zhujue.f_dengji)
		{
			case Dengji.江湖新秀:
			min = 500;
			shopList = M_Shop.FindEntities(entity=>
				entity.f_rare.Equals(ItemRare.一阶)
				&& (entity.f_type.Equals(wuqiType) || entity.f_type.Equals(ItemType.防具))
			);
			break;
			case Dengji.江湖少侠:
			min = 1000;
			shopList = M_Shop.FindEntities(entity=>
				(entity.f_rare.Equals(ItemRare.二阶) || entity.f_rare.Equals(ItemRare.一阶))
				&& (entity.f_type.Equals(wuqiType) || entity.f_type.Equals(ItemType.防具))
			);
			break;
			case Dengji.江湖大侠:
			min = 2000;
			shopList = M_Shop.FindEntities(entity=>
				(entity.f_rare.Equals(ItemRare.二阶) || entity.f_rare.Equals(ItemRare.三阶))
				&& (entity.f_type.Equals(wuqiType) || entity.f_type.Equals(ItemType.防具))
			);
			break;
			case Dengji.一代宗师:
			min = 6000;
			shopList = M_Shop.FindEntities(entity=>
				(entity.f_rare.Equals(ItemRare.四阶) || entity.f_rare.Equals(ItemRare.三阶))
				&& (entity.f_type.Equals(wuqiType) || entity.f_type.Equals(ItemType.防具))
			);
			break;
			case Dengji.绝世高人:
			min = 14000;
			shopList = M_Shop.FindEntities(entity=>
				entity.f_rare.Equals(ItemRare.四阶)
				&& (entity.f_type.Equals(wuqiType) || entity.f_type.Equals(ItemType.防具))
			);
			break;
		}

		List<M_XingNang> matchList = new List<M_XingNang>();

		foreach(M_XingNang caoyao in list)
		{
			M_GItem gItem = M_GItem.FindEntity(entity=>
				entity.f_name.Equals(caoyao.f_daojuname));

			if(gItem.f_ccost*caoyao.f_qty >= min)
			{
				matchList.Add(caoyao);
			}
		}

		// Indexed without a count check; relies on GetPercent having found a qualifying stack
		// under the same threshold.
		_caoyao = matchList[Random.Range(0, matchList.Count)];

		M_GItem gItemCaoYao = M_GItem.FindEntity(entity=>
			entity.f_name.Equals(_caoyao.f_daojuname));

		// Threshold 1000 and unit cost 300 give 3; a unit cost above the threshold gives 1. Since
		// the stack's value reached the threshold, it held at least this many when chosen.
		_qty = Mathf.Max(1, Mathf.FloorToInt(min / gItemCaoYao.f_ccost));

		_zhuangbei = shopList[Random.Range(0, shopList.Count)];
		M_GItem gItemZhuangBei = M_GItem.FindEntity(entity=>
			entity.f_name.Equals(_zhuangbei.f_daojuname));

		// Partner is nonhostile, of another menpai and at rank 江湖大侠 or lower.
		List<M_Npc> targetList = M_Npc.FindEntities(entity =>
			!entity.f_isteammate
			&& entity.f_type.Equals(JueSeType.普通)
			&& !string.IsNullOrEmpty(entity.f_area)
			&& !entity.f_menpai.Equals(zhujue.f_menpai)
			&& entity.f_dengji.CompareTo(Dengji.江湖大侠) <= 0
			&& entity.f_qinmidu >= 0
		);

		M_Npc targetNpc = targetList[Random.Range(0, targetList.Count)];

		QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
		dialogueInfo.conversation = "Event_CaoYaoHuanZhuangBei";
		dialogueInfo.variables["qty"] = _qty;
		dialogueInfo.variables["itemname"] = gItemCaoYao.f_chnname;
		dialogueInfo.variables["zhuangbeiname"] = gItemZhuangBei.f_chnname;
		GameDialogue.StartConversation(targetNpc, dialogueInfo);
	}

	public override QuestDialogueInfo ReceiveMsg(EventMsg msg)
	{
        QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
        if (msg.message.Equals("交换"))
		{
			M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
			EventResult.Begin();

			// The equipment is built from the recipe whose product is the offered item.
			M_XingNang zhuangbei = M_PeiFang.FindEntity(entity =>
				entity.f_chanwuname.Equals(_zhuangbei.f_daojuname)
			).CreateZhuangBei();

			zhuangbei.f_juesename = "ZhuJue";
			zhuangbei.f_isnew = true;

			M_GItem gItem = M_GItem.FindEntity(entity=>entity.f_name.Equals(_zhuangbei.f_daojuname));
			MuBiaoPage.GetItem(zhuangbei);
			GameResult.Append("得到了「"+gItem.f_chnname+"」", ResultType.GOOD);
			
			DB.BackUp();
            dialogueInfo.variables["showads"] = Ads.OK;

            {
				M_GItem gItemCaoYao = M_GItem.FindEntity(entity=>entity.f_name.Equals(_caoyao.f_daojuname));

				EventResult.Append("失去了「"+gItemCaoYao.f_chnname+"」"+(_qty > 1 ? "×"+_qty : ""),
					ResultType.BAD);
				// The stack is deleted once emptied; "赠送" repeats this block.
				_caoyao.f_qty -= _qty;
				if(_caoyao.f_qty <= 0)
				{
					_caoyao.Delete();
				}
			}
		}
		else if(msg.message.Equals("赠送"))
		{
			M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);
			EventResult.Begin();

			// The XiaYi result is added as returned; its line prints only when positive.
			int xy = zhuJue.XiaYi(true, 10, 0.25f);
			zhuJue.f_xiayi += xy;
			if(xy > 0)
			{
				GameResult.Append("侠义值 +" + xy, ResultType.GOOD);
			}

			// Raises mingsheng by a fifth, at least 10, never past 100: 60 gains 12, 95 gains 5.
			int add = Mathf.Min(100 - zhuJue.f_mingsheng, Mathf.Max(Mathf.RoundToInt(zhuJue.f_mingsheng * 0.2f), 10));
			zhuJue.f_mingsheng += add;
			if(add > 0)
			{
				GameResult.Append("名声 +" + add, ResultType.GOOD);
			}

			DB.BackUp();
            dialogueInfo.variables["showads"] = Ads.OK;

			{
				M_GItem gItemCaoYao = M_GItem.FindEntity(entity=>entity.f_name.Equals(_caoyao.f_daojuname));

				EventResult.Append("失去了「"+gItemCaoYao.f_chnname+"」"+(_qty > 1 ? "×"+_qty : ""),
					ResultType.BAD);
				_caoyao.f_qty -= _qty;
				if(_caoyao.f_qty <= 0)
				{
					_caoyao.Delete();
				}
			}
		}
		else if(msg.message.Equals("结束"))
		{
			isFinish = true;
		}

		return dialogueInfo;
	}
}
