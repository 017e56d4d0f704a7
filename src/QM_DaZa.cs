/*
 * Runs a sect chore quest: the player must sweep, carry water or chop wood twice at one indoor
 * area, tracked by an M_RenWu record in _renwu. Create picks the chore from the player's age and
 * picks the area. It then moves the first NPC of that chore type there and stores that NPC's name
 * as the mission target. ReceiveMsg counts messages matching the target's type and sets step 10 on
 * the second one; on the reward message it pays contribution, an item and gold, then deletes the
 * record. Check opens a dialogue slot with the giver at step 10, and NextYear deletes the record
 * with a penalty; every method except Create and Init reloads the record by f_name, so one of
 * those two must run first.
 */
using UnityEngine;
using BansheeGz.BGDatabase;
using System;

public class QM_DaZa:Quest{

	private M_RenWu _renwu;
	private bool _isDelete;
	private int _missionId;
    public bool isValid
    {
        get{
			// A missing or deleted record sets _isDelete as a side effect of reading this
			// property.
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
	/// Runs only for the giver at step 10. It writes the quest into the first of slots 1 to 6 that
	/// lacks a "mission" key and stores that index in _missionId, which the reward branch later
	/// clears. If all six keys exist, it does nothing.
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

		JueSeType[] types = new JueSeType[]{ JueSeType.打扫, JueSeType.挑水, JueSeType.砍柴 };
		JueSeType type = types[0];

		// Ages 15, 16 and 17 fix the chore to sweeping, carrying water and chopping wood in turn.
		// Other ages draw index 0 to 2 at random, because the int overload of Random.Range
		// excludes its upper bound.
		if( zhujue.f_old == 15 ) {
			type = types [0];
		} else if (zhujue.f_old == 16) {
			type = types [1];
		} else if (zhujue.f_old == 17) {
			type = types [2];
		} else {
			int rnd = UnityEngine.Random.Range( 0, types.Length );
			type = types [rnd];
		}

		string detail = "";
		string dialogue = "";

		// The sect decides the place, which defaults to the first one when the sect is not listed.
		DiDian diDian = DiDian.少室山;
		switch (zhujue.f_menpai) {
		case MenPai.少林寺:
			diDian = DiDian.少室山;
			break;
		case MenPai.武当派:
			diDian = DiDian.武当山;
			break;
		case MenPai.丐帮:
			diDian = DiDian.丐帮总坛;
			break;
		case MenPai.古墓派:
			diDian = DiDian.活死人墓;
			break;
		case MenPai.逍遥派:
			diDian = DiDian.缥缈峰;
			break;
		case MenPai.日月神教:
			diDian = DiDian.黑木岭;
			break;
		case MenPai.五毒教:
			diDian = DiDian.苗疆;
			break;
		}

		// Candidate areas must be at that place, indoor, unlocked and without a default NPC. One
		// is drawn at random, and at age 15 a fixed area per sect replaces it.
		var list = M_Area.FindEntities( delegate(M_Area entity) {
			if( entity.f_didian.Equals( diDian ) ) { 
				if( entity.f_groundtype.Equals( BattleBackGround.室内 ) && !entity.f_islock ) {
					if (string.IsNullOrEmpty (entity.f_defaultnpc)) {
						return true;
					}
				}
			}
			return false;
		});
		
		M_Area area = list[ UnityEngine.Random.Range( 0, list.Count ) ];
		if (zhujue.f_old == 15) {
			switch (zhujue.f_menpai) {
			case MenPai.少林寺:
				area = M_Area.FindEntity (delegate(M_Area entity) {
					return entity.f_name.Equals( "sss_fzy" );
				});
				break;
			case MenPai.武当派:
				area = M_Area.FindEntity (delegate(M_Area entity) {
					return entity.f_name.Equals( "wds_zxdd" );
				});
				break;
			case MenPai.丐帮:
				area = M_Area.FindEntity (delegate(M_Area entity) {
					return entity.f_name.Equals( "gbzd_zst" );
				});
				break;
			case MenPai.古墓派:
				area = M_Area.FindEntity (delegate(M_Area entity) {
					return entity.f_name.Equals( "hsrm_zt" );
				});
				break;
			case MenPai.逍遥派:
				area = M_Area.FindEntity (delegate(M_Area entity) {
					return entity.f_name.Equals( "pmf_ljg" );
				});
				break;
			case MenPai.日月神教:
				area = M_Area.FindEntity (delegate(M_Area entity) {
					return entity.f_name.Equals( "hmy_cdd" );
				});
				break;
			case MenPai.五毒教:
				area = M_Area.FindEntity (delegate(M_Area entity) {
					return entity.f_name.Equals( "mj_djt" );
				});
				break;
			}
		}
		// The first NPC of the chore type is moved into the chosen area and its escape flag is
		// cleared. Its name, not the area, becomes the mission target.
		M_Npc target = M_Npc.FindEntity( delegate(M_Npc entity) {
			return entity.f_type.Equals( type );
		});
		target.f_area = area.f_name;
		target.f_isescape = false;

		// The reward of 20 feeds the reward text and, in NextYear, a penalty of 20/3 = 6.
		int reward = 20;
		switch (type) {
		case JueSeType.打扫:
			dialogue = "[em6]" + area.f_chnname + "[/em6]很久没有打扫了，去那里打扫[em6]2次[/em6]吧。";
			detail = "<color=#A0373A>" + area.f_chnname + "</color>很久没有打扫了，去那里打扫<color=#A0373A>2次</color>。\n打扫:<color=#A0373A>（0/2）</color>";
			break;
		case JueSeType.挑水:
			dialogue = "[em6]" + area.f_chnname + "[/em6]的水不够用了，去那里挑满[em6]2缸[/em6]井水吧。";
			detail = "<color=#A0373A>" + area.f_chnname + "</color>的水不够用了，去那里挑满<color=#A0373A>2缸</color>井水吧。\n挑水:<color=#A0373A>（0/2）</color>";
			break;
		case JueSeType.砍柴:
			dialogue = "[em6]" + area.f_chnname + "[/em6]的柴不够用了，去那里把[em6]2堆[/em6]木头砍成木柴吧。";
			detail = "<color=#A0373A>" + area.f_chnname + "</color>的柴不够用了，去那里把<color=#A0373A>2堆</color>木头砍成木柴吧。\n砍柴:<color=#A0373A>（0/2）</color>";
			break;
		}

		M_RenWu renwu = M_RenWu.NewEntity ();
		renwu.f_name = ID.create().ToString();   // 随机編號
		renwu.f_missiontype = MissionType.门派任务;
		renwu.f_questtype = QuestType.门派_打杂;
		renwu.f_renwuname = "门派任务";
		renwu.f_qixian = 1;
		renwu.f_detail = detail;
		renwu.f_reward = reward + "门派贡献";
		renwu.f_missiontarget = target.f_name;
		renwu.f_faqijuese = questInfo.npc.f_name;     // 發起人的名稱
		renwu.f_isfinish = false;
		renwu.f_valid = true;
		renwu.f_rewardtype = RewardType.贡献值;
		renwu.f_rewardvalue = reward;
		renwu.f_step = 1;
		renwu.f_intparam1 = 0;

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

		// The target NPC is taken out of its area before the record is deleted.
		var npc = M_Npc.FindEntity (delegate(M_Npc entity) {
			return entity.f_name.Equals( _renwu.f_missiontarget );
		});
		npc.f_area = "";

		// The penalty uses integer division and is then capped by contribution. A reward of 20
		// gives 6; a player with 4 loses 4, and one with 0 loses nothing and gets no result line.
		int dv = Mathf.RoundToInt( _renwu.f_rewardvalue/3 );
		dv = Mathf.Min( zhujue.f_gongxian, dv );
		if (dv > 0) {
			GameResult.Begin ();
			zhujue.f_gongxian -= dv;
			if (zhujue.f_gongxian < 0)
				zhujue.f_gongxian = 0;
			GameResult.Append ("门派贡献 -" + dv, ResultType.BAD);
		}

		_renwu.Delete ();
		Top.UpdateTop ();

		_isDelete = true;
		GameMiddle.JiYaoAlert();
		return true;
	}

	public void ReceiveMsg( QuestMsg msg, QuestDialogueInfo info ){
		_renwu = M_RenWu.FindEntity(delegate(M_RenWu entity) {
			return entity.f_name.Equals( _renwu.f_name );
		});
		M_ZhuJue zhujue = M_ZhuJue.GetEntity (0);

		// Both NPCs are looked up from the reloaded record. The target's type name is the message
		// that counts one chore.
		M_Npc target = M_Npc.FindEntity( delegate(M_Npc entity) {
			return entity.f_name.Equals( _renwu.f_missiontarget );
		} );

		M_Npc faqinpc = M_Npc.FindEntity( delegate(M_Npc entity) {
			return entity.f_name.Equals( _renwu.f_faqijuese );
		} );

		if (msg.message.Equals( target.f_type.ToString() )) {
			// Each matching message adds one. The second message completes the chore: it flags the
			// NPC as escaped, removes it from the area, sets step 10 and sets isjixudaza to false.
			// After the first message, isjixudaza is set to true instead.
			_renwu.f_intparam1++;
			if (_renwu.f_intparam1 == 2) {
				target.f_isescape = true;
				target.f_area = "";
				_renwu.f_detail = "已完成" + target.f_type.ToString () + "任务，向" + faqinpc.f_xing + faqinpc.f_ming + "报告任务。";
				_renwu.f_step = 10;
				info.variables ["isjixudaza"] = false;
			} else {
				// The area is found from the target's f_area, which is still set here because it
				// is cleared only on the second chore. The detail is rebuilt with the count, for
				// example "(1/2)".
				M_Area area = M_Area.FindEntity (delegate(M_Area entity) {
					return entity.f_name.Equals( target.f_area );
				});
				switch (target.f_type) {
				case JueSeType.打扫:
					_renwu.f_detail = "<color=#A0373A>" + area.f_chnname + "</color>很久没有打扫了，去那里打扫<color=#A0373A>2次</color>。\n打扫：<color=#A0373A>（" + _renwu.f_intparam1 + "/2）</color>";
					break;
				case JueSeType.挑水:
					_renwu.f_detail = "<color=#A0373A>" + area.f_chnname + "</color>的水不够用了，去那里挑满<color=#A0373A>2缸</color>井水吧。\n挑水：<color=#A0373A>（" + _renwu.f_intparam1 + "/2）</color>";
					break;
				case JueSeType.砍柴:
					_renwu.f_detail = "<color=#A0373A>" + area.f_chnname + "</color>的柴不够用了，去那里把<color=#A0373A>2堆</color>木头砍成木柴吧。\n砍柴：<color=#A0373A>（" + _renwu.f_intparam1 + "/2）</color>";
					break;
				}
				info.variables ["isjixudaza"] = true;
			}

			_renwu.f_isnew = true;
			GameMiddle.JiYaoAlert();
			DB.Save ();
		} else if (msg.message.Equals ("门派奖励")) {
			GameTutor.Next ();
			GameResult.Begin ();
			zhujue.f_gongxian += _renwu.f_rewardvalue;
			GameResult.Append ("获得了 " + _renwu.f_rewardvalue + " 点门派贡献", ResultType.GOOD);

			int max = 100;

			// The pool holds tier-one shop items of the six listed types with an appearance rate
			// of at least 1. One entry is picked at random and 1 or 2 copies go to the "ZhuJue"
			// bag, followed by a fixed 100 gold on top of the contribution.
			if (UnityEngine.Random.Range (0, 100) < 100) {
				int rnd = UnityEngine.Random.Range( 0, max );
				ItemRare rare = ItemRare.一阶;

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
			zhujue.f_gold += 100;
			GameResult.Append ("获得了 " + 100.ToGoldString(), ResultType.GOOD);

			_renwu.Delete ();
			DB.Save ();
			Top.UpdateTop ();
			GameMiddle.JiYaoAlert();
			_isDelete = true;

			// Blanks the four keys of the slot Check stored in _missionId; the keys stay in the
			// dictionary.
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
