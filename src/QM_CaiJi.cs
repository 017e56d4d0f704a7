/*
 * Runs a sect gathering quest in which the player must bring a number of one material to the NPC
 * who gave the quest. The static getRenWu must run before Create, because it picks the item and
 * caches it in the shared static _item that Create reads. Create builds the M_RenWu record.
 * ReceiveMsg updates progress after inventory messages and, on the reward message, takes the
 * items, pays contribution plus a random bonus item, deletes the record and frees the dialogue
 * slot that Check claimed. NextYear and the end message cancel the quest. Each call first reloads
 * the record by its f_name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QM_CaiJi:Quest
{
	private M_RenWu _renwu;
	public bool isValid{
		get{
			// Reading this property has a side effect: a missing or deleted record also sets
			// _isDelete, so isDelete turns true after the first check of validity.
			if(_renwu==null||_renwu.IsDeleted){
				_isDelete=true;
				return false;
			}else{
				return _renwu.f_valid;
			}
		}
	}
	private bool _isDelete=false;
	/// <summary>
	/// Dialogue slot number (1 to 6) claimed in Check and cleared in ReceiveMsg on reward. It stays
	/// 0 until Check finds a free slot.
	/// </summary>
	private int _missionId;
	public bool isDelete{
		get{
			return _isDelete;
		}
	}
	public void Check(M_Npc npc, QuestDialogueInfo info)
	{
		// Reloads the record by name so the checks below see its stored state.
		_renwu=M_RenWu.FindEntity(delegate(M_RenWu entity){return entity.f_name.Equals(_renwu.f_name);});
		if(npc.f_name.Equals(_renwu.f_faqijuese)){
			int qty=0;
			// Only the first matching bag entry of the protagonist is counted; no entry means a
			// count of 0.
			List<M_XingNang> xingnangs=M_XingNang.FindEntities(delegate(M_XingNang entity){return entity.f_daojuname.Equals(_renwu.f_missiontarget)&&entity.f_juesename.Equals("ZhuJue");});
			if(xingnangs.Count>0){
				qty=xingnangs[0].f_qty;
			}
			if(qty>=_renwu.f_intparam1){
				
				// Claims the first of slots 1 to 6 whose "mission" key is absent. If all six
				// exist, nothing is written and _missionId keeps its previous value.
				for(int i=1;i<=6;i++){
					if(!info.variables.ContainsKey("mission"+i)){
						_missionId=i;
						info.variables["mission"+i]="门派任务";
						info.variables["questentrance"+i]="MenPaiRenWu";
						info.variables["mission_step"+i]=10;
						info.variables["mission_param"+i]="";
						break;
					}
				}
				// Saves only when the step actually changes, so repeated checks after completion
				// do no extra saves.
				if(_renwu.f_step!=10){
					_renwu.f_step=10;
					DB.Save();
				}
			}
		}
	}
	public void Init(M_RenWu renwu){
		_renwu=renwu;
	}
	/// <summary>
	/// Cancels the quest at year end with a penalty of a third of the reward, capped at the
	/// player's current contribution. For example, reward 90 gives a penalty of 30, but a player
	/// holding 20 loses only 20. A zero result skips the result popup. It always returns true.
	/// </summary>
	public bool NextYear(){
		_renwu=M_RenWu.FindEntity(delegate(M_RenWu entity){return entity.f_name.Equals(_renwu.f_name);});
		M_ZhuJue player = M_ZhuJue.GetEntity(0);
		int reward=Mathf.RoundToInt(_renwu.f_rewardvalue/3);
		reward = Mathf.Min (player.f_gongxian, reward);
		if (reward > 0) {
			GameResult.Begin ();
			player.f_gongxian -= reward;
			if (player.f_gongxian < 0)
				player.f_gongxian = 0;
			GameResult.Append ("门派贡献 -" + reward, ResultType.BAD);
		}
		_renwu.Delete();
		Top.UpdateTop();
		_isDelete=true;
		GameMiddle.JiYaoAlert();
		return true;
	}
	/// <summary>
	/// Picks a random gathering target and returns its display label with the contribution reward.
	/// It also stores the item in _item for the following Create.
	/// </summary>
	public static string getRenWu(){
		M_ZhuJue player = M_ZhuJue.GetEntity(0);
		ItemType[] types = new ItemType[]{
			ItemType.矿石,
			ItemType.草药,
			ItemType.皮毛
		};
		int index = 0;
		if (player.f_menpai.Equals (MenPai.少林寺)) {
			// Integer Random.Range excludes its upper bound, so Shaolin players get index 0 or 1
			// only and never the third material type.
			index=UnityEngine.Random.Range(0,2);
		} else {
			index = UnityEngine.Random.Range(0,3);
		}
		ItemType type = types[index];
		int lv = getCaijilv(type);
		ItemRare maxRare = ItemRare.一阶;
		// Sect rank caps the rarity. Any rank not listed keeps the first tier.
		switch (player.f_diwei) {
		case DiWei.入门弟子:
			maxRare = ItemRare.一阶;
			break;
		case DiWei.入室弟子:
			maxRare = ItemRare.二阶;
			break;
		case DiWei.嫡传弟子:
			maxRare = ItemRare.三阶;
			break;
		case DiWei.长老:
			maxRare = ItemRare.四阶;
			break;
		case DiWei.护法:
			maxRare = ItemRare.五阶;
			break;
		}
		// Candidates must match the type, be at or below the rarity cap, and require no more than
		// the combined gathering level.
		List<M_CaiJi> items = M_CaiJi.FindEntities (delegate(M_CaiJi entity) {
			return entity.f_itemrare.CompareTo(maxRare)<=0 && entity.f_yaoqiulv<=lv && entity.f_itemtype.Equals(type);
		});
		M_CaiJi caiji=items[UnityEngine.Random.Range(0,items.Count)];
		_item = M_GItem.FindEntity (delegate(M_GItem entity) {
			return entity.f_name.Equals (caiji.f_itemname);
		});
		string rtn= "采集「"+_item.f_chnname+"」";
		rtn+="<size=30>  [em7]"+getReward(_item.f_rare)+"贡献[/em7]</size>";
		return rtn;
	}
	private static M_GItem _item{ set; get; }
	public void Create(QuestInfo questInfo,QuestDialogueInfo info){
		M_ZhuJue player = M_ZhuJue.GetEntity (0);
		// The required count falls as rarity rises: 16, 10, 6, 4, then 2. An unlisted rarity keeps
		// 16.
		int amount=16;
		switch (_item.f_rare) {
		case ItemRare.一阶:
			amount=16;
			break;
		case ItemRare.二阶:
			amount=10;
			break;
		case ItemRare.三阶:
			amount=6;
			break;
		case ItemRare.四阶:
			amount=4;
			break;
		case ItemRare.五阶:
			amount=2;
			break;
		}
		int reward = getReward (_item.f_rare);
		List<M_XingNang> xingnangs=M_XingNang.FindEntities(delegate(M_XingNang entity){return entity.f_daojuname.Equals(_item.f_name)&&entity.f_juesename.Equals("ZhuJue");});
		int qty=0;
		if(xingnangs.Count>0){
			qty=xingnangs[0].f_qty;
		}
		string str = "";
		string desc="";
		// desc goes to the dialogue through info.variables, while str becomes the quest-log detail
		// with a live (have/need) counter.
		desc="库房的[em6]" + _item.f_chnname + "[/em6]用完了，你去采集[em6]"+amount+"份"+_item.f_chnname+"[/em6]回来吧。";
		str = "库房的<color=#A0373A>"+_item.f_chnname+"</color>用完了，你去采集<color=#A0373A>"+amount+"份"+_item.f_chnname+"</color>回来。\n";
		str+=_item.f_chnname+":"+"<color=#A0373A>（"+qty+"/"+amount+"）</color>";
		M_RenWu renwu = M_RenWu.NewEntity ();
		renwu.f_name = ID.create ().ToString ();
		renwu.f_missiontype = MissionType.门派任务;
		renwu.f_questtype = QuestType.门派_采集;
		renwu.f_renwuname = "门派任务";
		renwu.f_qixian = 1;
		renwu.f_detail = str;
		renwu.f_reward = reward+"门派贡献";
		renwu.f_missiontarget = _item.f_name;
		renwu.f_faqijuese = questInfo.npc.f_name;
		renwu.f_isfinish = false;
		renwu.f_valid = true;
		renwu.f_rewardtype = RewardType.贡献值;
		renwu.f_rewardvalue = reward;
		renwu.f_step = 1;
		// f_intparam1 holds the required count that Check and ReceiveMsg compare the bag against.
		renwu.f_intparam1 = amount;
		info.variables ["menpaimissiondesc"] = desc;
		info.variables ["mission_step"] = 1;
		_renwu = renwu;
		_renwu.f_isnew = true;
		GameMiddle.JiYaoAlert();
	}
	/// <summary>
	/// Any message not handled below is ignored.
	/// </summary>
	public void ReceiveMsg(QuestMsg msg,QuestDialogueInfo info)
	{
		_renwu=M_RenWu.FindEntity(delegate(M_RenWu entity){return entity.f_name.Equals(_renwu.f_name);});
		M_ZhuJue player = M_ZhuJue.GetEntity (0);
		M_GItem item = M_GItem.FindEntity (delegate(M_GItem entity) {
			return entity.f_name.Equals (_renwu.f_missiontarget);
		});
		// Gathering, crafting, buying and selling can all change the bag count, so the detail text
		// and step are rebuilt each time. Selling below the required count moves step 10 back to
		// 1.
		if (msg.message.Equals ("采集") ||msg.message.Equals ("生产") || msg.message.Equals ("购买") || msg.message.Equals ("出售")) {
			List<M_XingNang> xingnangs=M_XingNang.FindEntities(delegate(M_XingNang entity){return entity.f_daojuname.Equals(_renwu.f_missiontarget)&&entity.f_juesename.Equals("ZhuJue");});
			int qty=0;
			if(xingnangs.Count>0){
				qty=xingnangs[0].f_qty;
			}
			_renwu.f_detail="库房的<color=#A0373A>" + item.f_chnname + "</color>用完了，你去采集<color=#A0373A>"+_renwu.f_intparam1+"份"+item.f_chnname+"</color>回来。\n";
			_renwu.f_detail+=item.f_chnname+":"+"<color=#A0373A>（"+qty+"/"+_renwu.f_intparam1+"）</color>";
			if (qty >= _renwu.f_intparam1) {
				_renwu.f_step=10;
			} else {
				_renwu.f_step=1;
			}
			_renwu.f_isnew = true;
			GameMiddle.JiYaoAlert();
			DB.Save ();
			return;
		}
		// Hands in the materials: the required count is removed from the first bag stack, and the
		// stack is deleted if it reaches zero or less.
		if (msg.message.Equals ("门派奖励")) {
			List<M_XingNang> xingnangs=M_XingNang.FindEntities(delegate(M_XingNang entity){return entity.f_daojuname.Equals(_renwu.f_missiontarget)&&entity.f_juesename.Equals("ZhuJue");});
			xingnangs [0].f_qty -= _renwu.f_intparam1;
			if (xingnangs [0].f_qty <= 0) {
				xingnangs [0].Delete ();
			}
			GameResult.Begin ();
			GameResult.Append ("失去了 「"+item.f_chnname+"」×"+_renwu.f_intparam1, ResultType.BAD);
			player.f_gongxian += _renwu.f_rewardvalue;
			GameResult.Append ("获得了 " + _renwu.f_rewardvalue + " 点门派贡献", ResultType.GOOD);
			if (UnityEngine.Random.Range (0, 100) < 100) {
				int rnd6 = UnityEngine.Random.Range (0, 100);
				ItemRare rare = ItemRare.一阶;
				// Half the time the bonus item keeps the material's rarity, otherwise it drops one
				// tier, held at enum value 0.
				if (rnd6 < 50) {
					rare=item.f_rare;
				} else {
					int newrare = Mathf.Max(0,(int)item.f_rare-1);
					rare=(ItemRare)newrare;
				}
				// The bonus pool is shop entries of that rarity in the listed artistic or
				// consumable types whose f_chuxianjilv is at least 1.
				List<M_Shop> items = M_Shop.FindEntities (delegate(M_Shop entity) {
					if (entity.f_rare.Equals (rare)) {
						if (entity.f_type.Equals (ItemType.琴谱) || entity.f_type.Equals (ItemType.棋谱)||entity.f_type.Equals (ItemType.书法)||entity.f_type.Equals (ItemType.绘画)||entity.f_type.Equals (ItemType.茶类)||entity.f_type.Equals (ItemType.酒类)) {
							return entity.f_chuxianjilv >= 1f;
						} else {
							return false;
						}
					}
					return false;
				});
				M_Shop shopitem= items [UnityEngine.Random.Range (0, items.Count)];
				M_GItem shangpin = M_GItem.FindEntity (delegate(M_GItem entity) {
					return entity.f_name.Equals (shopitem.f_daojuname);
				});
				// Integer range with an exclusive upper bound, so the bonus is 1 or 2 items.
				int amount=UnityEngine.Random.Range (1, 3);
				ExtensionMethods.AddToXingNang (shangpin,"ZhuJue",amount);
				GameResult.Append ("获得了「" + shangpin.f_chnname + "」×" + amount, ResultType.GOOD);
			}
			_renwu.Delete ();
			DB.Save ();
			Top.UpdateTop ();
			GameMiddle.JiYaoAlert();
			_isDelete = true;
			// Frees the slot that Check filled, so a later quest can reuse that slot number.
			info.variables ["mission_step"+_missionId]=0;
			info.variables ["mission"+_missionId]="";
			info.variables ["questentrance"+_missionId]="";
			info.variables ["mission_param"+_missionId]="";
			return;
		}
		// Abandoning deletes the record with no contribution penalty and leaves the dialogue slot
		// variables as they are.
		if (msg.message.Equals ("结束门派任务")) {
			_renwu.Delete ();
			DB.Save ();
			Top.UpdateTop ();
			GameMiddle.JiYaoAlert();
			_isDelete = true;
			return;
		}
	}
	/// <summary>
	/// Returns the gathering level for a type: the player's skill plus every teammate's skill,
	/// capped by a table indexed by the player's own skill. Example: mining skill 2 gives a cap of
	/// 8, and teammates with 3 and 4 give 2+7=9, which is cut to 8. Unlisted types return 0.
	/// </summary>
	private static int getCaijilv(ItemType type){
		M_ZhuJue player = M_ZhuJue.GetEntity (0);
		int[] tiaojians=new int[]{2,5,8,12,16,20};
		List<M_Npc> teammates = M_Npc.FindEntities (delegate(M_Npc entity) {
			return entity.f_isteammate;
		});
		int rtn=0;
		int max=0;
		switch (type) {
		case ItemType.矿石:
			rtn=player.f_wakuang;
			max=tiaojians[player.f_wakuang];
			foreach (var item in teammates) {
				rtn+=item.f_wakuang;
			}
			if (rtn > max) {
				rtn=max;
			}
			break;
		case ItemType.草药:
			rtn=player.f_caiyao;
			max=tiaojians[player.f_caiyao];
			foreach (var item in teammates) {
				rtn+=item.f_caiyao;
			}
			if (rtn > max) {
				rtn=max;
			}
			break;
		case ItemType.皮毛:
			rtn=player.f_dalie;
			max=tiaojians[player.f_dalie];
			foreach (var item in teammates) {
				rtn+=item.f_dalie;
			}
			if (rtn > max) {
				rtn=max;
			}
			break;
		}
		return rtn;
	}
	/// <summary>
	/// Contribution paid per rarity tier: 40, 60, 90, 140, 240. Any other rarity gives 0.
	/// </summary>
	private static int getReward(ItemRare rare){
		int reward=0;
		switch (rare) {
		case ItemRare.一阶:
			reward=40;
			break;
		case ItemRare.二阶:
			reward=60;
			break;
		case ItemRare.三阶:
			reward=90;
			break;
		case ItemRare.四阶:
			reward=140;
			break;
		case ItemRare.五阶:
			reward=240;
			break;
		}
		return reward;
	}
}
