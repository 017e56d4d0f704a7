/*
 * Runs a beggar-sect quest in which the player meets a sect contact in a random area's inn and
 * defeats a generated bully in a 3v3 battle. Create makes two NPCs: a copy of a template disciple
 * as the contact, named in f_missiontarget, and the bully, named in f_strparam1. Every later call
 * finds them again by those names. The battle result message sets the step: 10 on a win, or
 * removal of the quest on a loss. Reporting back to the giver at step 10 claims a dialogue slot,
 * and the reward message pays out and deletes everything. NextYear and the end message also delete
 * both NPCs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QM_ChengZhiEBa:Quest
{
	private M_RenWu _renwu;
	public bool isValid{
		get{
			if(_renwu==null||_renwu.IsDeleted){
				_isDelete=true;
				return false;
			}else{
				return _renwu.f_valid;
			}
		}
	}
	private bool _isDelete=false;
	private int _missionId;
	public bool isDelete{
		get{
			return _isDelete;
		}
	}
	/// <summary>
	/// Passed unchanged to createNPC when the bully is made.
	/// </summary>
	private string ebaid="ebaid";
	public void Check(M_Npc npc, QuestDialogueInfo info)
	{
		_renwu=M_RenWu.FindEntity(delegate(M_RenWu entity){return entity.f_name.Equals(_renwu.f_name);});
		// The giver is only offered the hand-in once the battle has been won (step 10). Otherwise,
		// talking to the contact opens the quest conversation.
		if(npc.f_name.Equals(_renwu.f_faqijuese)&&_renwu.f_step==10){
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
		}else if(npc.f_name.Equals(_renwu.f_missiontarget)){
			M_ZhuJue player = M_ZhuJue.GetEntity (0);
			// The conversation receives the current step and a form of address that depends on the
			// player's sex, built from the player's surname for male players.
			info.variables["mission_step"]=_renwu.f_step;
			if (player.f_sex.Equals (Sex.男)) {
				info.variables["chenghu"]= player.f_xing + "大哥";
			} else {
				info.variables["chenghu"]="大姐头";
			}
			info.conversation="ChengZhiEBa";
		}
	}
	public void Create(QuestInfo questInfo,QuestDialogueInfo info){
		M_ZhuJue player = M_ZhuJue.GetEntity (0);
		// Combat power range for the bully, used as strict bounds, so values of exactly 7500 or
		// 15000 are excluded.
		Vector2Int gongli = new Vector2Int (7500, 15000);
		int reward = 120;
		int rnd = 0;
		string[] areas = {
			"dl_lmkz",
			"gs_ylkz",
			"ly_hlkz"
		};
		rnd = UnityEngine.Random.Range (0, areas.Length);
		M_Area a = M_Area.FindEntity (delegate(M_Area entity) {
			return entity.f_name.Equals (areas [rnd]);
		});
		M_Npc source = M_Npc.FindEntity (delegate(M_Npc entity) {
			return entity.f_name.Equals ("丐帮弟子1");
		});
		// The contact is a duplicate of the template NPC under a fresh unique name, placed in the
		// chosen area and typed as an orange quest NPC.
		M_Npc target = source.Duplicate(ID.create().ToString ());
		target.f_isescape=false;
		target.f_isteammate=false;
		target.f_isjiaotou=false;
		target.f_type=JueSeType.任务NPC橙;
		target.f_area=a.f_name;
		List<M_NpcGongLi> ebas=M_NpcGongLi.FindEntities(delegate(M_NpcGongLi entity) {
			// Bully candidates are male, not Shaolin, and within the power range.
			return !entity.f_menpai.Equals(MenPai.少林寺)&&entity.f_gongli>gongli.x&&entity.f_gongli<gongli.y&&entity.f_sex.Equals(Sex.男);
		});
		rnd = UnityEngine.Random.Range (0, ebas.Count);
		M_Npc eba =ebas[rnd].createNPC(ebaid);
		eba.f_type = JueSeType.任务NPC红;
		// The empty area keeps the bully out of any location; it appears only through the battle
		// and its conversation.
		eba.f_area = "";
		List<M_Xing> a1 = M_Xing.FindEntities (delegate(M_Xing entity) {
			return !string.IsNullOrEmpty (entity.f_name);
		});
		rnd = UnityEngine.Random.Range (0, a1.Count);
		eba.f_xing = a1 [rnd].f_name;
		List<M_Ming> a2 = M_Ming.FindEntities (delegate(M_Ming entity) {
			return entity.f_sex.Equals (target.f_sex);
		});
		rnd = UnityEngine.Random.Range (0, a2.Count);
		eba.f_ming = a2 [rnd].f_name;
		string desc="近日收到报告，[em6]"+a.f_didian.ToString()+"[/em6]来了一恶霸[em6]"+eba.f_xing+eba.f_ming+"[/em6]，仗势欺人，多次打伤帮中的兄弟，你去给他一点教训。"+a.f_didian.ToString()+"的兄弟会在当地[em6]客栈[/em6]跟你接头。";
		string str = "前往<color=#A0373A>"+a.f_didian.ToString()+"</color>当地<color=#A0373A>客栈</color>帮助帮中弟子教训恶霸<color=#A0373A>"+eba.f_xing+eba.f_ming+"</color>。";
		M_RenWu renwu = M_RenWu.NewEntity ();
		renwu.f_name = ID.create ().ToString ();
		renwu.f_missiontype = MissionType.门派任务;
		renwu.f_questtype = QuestType.门派_丐帮_惩治恶霸;
		renwu.f_renwuname = "门派任务";
		renwu.f_qixian = 1;
		renwu.f_detail = str;
		renwu.f_reward = reward+"门派贡献";
		renwu.f_missiontarget = target.f_name;
		renwu.f_faqijuese = questInfo.npc.f_name;
		renwu.f_isfinish = false;
		renwu.f_valid = true;
		renwu.f_rewardtype = RewardType.贡献值;
		renwu.f_rewardvalue = reward;
		renwu.f_step = 1;
		// Stores the bully's name so later calls can find it.
		renwu.f_strparam1=eba.f_name;

		info.variables ["menpaimissiondesc"] = desc;
		info.variables ["mission_step"] = 1;

		_renwu = renwu;
		_renwu.f_isnew = true;
		GameMiddle.JiYaoAlert();
	}
	public void Init(M_RenWu renwu){
		_renwu=renwu;
	}
	/// <summary>
	/// Same year-end penalty as the gathering quest (a third of 120 is 40, capped at the player's
	/// contribution), and it also removes both generated NPCs.
	/// </summary>
	public bool NextYear(){
		_renwu=M_RenWu.FindEntity(delegate(M_RenWu entity){return entity.f_name.Equals(_renwu.f_name);});
		M_ZhuJue player = M_ZhuJue.GetEntity (0);
		M_Npc target = M_Npc.FindEntity (delegate(M_Npc entity) {
			return entity.f_name.Equals (_renwu.f_missiontarget);
		});
		M_Npc eba = M_Npc.FindEntity (delegate(M_Npc entity) {
			return entity.f_name.Equals (_renwu.f_strparam1);
		});
		int reward=Mathf.RoundToInt(_renwu.f_rewardvalue/3);
		reward = Mathf.Min (player.f_gongxian, reward);
		if (reward > 0) {
			GameResult.Begin ();
			player.f_gongxian -= reward;
			if (player.f_gongxian < 0)
				player.f_gongxian = 0;
			GameResult.Append ("门派贡献 -" + reward, ResultType.BAD);
		}
		ExtensionMethods.Delete (eba, true);
		ExtensionMethods.Delete (target, true);
		_renwu.Delete();
		Top.UpdateTop();
		GameMiddle.JiYaoAlert();
		_isDelete=true;
		return true;
	}
	public void ReceiveMsg(QuestMsg msg,QuestDialogueInfo info)
	{
		_renwu=M_RenWu.FindEntity(delegate(M_RenWu entity){return entity.f_name.Equals(_renwu.f_name);});
		M_ZhuJue player = M_ZhuJue.GetEntity (0);
		M_Npc target = M_Npc.FindEntity (delegate(M_Npc entity) {
			return entity.f_name.Equals (_renwu.f_missiontarget);
		});
		M_Npc eba = M_Npc.FindEntity (delegate(M_Npc entity) {
			return entity.f_name.Equals (_renwu.f_strparam1);
		});
		if (msg.message.Equals ("惩治恶霸战斗开始")) {
			// The enemy team is the bully plus the same template NPC listed twice. The battle
			// reports back through ReceiveMsg with the message in its second argument.
			M_Npc guFa = M_Npc.FindEntity (delegate(M_Npc entity) {
				return entity.f_name.Equals ("姑苏恶霸1");
			});
			List<M_Npc> npcs=new List<M_Npc>();
			npcs.Add(eba);
			npcs.Add(guFa);
			npcs.Add(guFa);
			GameBattle.Quest_3v3 (npcs,"惩治恶霸战斗");
			return;
		}
		if (msg.message.Equals ("惩治恶霸战斗")) {
			// Fighting costs one action point, and the contact is marked escaped whether the fight
			// is won or lost.
			player.f_xingdongli -= 1;
			target.f_isescape = true;
			if (msg.boolParam) {
				_renwu.f_step = 10;
				M_Npc gNpc = M_Npc.FindEntity (delegate(M_Npc entity) {
					return entity.f_name.Equals (_renwu.f_faqijuese);
				});
				_renwu.f_detail = "已顺利惩治恶霸"+eba.f_xing+eba.f_ming+"，向"+gNpc.f_xing+gNpc.f_ming+"报告任务。";
				_renwu.f_isnew = true;
				GameMiddle.JiYaoAlert();
			} else {
				_renwu.f_step = 3;
			}
			info.conversation = "ChengZhiEBa";
			info.variables ["mission_step"] = _renwu.f_step;
			// The conversation starts before any loss cleanup, so the bully still exists while it
			// speaks at step 10 or 3.
			GameDialogue.StartConversation (eba, info);
			// A loss ends the quest at once: both NPCs and the record are removed with no penalty.
			if (!msg.boolParam) {
				ExtensionMethods.Delete (eba, true);
				ExtensionMethods.Delete (target, true);
				_renwu.Delete ();
				_isDelete = true;
				GameMiddle.JiYaoAlert();
			}

			DB.Save ();
			Top.UpdateTop ();
			return;
		}
		if (msg.message.Equals ("门派奖励")) {
			GameResult.Begin ();
			player.f_gongxian += _renwu.f_rewardvalue;
			GameResult.Append ("获得了 " + _renwu.f_rewardvalue + " 点门派贡献", ResultType.GOOD);

			if (UnityEngine.Random.Range (0, 100) < 100) {
				int rnd6 = UnityEngine.Random.Range (0, 100);
				ItemRare rare = ItemRare.一阶;
				// The bonus pool here is always the third rarity tier, drawn from the same shop
				// filter as the gathering quest.
				rare = ItemRare.三阶;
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
				int amount=UnityEngine.Random.Range (1, 3);
				ExtensionMethods.AddToXingNang (shangpin,"ZhuJue",amount);
				GameResult.Append ("获得了「" + shangpin.f_chnname + "」×" + amount, ResultType.GOOD);
			}
			ExtensionMethods.Delete (target, true);
			ExtensionMethods.Delete (eba, true);
			_renwu.Delete ();
			DB.Save ();
			Top.UpdateTop ();
			GameMiddle.JiYaoAlert();
			_isDelete = true;
			// Clears the slot claimed in Check so it can be reused.
			info.variables ["mission_step"+_missionId]=0;
			info.variables ["mission"+_missionId]="";
			info.variables ["questentrance"+_missionId]="";
			info.variables ["mission_param"+_missionId]="";
			return;
		}
		// Abandoning removes both NPCs and the record but does not reset the dialogue slot
		// variables.
		if (msg.message.Equals ("结束门派任务")) {
			ExtensionMethods.Delete (target,true);
			ExtensionMethods.Delete (eba, true);
			_renwu.Delete ();
			DB.Save ();
			Top.UpdateTop ();
			GameMiddle.JiYaoAlert();
			_isDelete = true;
			return;
		}
	}
}
