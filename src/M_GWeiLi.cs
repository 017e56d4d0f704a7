using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

/// <summary>
/// Typed entity wrapper over one table of the BGDatabase repository. Column values are not stored
/// here; each property reads or writes the shared field objects at this entity's Index.
/// </summary>
public class M_GWeiLi : BGEntity {
///<summary>MetaRow instance corresponding to entity type</summary>
private static BGMetaRow _metaDefault;
///<summary>FieldEntityName instance corresponding to field name</summary>
private static BGFieldEntityName _ufle12jhs77_f_name;
///<summary>FieldEnum instance corresponding to field rare</summary>
private static BGFieldEnum _ufle12jhs77_f_rare;
///<summary>FieldInt instance corresponding to field lv</summary>
private static BGFieldInt _ufle12jhs77_f_lv;
///<summary>FieldFloat instance corresponding to field avgweili</summary>
private static BGFieldFloat _ufle12jhs77_f_avgweili;
///<summary>FieldInt instance corresponding to field npcshuxing</summary>
private static BGFieldInt _ufle12jhs77_f_npcshuxing;
///<summary>FieldInt instance corresponding to field npcxiuwei</summary>
private static BGFieldInt _ufle12jhs77_f_npcxiuwei;
///<summary>FieldInt instance corresponding to field hp</summary>
private static BGFieldInt _ufle12jhs77_f_hp;
///<summary>FieldFloat instance corresponding to field zhenqiup</summary>
private static BGFieldFloat _ufle12jhs77_f_zhenqiup;
///<summary>FieldFloat instance corresponding to field weili</summary>
private static BGFieldFloat _ufle12jhs77_f_weili;
#region .Net wrappers


	/// <summary>
	/// MetaRow instance corresponding to corresponding MD entity
	/// </summary>
	public static BGMetaRow MetaDefault {
		get {
			// The cached meta is re-fetched when it has been deleted from the repository, so a
			// stale object is never returned after its table is removed and a new one with the
			// same id is loaded.
			if(_metaDefault == null || _metaDefault.IsDeleted) {
				_metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(
					5026593210511913030L,
					2070732220256857989L
				));
			}
			return _metaDefault;
		}
	}

	/// <summary>
	/// Shortcut to repo events
	/// </summary>
	public static BGRepoEvents Events {
		get {
			return BGRepo.I.Events;
		}
	}
	///<summary>Shortcut to Meta.CountEntities</summary>
	public static int CountEntities {
	get { 
		// Goes through MetaDefault, so the count comes from the currently loaded meta even after a
		// reload.
		return MetaDefault.CountEntities;
	}}

	#endregion

#region Field wrappers


	/// <summary>
	/// FieldEntityName corresponding to field name
	/// </summary>
	public string f_name {
		// Reads and writes go straight to the column at this entity's Index, so changes are seen
		// by every wrapper of the same row.
		get { return _f_name[Index]; } 
		set { _f_name[Index] = value; }
	}

	/// <summary>
	/// FieldEnum corresponding to field rare
	/// </summary>
	public WuGongRare f_rare {
		// The stored value is cast to WuGongRare, so the field's enum type must be WuGongRare or
		// the cast fails at runtime.
		get { return (WuGongRare)_f_rare[Index]; } 
		set { _f_rare[Index] = value; }
	}

	/// <summary>
	/// FieldInt corresponding to field lv
	/// </summary>
	public int f_lv {
		get { return _f_lv[Index]; } 
		set { _f_lv[Index] = value; }
	}

	/// <summary>
	/// FieldFloat corresponding to field avgweili
	/// </summary>
	public float f_avgweili {
		get { return _f_avgweili[Index]; } 
		set { _f_avgweili[Index] = value; }
	}

	/// <summary>
	/// FieldInt corresponding to field npcshuxing
	/// </summary>
	public int f_npcshuxing {
		get { return _f_npcshuxing[Index]; } 
		set { _f_npcshuxing[Index] = value; }
	}

	/// <summary>
	/// FieldInt corresponding to field npcxiuwei
	/// </summary>
	public int f_npcxiuwei {
		get { return _f_npcxiuwei[Index]; } 
		set { _f_npcxiuwei[Index] = value; }
	}

	/// <summary>
	/// FieldInt corresponding to field hp
	/// </summary>
	public int f_hp {
		get { return _f_hp[Index]; } 
		set { _f_hp[Index] = value; }
	}

	/// <summary>
	/// FieldFloat corresponding to field zhenqiup
	/// </summary>
	public float f_zhenqiup {
		get { return _f_zhenqiup[Index]; } 
		set { _f_zhenqiup[Index] = value; }
	}

	/// <summary>
	/// FieldFloat corresponding to field weili
	/// </summary>
	public float f_weili {
		get { return _f_weili[Index]; } 
		set { _f_weili[Index] = value; }
	}

	#endregion

