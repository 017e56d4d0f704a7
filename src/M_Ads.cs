/*
 * Exposes the rows of one BGDatabase table as M_Ads objects carrying five typed values. The
 * table's meta and each field object are looked up by fixed BGId values and kept in static fields,
 * and they are looked up again whenever the cached object is null or reports IsDeleted. Instance
 * properties read and write this entity's slot, at its Index, in those shared field objects.
 * Static finders pass work to the meta and cast the BGEntity results back to M_Ads. The nested
 * Factory builds instances for a given meta.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

// ReSharper disable InconsistentNaming
// ReSharper disable UnassignedReadonlyField
public class M_Ads : BGEntity {

	//fields

	public static BGMetaRow MetaDefault {
		// Looks the meta up again when nothing is cached or the cached one reports IsDeleted, so a
		// deleted table is not served from the cache.
		get {
			if (_metaDefault == null || _metaDefault.IsDeleted) _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(4730463580668997135ul, 13914424553827342766ul));
			return _metaDefault; }} private static BGMetaRow _metaDefault;

	public static BGRepoEvents Events {get{ return BGRepo.I.Events;}}
	/// <summary>
	/// Goes through MetaDefault, so reading the count also resolves and caches the meta.
	/// </summary>
	public static int CountEntities {get{ return MetaDefault.CountEntities;}}

	/////////////////////////////////
	// Field: f_name
	public string f_name {
		// The field object holds values for every row, and Index picks this entity's slot, so the
		// entity itself stores no value.
		get { return _f_name[Index];}
		set{ _f_name[Index] = value;}
	}


	/////////////////////////////////
	// Field: f_type
	public AdsType f_type {
		// The stored value is cast to AdsType on read, and the setter passes the AdsType straight
		// to the field indexer.
		get { return (AdsType)_f_type[Index];}
		set{ _f_type[Index] = value;}
	}


	/////////////////////////////////
	// Field: f_value
	public int f_value {
		get { return _f_value[Index];}
		set{ _f_value[Index] = value;}
	}


	/////////////////////////////////
	// Field: f_max
	public int f_max {
		get { return _f_max[Index];}
		set{ _f_max[Index] = value;}
	}


	/////////////////////////////////
	// Field: f_iscurrent
	public bool f_iscurrent {
		get { return _f_iscurrent[Index];}
		set{ _f_iscurrent[Index] = value;}
	}

	///////////////////
	// Fields internals

	// f_name
	public static BGFieldEntityName _f_name {get{return _ufle12jhs77_f_name =_ufle12jhs77_f_name != null&&!_ufle12jhs77_f_name.IsDeleted ? _ufle12jhs77_f_name : (BGFieldEntityName) MetaDefault.GetField(new BGId(4740205912152042079ul, 14569123725221975178ul));}}
	/// <summary>
	/// The getter above assigns and returns in one expression. It keeps the cached field while it
	/// exists and is not deleted, and otherwise fetches it from MetaDefault by id and caches it. If
	/// GetField returns null, the cast gives null, and the next access tries the lookup again.
	/// </summary>
	private static BGFieldEntityName _ufle12jhs77_f_name;
	// f_type
	public static BGFieldEnum _f_type {get{return _ufle12jhs77_f_type =_ufle12jhs77_f_type != null&&!_ufle12jhs77_f_type.IsDeleted ? _ufle12jhs77_f_type : (BGFieldEnum) MetaDefault.GetField(new BGId(4809231705111289435ul, 15461720925881876415ul));}}
	private static BGFieldEnum _ufle12jhs77_f_type;
	// f_value
	public static BGFieldInt _f_value {get{return _ufle12jhs77_f_value =_ufle12jhs77_f_value != null&&!_ufle12jhs77_f_value.IsDeleted ? _ufle12jhs77_f_value : (BGFieldInt) MetaDefault.GetField(new BGId(5235856198696279960ul, 15171607407805949579ul));}}
	private static BGFieldInt _ufle12jhs77_f_value;
	// f_max
	public static BGFieldInt _f_max {get{return _ufle12jhs77_f_max =_ufle12jhs77_f_max != null&&!_ufle12jhs77_f_max.IsDeleted ? _ufle12jhs77_f_max : (BGFieldInt) MetaDefault.GetField(new BGId(5380045682851157117ul, 10922432380484781494ul));}}
	private static BGFieldInt _ufle12jhs77_f_max;
	// f_iscurrent
	public static BGFieldBool _f_iscurrent {get{return _ufle12jhs77_f_iscurrent =_ufle12jhs77_f_iscurrent != null&&!_ufle12jhs77_f_iscurrent.IsDeleted ? _ufle12jhs77_f_iscurrent : (BGFieldBool) MetaDefault.GetField(new BGId(5094417609361223498ul, 5222075854956873884ul));}}
	private static BGFieldBool _ufle12jhs77_f_iscurrent;

	///////////
	// Internal

	private M_Ads () : base(MetaDefault) {}
	private M_Ads (BGId id) : base(MetaDefault, id) {}
	private M_Ads (BGMetaEntity meta) : base(meta) {}
	private M_Ads (BGMetaEntity meta, BGId id) : base(meta, id) {}


	/// <summary>
	/// A scratch list shared by every FindEntities call. It receives the base-typed results before
	/// they are copied out with casts.
	/// </summary>
	readonly static List<BGEntity> _find_Entities_Result = new List<BGEntity>();

	/// <summary>
	/// Hands new M_Ads instances to the database for a given meta, with or without a preset id.
	/// </summary>
	public class Factory : BGEntity.EntityFactory{
		public BGEntity NewEntity(BGMetaEntity meta){ return new M_Ads (meta);}
		public BGEntity NewEntity(BGMetaEntity meta, BGId id){ return new M_Ads (meta, id);}
	}
	///////////
	// Finders

	public static M_Ads FindEntity(Predicate<M_Ads> filter){
		// With a null filter, the wrapper predicate returns true for every entity. The 'as' cast
		// gives null if the meta's result is null or not an M_Ads.
		return MetaDefault.FindEntity((BGEntity entity) => filter == null || filter((M_Ads)entity)) as M_Ads;
	}

	/// <summary>
	/// Matches are appended to the caller's list when one is supplied, so items already in it are
	/// kept. For example, a list holding 2 entries plus 3 matches comes back with 5.
	/// </summary>
	public static List<M_Ads> FindEntities(Predicate<M_Ads> filter, List<M_Ads> result = null, Comparison<M_Ads> sort = null){
		result = result ?? new List<M_Ads>();
		// Clears the scratch list first, so leftovers cannot be copied into this result.
		_find_Entities_Result.Clear();

		MetaDefault.FindEntities(
			filter == null ? (Predicate<BGEntity>) null : e => filter((M_Ads) e),
			_find_Entities_Result,
			sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((M_Ads) e1, (M_Ads)e2));

		// Each entity is cast hard, so an entity of another type in the results throws
		// InvalidCastException. The list is cleared afterwards so it keeps no references between
		// calls.
		if (_find_Entities_Result.Count > 0){
			for (var i = 0; i < _find_Entities_Result.Count; i++) result.Add((M_Ads)_find_Entities_Result[i]);
			_find_Entities_Result.Clear();
		}

		return result;
	}

	/// <summary>
	/// A null filter or sort is passed on as null instead of being wrapped. action is invoked
	/// without a null check for each entity the meta hands back.
	/// </summary>
	public static void ForEachEntity(Action<M_Ads> action, Predicate<M_Ads> filter = null, Comparison<M_Ads> sort= null){
		MetaDefault.ForEachEntity(
				entity => action((M_Ads)entity),
				filter == null ? (Predicate<BGEntity>) null : entity => filter((M_Ads)entity),
				sort == null ? (Comparison<BGEntity>) null :(e1, e2) => sort((M_Ads) e1, (M_Ads)e2)
				);
	}

	/// <summary>
	/// A direct cast: a null result stays null, and an entity of another type throws.
	/// </summary>
	public static M_Ads GetEntity(BGId entityId){
		return (M_Ads)MetaDefault.GetEntity(entityId);
	}
	/// <summary>
	/// Uses the meta's indexer, so range handling for index belongs to MetaDefault.
	/// </summary>
	public static M_Ads GetEntity(int index){
		return (M_Ads)MetaDefault[index];
	}
	public static M_Ads GetEntity(string entityName){
		return (M_Ads)MetaDefault.GetEntity(entityName);
	}

	/// <summary>
	/// The row is created by the meta, and the cast relies on this class's Factory having produced
	/// an M_Ads.
	/// </summary>
	public static M_Ads NewEntity(){
		return (M_Ads)MetaDefault.NewEntity();
	}
	//////////
	// Factory
	private static readonly M_ZhuJue.Factory _factory0_PFS = new M_ZhuJue.Factory();
	/// <summary>
	/// Like the field above it, each of these static readonly fields holds one Factory of the named
	/// entity class, created when this class's static fields are initialized.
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
}
