/*
 * Wraps a second BGDatabase table as M_QYTemp objects with a name value and a string target value.
 * The meta and the two field objects are resolved from fixed BGId values, cached statically, and
 * re-resolved after deletion. Each property reads or writes the value at this entity's Index in
 * the shared field object. The lookup methods call into the meta and cast results to M_QYTemp, and
 * FindEntities stages results in a static list before copying them out.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

// ReSharper disable InconsistentNaming
// ReSharper disable UnassignedReadonlyField
public class M_QYTemp : BGEntity {

	//fields

	public static BGMetaRow MetaDefault {
		get {
			// Re-resolution covers both the first access and a cached meta that now reports
			// IsDeleted.
			if (_metaDefault == null || _metaDefault.IsDeleted) _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(4850822478363326076ul, 11335990717846489750ul));
			return _metaDefault; }} private static BGMetaRow _metaDefault;

	public static BGRepoEvents Events {get{ return BGRepo.I.Events;}}
	/// <summary>
	/// Reading this count goes through MetaDefault, so it resolves and caches the meta as a side
	/// effect.
	/// </summary>
	public static int CountEntities {get{ return MetaDefault.CountEntities;}}

	/////////////////////////////////
	// Field: f_name
	public string f_name {
		// Values live in the field object, one slot per row, and Index selects the slot belonging
		// to this entity.
		get { return _f_name[Index];}
		set{ _f_name[Index] = value;}
	}


	/////////////////////////////////
	// Field: f_target
	public string f_target {
		get { return _f_target[Index];}
		set{ _f_target[Index] = value;}
	}

	///////////////////
	// Fields internals

	// f_name
	public static BGFieldEntityName _f_name {get{return _ufle12jhs77_f_name =_ufle12jhs77_f_name != null&&!_ufle12jhs77_f_name.IsDeleted ? _ufle12jhs77_f_name : (BGFieldEntityName) MetaDefault.GetField(new BGId(5053099917560922346ul, 3240220443556406189ul));}}
	/// <summary>
	/// The assignment inside the getter above both returns and caches the field. A null from
	/// GetField stays null through the cast, so the lookup repeats on the next access.
	/// </summary>
	private static BGFieldEntityName _ufle12jhs77_f_name;
	// f_target
	public static BGFieldString _f_target {get{return _ufle12jhs77_f_target =_ufle12jhs77_f_target != null&&!_ufle12jhs77_f_target.IsDeleted ? _ufle12jhs77_f_target : (BGFieldString) MetaDefault.GetField(new BGId(5523920212299898988ul, 16430712493846174885ul));}}
	/// <summary>
	/// The string field is cached the same way. The cast fails if the field found by that id is not
	/// a BGFieldString.
	/// </summary>
	private static BGFieldString _ufle12jhs77_f_target;

	///////////
	// Internal

	private M_QYTemp () : base(MetaDefault) {}
	private M_QYTemp (BGId id) : base(MetaDefault, id) {}
	private M_QYTemp (BGMetaEntity meta) : base(meta) {}
	private M_QYTemp (BGMetaEntity meta, BGId id) : base(meta, id) {}


	/// <summary>
	/// This static buffer is reused across FindEntities calls rather than allocated per call.
	/// </summary>
	readonly static List<BGEntity> _find_Entities_Result = new List<BGEntity>();

	/// <summary>
	/// The database calls these methods with a meta, and optionally an id, to build M_QYTemp rows.
	/// </summary>
	public class Factory : BGEntity.EntityFactory{
		public BGEntity NewEntity(BGMetaEntity meta){ return new M_QYTemp (meta);}
		public BGEntity NewEntity(BGMetaEntity meta, BGId id){ return new M_QYTemp (meta, id);}
	}
	///////////
	// Finders

	public static M_QYTemp FindEntity(Predicate<M_QYTemp> filter){
		// A null filter makes the wrapper accept any entity. 'as' turns a null or differently
		// typed result into null.
		return MetaDefault.FindEntity((BGEntity entity) => filter == null || filter((M_QYTemp)entity)) as M_QYTemp;
	}

	/// <summary>
	/// Results are added to result, never cleared from it. Passing null gets a fresh list.
	/// </summary>
	public static List<M_QYTemp> FindEntities(Predicate<M_QYTemp> filter, List<M_QYTemp> result = null, Comparison<M_QYTemp> sort = null){
		result = result ?? new List<M_QYTemp>();
		_find_Entities_Result.Clear();

		MetaDefault.FindEntities(
			filter == null ? (Predicate<BGEntity>) null : e => filter((M_QYTemp) e),
			_find_Entities_Result,
			sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((M_QYTemp) e1, (M_QYTemp)e2));

		// The hard cast throws InvalidCastException on an entity that is not M_QYTemp. The buffer
		// is emptied again after copying.
		if (_find_Entities_Result.Count > 0){
			for (var i = 0; i < _find_Entities_Result.Count; i++) result.Add((M_QYTemp)_find_Entities_Result[i]);
			_find_Entities_Result.Clear();
		}

		return result;
	}

	/// <summary>
	/// The wrappers only cast, and any null filter or sort goes to the meta unchanged.
	/// </summary>
	public static void ForEachEntity(Action<M_QYTemp> action, Predicate<M_QYTemp> filter = null, Comparison<M_QYTemp> sort= null){
		MetaDefault.ForEachEntity(
				entity => action((M_QYTemp)entity),
				filter == null ? (Predicate<BGEntity>) null : entity => filter((M_QYTemp)entity),
				sort == null ? (Comparison<BGEntity>) null :(e1, e2) => sort((M_QYTemp) e1, (M_QYTemp)e2)
				);
	}

	public static M_QYTemp GetEntity(BGId entityId){
		// A null from the meta passes through the cast. An entity of another type throws.
		return (M_QYTemp)MetaDefault.GetEntity(entityId);
	}
	public static M_QYTemp GetEntity(int index){
		// Bounds checking for index is left to the meta's indexer.
		return (M_QYTemp)MetaDefault[index];
	}
	public static M_QYTemp GetEntity(string entityName){
		return (M_QYTemp)MetaDefault.GetEntity(entityName);
	}

	public static M_QYTemp NewEntity(){
		// The new row comes from the meta, and the cast expects this class's Factory to have built
		// it.
		return (M_QYTemp)MetaDefault.NewEntity();
	}
	//////////
	// Factory
	private static readonly M_ZhuJue.Factory _factory0_PFS = new M_ZhuJue.Factory();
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