#region Typed fields shortcuts


	/// <summary>
	/// FieldEntityName instance corresponding to field name.
	/// </summary>
	/// <remarks>Column "name"</remarks>
	public static BGFieldEntityName _f_name { 
		get {
			// Same lazy cache as MetaDefault: the field object is looked up again when the cached
			// one is null or deleted.
			if(_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted) {
				// The two numbers are the halves of the field's stored id and must match the
				// repository data exactly. The cast throws if the field with this id is not a
				// BGFieldEntityName.
				_ufle12jhs77_f_name = (BGFieldEntityName)MetaDefault.GetField(new BGId(
					5629599059938057997ul,
					17044627031061211292ul
				), true);
			}
			return _ufle12jhs77_f_name; 
		}
	}

	/// <summary>
	/// FieldEnum instance corresponding to field rare.
	/// </summary>
	/// <remarks>Column "rare"</remarks>
	public static BGFieldEnum _f_rare { 
		get {
			if(_ufle12jhs77_f_rare == null || _ufle12jhs77_f_rare.IsDeleted) {
				_ufle12jhs77_f_rare = (BGFieldEnum)MetaDefault.GetField(new BGId(
					5353755459170103208ul,
					14612771065481125534ul
				), true);
			}
			return _ufle12jhs77_f_rare; 
		}
	}

	/// <summary>
	/// FieldInt instance corresponding to field lv.
	/// </summary>
	/// <remarks>Column "lv"</remarks>
	public static BGFieldInt _f_lv { 
		get {
			if(_ufle12jhs77_f_lv == null || _ufle12jhs77_f_lv.IsDeleted) {
				_ufle12jhs77_f_lv = (BGFieldInt)MetaDefault.GetField(new BGId(
					5571274311070145216ul,
					18056449017725468812ul
				), true);
			}
			return _ufle12jhs77_f_lv; 
		}
	}

	/// <summary>
	/// FieldFloat instance corresponding to field avgweili.
	/// </summary>
	/// <remarks>Column "avgWeiLi"</remarks>
	public static BGFieldFloat _f_avgweili { 
		get {
			if(_ufle12jhs77_f_avgweili == null || _ufle12jhs77_f_avgweili.IsDeleted) {
				_ufle12jhs77_f_avgweili = (BGFieldFloat)MetaDefault.GetField(new BGId(
					5407194724187544420ul,
					18046770613023336071ul
				), true);
			}
			return _ufle12jhs77_f_avgweili; 
		}
	}

	/// <summary>
	/// FieldInt instance corresponding to field npcshuxing.
	/// </summary>
	/// <remarks>Column "npcshuxing"</remarks>
	public static BGFieldInt _f_npcshuxing { 
		get {
			if(_ufle12jhs77_f_npcshuxing == null || _ufle12jhs77_f_npcshuxing.IsDeleted) {
				_ufle12jhs77_f_npcshuxing = (BGFieldInt)MetaDefault.GetField(new BGId(
					5572639736486240626L,
					309183049720544919L
				), true);
			}
			return _ufle12jhs77_f_npcshuxing; 
		}
	}

	/// <summary>
	/// FieldInt instance corresponding to field npcxiuwei.
	/// </summary>
	/// <remarks>Column "npcxiuwei"</remarks>
	public static BGFieldInt _f_npcxiuwei { 
		get {
			if(_ufle12jhs77_f_npcxiuwei == null || _ufle12jhs77_f_npcxiuwei.IsDeleted) {
				_ufle12jhs77_f_npcxiuwei = (BGFieldInt)MetaDefault.GetField(new BGId(
					5410087227739240482ul,
					14589278930501177243ul
				), true);
			}
			return _ufle12jhs77_f_npcxiuwei; 
		}
	}

	/// <summary>
	/// FieldInt instance corresponding to field hp.
	/// </summary>
	/// <remarks>Column "hp"</remarks>
	public static BGFieldInt _f_hp { 
		get {
			if(_ufle12jhs77_f_hp == null || _ufle12jhs77_f_hp.IsDeleted) {
				_ufle12jhs77_f_hp = (BGFieldInt)MetaDefault.GetField(new BGId(
					4916016426302920880L,
					2072959115222230700L
				), true);
			}
			return _ufle12jhs77_f_hp; 
		}
	}

	/// <summary>
	/// FieldFloat instance corresponding to field zhenqiup.
	/// </summary>
	/// <remarks>Column "zhenqiup"</remarks>
	public static BGFieldFloat _f_zhenqiup { 
		get {
			if(_ufle12jhs77_f_zhenqiup == null || _ufle12jhs77_f_zhenqiup.IsDeleted) {
				_ufle12jhs77_f_zhenqiup = (BGFieldFloat)MetaDefault.GetField(new BGId(
					4893915880826996582L,
					417605466595149241L
				), true);
			}
			return _ufle12jhs77_f_zhenqiup; 
		}
	}

	/// <summary>
	/// FieldFloat instance corresponding to field weili.
	/// </summary>
	/// <remarks>Column "weili"</remarks>
	public static BGFieldFloat _f_weili { 
		get {
			if(_ufle12jhs77_f_weili == null || _ufle12jhs77_f_weili.IsDeleted) {
				_ufle12jhs77_f_weili = (BGFieldFloat)MetaDefault.GetField(new BGId(
					4728174339454104972ul,
					14367118391596047503ul
				), true);
			}
			return _ufle12jhs77_f_weili; 
		}
	}

	#endregion

