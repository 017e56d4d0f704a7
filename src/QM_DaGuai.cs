/*
 * Runs one sect quest in which the player must clear every wild monster from one sect-specific
 * area. The quest is tracked by an M_RenWu database record held in _renwu. Create builds that
 * record, or Init attaches an existing one. Check, ReceiveMsg and NextYear each reload the record
 * by its f_name first, so _renwu must already be set. ReceiveMsg updates the kill count and sets
 * step 10 once all monsters are cleared; Check then opens a dialogue slot with the giver, and the
 * reward message pays out and deletes the record, while NextYear deletes it with a contribution
 * penalty.
 */
using UnityEngine;
using BansheeGz.BGDatabase;
using System;

public class QM_DaGuai:Quest{

	private M_RenWu _renwu;
	private bool _isDelete;
	private int _missionId;
    public bool isValid
    {
        // Reading this property has a side effect: a missing or deleted record sets _isDelete to
        // true, which marks the quest for removal.
        get{
			if( _renwu == null || _renwu.IsDeleted ) {
				_isDelete = true;
				return false;
			}
			return _renwu.f_valid;
		}
    }

    public bool isDelete
    {
        get{ return _isDelete; }
    }

	/// <summary>
	/// Acts only when the talking NPC is the quest giver and the quest has reached step 10. It
	/// takes the first of slots 1 to 6 with no "mission" key, stores that index in _missionId for
	/// the reward branch of ReceiveMsg, and fills the slot's four keys. If all six keys already
	/// exist, nothing is written and _missionId keeps its old value.
	/// </summary>
	public void Check( M_Npc npc, QuestDialogueInfo info ){
		_renwu = M_RenWu.FindEntity(delegate(M_RenWu entity) {
			return entity.f_name.Equals( _renwu.f_name );
		});
		if( npc.f_name.Equals( _renwu.f_faqijuese ) && _renwu.f_step == 10) {
			for (int i=1; i<=6; i++) {
				if (!info.variables.ContainsKey ("mission" + i)) {
					_missionId = i;
					info.variables ["mission"+i] = "门派任务";
					info.variables ["questentrance"+i] = "MenPaiRenWu";
					info.variables ["mission_step"+i] = 10;
					info.variables ["mission_param"+i] = "";
					return;
				}
			}
		}
	}

	public void Create( QuestInfo questInfo, QuestDialogueInfo info ) {
		M_ZhuJue zhujue = M_ZhuJue.GetEntity (0);

		string detail = "";
		string dialogue = "";

		string areaname = "";
		uint reward = 50;
		// The sect decides the area name; a sect not listed here leaves it empty.
		switch (zhujue.f_menpai) {
		case MenPai.少林寺:
			areaname = "sss_ml";
			break;
		case MenPai.武当派:
			areaname = "wds_sl";
			break;
		case MenPai.丐帮:
			areaname = "gbzd_xsl";
			break;
		case MenPai.古墓派:
			areaname = "hsrm_md";
			break;
		case MenPai.逍遥派:
			areaname = "pfm_sl";
			break;
		case MenPai.日月神教:
			areaname = "hmy_sy";
			break;
		case MenPai.五毒教:
			areaname = "mj_wdl";
			break;
		}

		M_Area area = M_Area.FindEntity (delegate(M_Area entity) {
			return entity.f_name.Equals( areaname );
		} );
		// Every wild monster in the area counts toward the target, but the texts below name only
		// the first one. npcs.Count is the total, so three monsters show "(0/3)".
		var npcs = M_Npc.FindEntities (delegate(M_Npc entity) {
			return entity.f_type.Equals( JueSeType.野怪 ) && areaname.Equals( entity.f_area );
		});

		dialogue = "[em6]" + area.f_didian.ToString () + area.f_chnname + "的" + npcs [0].f_xing + npcs [0].f_ming + "[/em6]严重地影响了我们的出入，你去把他们消灭了。";
		detail = "把<color=#A0373A>" + area.f_didian.ToString () + area.f_chnname + "的" + npcs [0].f_xing + npcs [0].f_ming + "</color>消灭了。\n" + npcs [0].f_xing + npcs [0].f_ming + ":<color=#A0373A>（" + 0 + "/" + npcs.Count + "）</color>";

		M_RenWu renwu = M_RenWu.NewEntity ();
		renwu.f_name = ID.create().ToString();   // 随机編號
		renwu.f_missiontype = MissionType.门派任务;
		renwu.f_questtype = QuestType.门派_剿匪;
		renwu.f_renwuname = "门派任务";
		renwu.f_qixian = 1;
		renwu.f_detail = detail;
		renwu.f_reward =  reward + "门派贡献";
		renwu.f_missiontarget = areaname;
		renwu.f_faqijuese = questInfo.npc.f_name;     // 發起人的名稱
		renwu.f_isfinish = false;
		renwu.f_valid = true;
		renwu.f_rewardtype = RewardType.贡献值;
		renwu.f_rewardvalue = (int)reward;
		renwu.f_step = 1;
		// intparam1 holds the cleared count and intparam2 the total. strparam1 and strparam2 keep
		// the place and monster names so ReceiveMsg can rebuild the detail text.
		renwu.f_intparam1 = 0;
		renwu.f_intparam2 = npcs.Count;
		renwu.f_strparam1 = area.f_didian.ToString() + area.f_chnname;
		renwu.f_strparam2 = npcs[0].f_xing + npcs[0].f_ming;

		info.variables ["menpaimissiondesc"] = dialogue;
		info.variables ["mission_step"] = 1;

		_renwu = renwu;
		_renwu.f_isnew = true;

		GameMiddle.JiYaoAlert();
	}

	public void Init( M_RenWu renwu ) {
		_renwu = renwu;
	}
		
	public bool NextYear(){

		_renwu = M_RenWu.FindEntity(delegate(M_RenWu entity) {
			return entity.f_name.Equals( _renwu.f_name );
		});

		M_ZhuJue zhujue = M_ZhuJue.GetEntity (0);

		// The penalty is a third of the reward in integer division, capped by the player's current
		// contribution. A reward of 50 gives a penalty of 16; a player holding 10 loses 10.
		int dv = Mathf.RoundToInt( _renwu.f_rewardvalue/3 );
		dv = Mathf.Min( zhujue.f_gongxian, dv );
		if (dv > 0) {
			GameResult.Begin ();
			zhujue.f_gongxian -= dv;
			if (zhujue.f_gongxian < 0)
				zhujue.f_gongxian = 0;
			GameResult.Append ("门派贡献 -" + dv, ResultType.BAD);
		}

		// The record is deleted whether or not a penalty applied, and the method always returns
		// true.
		_renwu.Delete ();
		Top.UpdateTop ();

		GameMiddle.JiYaoAlert();

		_isDelete = true;
		return true;
	}

	public void ReceiveMsg( QuestMsg msg, QuestDialogueInfo info ){
		_renwu = M_RenWu.FindEntity(delegate(M_RenWu entity) {
			return entity.f_name.Equals( _renwu.f_name );
		});
		M_ZhuJue zhujue = M_ZhuJue.GetEntity (0);

		if (msg.message.Equals ("消灭野怪")) {
			// Kills outside the target area are ignored. The count is rebuilt from the f_isescape
			// flags of all wild monsters in the area rather than incremented, so it never exceeds
			// the number of monsters found.
			if (msg.npc.f_area.Equals(_renwu.f_missiontarget)) {
				var list = M_Npc.FindEntities (delegate(M_Npc entity) {
					return entity.f_type.Equals( JueSeType.野怪 ) && _renwu.f_missiontarget.Equals( entity.f_area );
				});
				int z = 0;
				for (int i = 0; i < list.Count; i++) {
					if (list [i].f_isescape) {
						z++;
					}
				}
				_renwu.f_intparam1 = z;
				// With 3 monsters of which 2 are flagged, the detail shows "(2/3)". Once all 3 are
				// flagged, the quest moves to step 10 and the detail tells the player to report to
				// the giver.
				if (z == list.Count) {
					M_Npc npc = M_Npc.FindEntity (delegate(M_Npc entity) {
						return entity.f_name.Equals( _renwu.f_faqijuese );
					} );

					_renwu.f_detail = "已将" + _renwu.f_strparam2 + "全部消灭，向" + npc.f_xing + npc.f_ming + "报告任务。";
					_renwu.f_step = 10;
				} else {
					_renwu.f_detail = "把<color=#A0373A>" + _renwu.f_strparam1 + "的" + _renwu.f_strparam2 + "</color>消灭了。\n" + _renwu.f_strparam2 + ":<color=#A0373A>（" + _renwu.f_intparam1 + "/" + _renwu.f_intparam2 + "）</color>";
				}

				_renwu.f_isnew = true;
				GameMiddle.JiYaoAlert();
				DB.Save ();
			}
		} else if (msg.message.Equals ("门派奖励")) {
			GameResult.Begin ();
			zhujue.f_gongxian += _renwu.f_rewardvalue;
			GameResult.Append ("获得了 " + _renwu.f_rewardvalue + " 点门派贡献", ResultType.GOOD);

			int max = 100;

			// The pool holds tier-two shop items of the six listed types with an appearance rate
			// of at least 1. One entry is drawn at random, and 1 or 2 copies go to the "ZhuJue"
			// bag, because the int overload of Random.Range excludes its upper bound.
			if (UnityEngine.Random.Range (0, 100) < 100) {
				int rnd = UnityEngine.Random.Range( 0, max );
				ItemRare rare = ItemRare.二阶;

				var list = M_Shop.FindEntities (delegate (M_Shop entity) {
					if (entity.f_rare.Equals(rare) ) {
						if (entity.f_type.Equals( ItemType.琴谱 ) || entity.f_type.Equals( ItemType.棋谱 ) || entity.f_type.Equals( ItemType.书法 ) || entity.f_type.Equals( ItemType.绘画 ) || entity.f_type.Equals( ItemType.茶类 ) || entity.f_type.Equals( ItemType.酒类 )) {
							return entity.f_chuxianjilv >= 1f;
						}
					}
					return false;
				});
				var shopitem = list [UnityEngine.Random.Range (0, list.Count)];
				var item = M_GItem.FindEntity (delegate(M_GItem entity) {
					return entity.f_name.Equals( shopitem.f_daojuname );
				});
					
				int amount = UnityEngine.Random.Range (1, 3);
				item.AddToXingNang ("ZhuJue", amount);

				GameResult.Append ("获得了「" + item.f_chnname + "」×" + amount, ResultType.GOOD);
			}

			_renwu.Delete ();
			DB.Save ();
			Top.UpdateTop ();
			GameMiddle.JiYaoAlert();
			_isDelete = true;

			// Clears the slot that Check recorded in _missionId; the keys are blanked, not
			// removed.
			info.variables ["mission_step"+_missionId] = 0;
			info.variables ["mission"+_missionId] = "";
			info.variables ["questentrance"+_missionId] = "";
			info.variables ["mission_param"+_missionId] = "";
		} else if( msg.message.Equals( "结束门派任务" ) ) {
			_renwu.Delete ();
			DB.Save ();
			Top.UpdateTop ();
			GameMiddle.JiYaoAlert();
			_isDelete = true;
		}
	}
}