#region Constructors


	/// <summary>
	/// Create entity with specified meta. Create new Id for it
	/// </summary>
	private M_GWeiLi() : base(MetaDefault) {
	}

	/// <summary>
	/// Create entity with specified meta. Assign specified id to it
	/// </summary>
	private M_GWeiLi(BGId id) : base(MetaDefault, id) {
	}

	/// <summary>
	/// Create entity with specified meta. Create new Id for it
	/// </summary>
	private M_GWeiLi(BGMetaEntity meta) : base(meta) {
	}

	/// <summary>
	/// Create entity with specified meta. Assign specified id to it
	/// </summary>
	private M_GWeiLi(BGMetaEntity meta, BGId id) : base(meta, id) {
	}

	#endregion

#region Entities lookup


	/// <summary>
	/// Find first entity of a corresponding type matching specified criteria.
	/// </summary>
	public static M_GWeiLi FindEntity(Predicate<M_GWeiLi> filter) { 
		// A null filter accepts every entity, so the first entity of the table is returned.
		// Returns null when nothing matches.
		return MetaDefault.FindEntity(entity => filter == null || filter((M_GWeiLi)entity)) as M_GWeiLi;
	}

	/// <summary>
	/// One buffer is shared by every FindEntities call, so calls must not overlap, neither from
	/// other threads nor from inside the filter or sort callbacks.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();

	/// <summary>
	/// Find all entities of a corresponding type matching specified criteria.
	/// </summary>
	public static List<M_GWeiLi> FindEntities(Predicate<M_GWeiLi> filter, List<M_GWeiLi> result = null, Comparison<M_GWeiLi> sort = null) {
		// A list passed in is appended to, not cleared, so its existing items stay in front of the
		// matches.
		result = result ?? new List<M_GWeiLi>();
		// The buffer is cleared before use too, so entries left by an earlier call that threw part
		// way are not copied into this result.
		_find_Entities_Result.Clear();
		MetaDefault.FindEntities(
			filter == null ? (Predicate<BGEntity>)null : e => filter((M_GWeiLi)e),
			_find_Entities_Result,
			sort == null ? (Comparison<BGEntity>)null : (e1, e2) => sort((M_GWeiLi)e1, (M_GWeiLi)e2));
		// Skipping the copy on an empty result avoids touching the caller's list at all.
		if(_find_Entities_Result.Count != 0) {
			for(var i = 0; i < _find_Entities_Result.Count; i++) {
				result.Add((M_GWeiLi)_find_Entities_Result[i]);
			}
			// Emptied after copying so the shared buffer does not keep entities alive between
			// calls.
			_find_Entities_Result.Clear();
		}
		return result;
	} 

	/// <summary>
	/// Iterate over all entity of a corresponding type matching specified criteria.
	/// </summary>
	public static void ForEachEntity(Action<M_GWeiLi> action, Predicate<M_GWeiLi> filter = null, Comparison<M_GWeiLi> sort = null) { 
		// The action is called for every entity that passes the filter; a null filter means all
		// entities, a null sort keeps the meta's own order.
		MetaDefault.ForEachEntity(
			entity => action((M_GWeiLi)entity),
			filter == null ? (Predicate<BGEntity>)null : entity => filter((M_GWeiLi)entity),
			sort == null ? (Comparison<BGEntity>)null : (e1, e2) => sort((M_GWeiLi)e1, (M_GWeiLi)e2));
	} 
	
	/// <summary>
	/// Returns entity with a given id (or null if there's no entity with such an id).
	/// </summary>
	public static M_GWeiLi GetEntity(BGId entityId) { 
		// Casting null yields null, so a missing id returns null here rather than throwing.
		return (M_GWeiLi)MetaDefault.GetEntity(entityId);
	}

	/// <summary>
	/// Returns entity with a given index.
	/// </summary>
	public static M_GWeiLi GetEntity(int index) { 
		 // The index is the entity's position in the meta, the same value the field properties use
		 // as Index.
		 return (M_GWeiLi)MetaDefault[index];
	}

	/// <summary>
	/// Returns entity with a given name.
	/// </summary>
	public static M_GWeiLi GetEntity(string entityName) {
		 // A missing name gives null through the cast, like the id lookup.
		 return (M_GWeiLi)MetaDefault.GetEntity(entityName);
	}

	#endregion

#region Additional methods
	/// <summary>
	/// Create new entity  
	/// </summary>  
	public static M_GWeiLi NewEntity() { 
		// Creation goes through the meta, which builds the object with the factory below, so the
		// private constructors are never called directly from outside.
		return (M_GWeiLi)MetaDefault.NewEntity();
	}



	#endregion

#region Factory


	/// <summary>
	/// Factory object used to create entities of a corresponding type. See BGMetaEntity.DefaultEntityFactory.
	/// </summary>
		private static readonly M_ZhuJue.Factory _factory0_PFS = new M_ZhuJue.Factory();
		/// <summary>
		/// These factory instances are created when this type's static fields are initialized.
		/// </summary>
		private static readonly M_XingNang.Factory _factory1_PFS = new M_XingNang.Factory();
		private static readonly M_ShangBing.Factory _factory2_PFS = new M_ShangBing.Factory();
		private static readonly M_JSWugong.Factory _factory3_PFS = new M_JSWugong.Factory();
		private static readonly M_GWuGong.Factory _factory4_PFS = new M_GWuGong.Factory();
		private static readonly M_GWuGongDetail.Factory _factory5_PFS = new M_GWuGongDetail.Factory();
		private static readonly M_GItem.Factory _factory6_PFS = new M_GItem.Factory();
		private static readonly M_GArea.Factory _factory7_PFS = new M_GArea.Factory();
		private static readonly M_GNpc.Factory _factory8_PFS = new M_GNpc.Factory();
		private static readonly M_GNpcJiaRuTiaoJian.Factory _factory9_PFS = new M_GNpcJiaRuTiaoJian.Factory();
		private static readonly M_GNpcAttribute.Factory _factory10_PFS = new M_GNpcAttribute.Factory();
		private static readonly M_GNpcWuGong.Factory _factory11_PFS = new M_GNpcWuGong.Factory();
		private static readonly M_GNpcXieDai.Factory _factory12_PFS = new M_GNpcXieDai.Factory();
		private static readonly M_RenWu.Factory _factory13_PFS = new M_RenWu.Factory();
		private static readonly M_Area.Factory _factory14_PFS = new M_Area.Factory();
		private static readonly M_QingYuan.Factory _factory15_PFS = new M_QingYuan.Factory();
		private static readonly M_Npc.Factory _factory16_PFS = new M_Npc.Factory();
		private static readonly M_JiGou.Factory _factory17_PFS = new M_JiGou.Factory();
		private static readonly M_Life.Factory _factory18_PFS = new M_Life.Factory();
		private static readonly M_GLianSuo.Factory _factory19_PFS = new M_GLianSuo.Factory();
		private static readonly M_GShangBing.Factory _factory20_PFS = new M_GShangBing.Factory();
		private static readonly M_PeiFang.Factory _factory21_PFS = new M_PeiFang.Factory();
		private static readonly M_GYaoQing.Factory _factory22_PFS = new M_GYaoQing.Factory();
		private static readonly M_JiaoXue.Factory _factory23_PFS = new M_JiaoXue.Factory();
		private static readonly M_CaiJi.Factory _factory24_PFS = new M_CaiJi.Factory();
		private static readonly M_AttackArea.Factory _factory25_PFS = new M_AttackArea.Factory();
		private static readonly M_Xing.Factory _factory26_PFS = new M_Xing.Factory();
		private static readonly M_Ming.Factory _factory27_PFS = new M_Ming.Factory();
		private static readonly M_ChuanShou.Factory _factory28_PFS = new M_ChuanShou.Factory();
		private static readonly M_Shop.Factory _factory29_PFS = new M_Shop.Factory();
		private static readonly M_GWeiLi.Factory _factory30_PFS = new M_GWeiLi.Factory();
		private static readonly M_GQingJiaoPeiFang.Factory _factory31_PFS = new M_GQingJiaoPeiFang.Factory();
		private static readonly M_MingZi.Factory _factory32_PFS = new M_MingZi.Factory();
		private static readonly M_TouXiang.Factory _factory33_PFS = new M_TouXiang.Factory();
		private static readonly M_JingMai.Factory _factory34_PFS = new M_JingMai.Factory();
		private static readonly M_GNPCWuGongType.Factory _factory35_PFS = new M_GNPCWuGongType.Factory();
		private static readonly M_MuBiao.Factory _factory36_PFS = new M_MuBiao.Factory();
		private static readonly M_ChengHao.Factory _factory37_PFS = new M_ChengHao.Factory();
		private static readonly M_NpcGongLi.Factory _factory38_PFS = new M_NpcGongLi.Factory();
		private static readonly M_XiaKeDao.Factory _factory39_PFS = new M_XiaKeDao.Factory();
		private static readonly M_MenPaiInfo.Factory _factory40_PFS = new M_MenPaiInfo.Factory();
		private static readonly M_Ads.Factory _factory41_PFS = new M_Ads.Factory();
		private static readonly M_QYTemp.Factory _factory42_PFS = new M_QYTemp.Factory();
		private static readonly M_GCdKey.Factory _factory43_PFS = new M_GCdKey.Factory();
	/// <summary>
	/// Builds M_GWeiLi objects for the meta. It must be used instead of the private constructors so
	/// that the entity type in the repository matches this class.
	/// </summary>
	public class Factory : BGEntity.EntityFactory {
		///<summary>MD entity of a factory</summary>
		public BGEntity NewEntity(BGMetaEntity meta) {
			// Uses the meta passed in, not MetaDefault, so the entity is bound to whichever meta
			// asked the factory.
			return new M_GWeiLi(meta);
		} 
		///<summary>MD entity of a factory</summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) {
			return new M_GWeiLi(meta, id);
		} 

	}
	#endregion
}
