/*
 * Wraps one BGDatabase table, found by a fixed BGId, as a typed entity class. Each instance stands
 * for one row: its properties read and write column values through static field objects, using the
 * entity's Index. The table and the column objects are fetched lazily and cached, and fetched
 * again when the cached one is null or reports IsDeleted. The static find, iterate and get helpers
 * forward to the table and cast each BGEntity to M_QingYuan. The nested Factory builds instances
 * for a given table, with or without an id.
 */
using System.Collections.Generic;
using System;
using BansheeGz.BGDatabase;

public class M_QingYuan : BGEntity {
	#region Meta
	/// <summary>
	/// Scratch list shared by every FindEntities call because it is static. It is cleared before
	/// the table query and again after its items are copied out.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();

	private static BGMetaRow _metaDefault; 
	public static BGMetaRow MetaDefault {
		get {
			// The cache is rebuilt when empty or when the cached meta reports IsDeleted. After
			// that meta is deleted, the next access looks the table up in BGRepo.I again by the
			// same id instead of returning the stale object.
			if (_metaDefault == null || _metaDefault.IsDeleted) { _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5607172297969607914L, 15589931873706207674L));}
 			return _metaDefault; 
		}
	}

	public static BGRepoEvents Events {get {return BGRepo.I.Events;}}
	/// <summary>
	/// Goes through MetaDefault on each read, so the value follows rows added or removed since the
	/// last call.
	/// </summary>
	public static int CountEntities {get {return MetaDefault.CountEntities;}}
	#endregion

	#region Fields
	/// <summary>
	/// One factory instance for each of 44 generated entity classes, indices 0 to 43. This class's
	/// own factory is at index 15.
	/// </summary>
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

	/// <summary>
	/// Cached column definitions for this table. They start null and are filled on first use by the
	/// matching _f_ accessors below.
	/// </summary>
	private static BGFieldEntityName _ufle12jhs77_f_name; 
	private static BGFieldString _ufle12jhs77_f_juesename; 
	private static BGFieldInt _ufle12jhs77_f_youhaodu; 
	private static BGFieldEnum _ufle12jhs77_f_questtype; 
	private static BGFieldString _ufle12jhs77_f_missiontarget; 
	private static BGFieldString _ufle12jhs77_f_reward; 
	private static BGFieldBool _ufle12jhs77_f_isfinish; 
	private static BGFieldString _ufle12jhs77_f_strparam1; 
	private static BGFieldString _ufle12jhs77_f_strparam2; 
	private static BGFieldInt _ufle12jhs77_f_intparam1; 
	private static BGFieldInt _ufle12jhs77_f_intparam2; 
	/// <summary>
	/// A column object holds the values for every row. Each instance property selects this entity's
	/// value with Index, so reads and writes affect only this row.
	/// </summary>
	public string f_name {get {return (_f_name) [Index];} set {_f_name[Index] = value;}}
	public string f_juesename {get {return (_f_juesename) [Index];} set {_f_juesename[Index] = value;}}
	public int f_youhaodu {get {return (_f_youhaodu) [Index];} set {_f_youhaodu[Index] = value;}}
	/// <summary>
	/// The column stores System.Enum. The getter goes through object and unboxes to QuestType, so a
	/// stored value of another enum type throws InvalidCastException. The setter boxes the
	/// QuestType back to Enum.
	/// </summary>
	public QuestType f_questtype {get {return (QuestType) (object) (_f_questtype) [Index];} set {_f_questtype[Index] = (Enum)value;}}
	public string f_missiontarget {get {return (_f_missiontarget) [Index];} set {_f_missiontarget[Index] = value;}}
	public string f_reward {get {return (_f_reward) [Index];} set {_f_reward[Index] = value;}}
	public bool f_isfinish {get {return (_f_isfinish) [Index];} set {_f_isfinish[Index] = value;}}
	public string f_strparam1 {get {return (_f_strparam1) [Index];} set {_f_strparam1[Index] = value;}}
	public string f_strparam2 {get {return (_f_strparam2) [Index];} set {_f_strparam2[Index] = value;}}
	public int f_intparam1 {get {return (_f_intparam1) [Index];} set {_f_intparam1[Index] = value;}}
	public int f_intparam2 {get {return (_f_intparam2) [Index];} set {_f_intparam2[Index] = value;}}
	/// <summary>
	/// Same lazy pattern as MetaDefault: look the field up by id in the current meta, and look it
	/// up again once the cached field is deleted. The direct cast throws if the field with this id
	/// has a different type.
	/// </summary>
	public static BGFieldEntityName _f_name { get { if (_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted) _ufle12jhs77_f_name = (BGFieldEntityName) MetaDefault.GetField(new BGId(5409650282980994864L, 501272260761334444L), true); return _ufle12jhs77_f_name;}}
	/// <summary>
	/// The string, int and bool accessors that follow repeat this pattern. Only the field id and
	/// the cast type differ.
	/// </summary>
	public static BGFieldString _f_juesename { get { if (_ufle12jhs77_f_juesename == null || _ufle12jhs77_f_juesename.IsDeleted) _ufle12jhs77_f_juesename = (BGFieldString) MetaDefault.GetField(new BGId(4729478794561049114L, 10020804493942292360L), true); return _ufle12jhs77_f_juesename;}}
	public static BGFieldInt _f_youhaodu { get { if (_ufle12jhs77_f_youhaodu == null || _ufle12jhs77_f_youhaodu.IsDeleted) _ufle12jhs77_f_youhaodu = (BGFieldInt) MetaDefault.GetField(new BGId(5185959879241396352L, 14613805300144259747L), true); return _ufle12jhs77_f_youhaodu;}}
	public static BGFieldEnum _f_questtype { get { if (_ufle12jhs77_f_questtype == null || _ufle12jhs77_f_questtype.IsDeleted) _ufle12jhs77_f_questtype = (BGFieldEnum) MetaDefault.GetField(new BGId(4988421031549036153L, 16265909185757721731L), true); return _ufle12jhs77_f_questtype;}}
	public static BGFieldString _f_missiontarget { get { if (_ufle12jhs77_f_missiontarget == null || _ufle12jhs77_f_missiontarget.IsDeleted) _ufle12jhs77_f_missiontarget = (BGFieldString) MetaDefault.GetField(new BGId(4772943034718556441L, 10420034115163544481L), true); return _ufle12jhs77_f_missiontarget;}}
	public static BGFieldString _f_reward { get { if (_ufle12jhs77_f_reward == null || _ufle12jhs77_f_reward.IsDeleted) _ufle12jhs77_f_reward = (BGFieldString) MetaDefault.GetField(new BGId(5587240241126691552L, 14257438461298535846L), true); return _ufle12jhs77_f_reward;}}
	public static BGFieldBool _f_isfinish { get { if (_ufle12jhs77_f_isfinish == null || _ufle12jhs77_f_isfinish.IsDeleted) _ufle12jhs77_f_isfinish = (BGFieldBool) MetaDefault.GetField(new BGId(5353672273393866578L, 16515134744866637214L), true); return _ufle12jhs77_f_isfinish;}}
	public static BGFieldString _f_strparam1 { get { if (_ufle12jhs77_f_strparam1 == null || _ufle12jhs77_f_strparam1.IsDeleted) _ufle12jhs77_f_strparam1 = (BGFieldString) MetaDefault.GetField(new BGId(5377239853886008256L, 16963046814175801499L), true); return _ufle12jhs77_f_strparam1;}}
	public static BGFieldString _f_strparam2 { get { if (_ufle12jhs77_f_strparam2 == null || _ufle12jhs77_f_strparam2.IsDeleted) _ufle12jhs77_f_strparam2 = (BGFieldString) MetaDefault.GetField(new BGId(4938581815037595890L, 16017252583750128536L), true); return _ufle12jhs77_f_strparam2;}}
	public static BGFieldInt _f_intparam1 { get { if (_ufle12jhs77_f_intparam1 == null || _ufle12jhs77_f_intparam1.IsDeleted) _ufle12jhs77_f_intparam1 = (BGFieldInt) MetaDefault.GetField(new BGId(5039055873756291804L, 17181989365448216470L), true); return _ufle12jhs77_f_intparam1;}}
	public static BGFieldInt _f_intparam2 { get { if (_ufle12jhs77_f_intparam2 == null || _ufle12jhs77_f_intparam2.IsDeleted) _ufle12jhs77_f_intparam2 = (BGFieldInt) MetaDefault.GetField(new BGId(4713602503028424581L, 9013491208440110514L), true); return _ufle12jhs77_f_intparam2;}}

	#endregion


	#region Constructors
	/// <summary>
	/// All constructors are private. Instances come from NewEntity, the table lookups or the nested
	/// Factory. The parameterless and id-only forms bind to MetaDefault.
	/// </summary>
	private M_QingYuan(): base(MetaDefault) {}
	private M_QingYuan(BGId id): base(MetaDefault, id) {}
	private M_QingYuan(BGMetaEntity meta): base(meta) {}
	private M_QingYuan(BGMetaEntity meta, BGId id): base(meta, id) {}
	#endregion

	#region Find-Sort-Filter-Iterate
	
	/// <summary>
	/// A null filter matches any row. Because the result is cast with as, no match, or an entity of
	/// another type, gives null rather than an exception.
	/// </summary>
	public static M_QingYuan FindEntity(Predicate<M_QingYuan> filter) {return MetaDefault.FindEntity(entity=>filter == null || filter((M_QingYuan)entity)) as M_QingYuan;}
	/// <summary>
	/// Returns matches in table order unless sort is given. When result is passed in, matches are
	/// appended to it and its existing contents are kept.
	/// </summary>
	public static List<M_QingYuan> FindEntities(Predicate<M_QingYuan> filter, List<M_QingYuan> result = null, Comparison<M_QingYuan> sort = null)
	{
		// The caller's list is not cleared. For example, a list already holding 2 items plus 3
		// matches comes back with 5 items.
		result = result ?? new List<M_QingYuan>(); _find_Entities_Result.Clear();
		// A null filter or sort is passed through as null rather than wrapped, so the table
		// applies its own default (no filtering, no reordering). Otherwise each lambda casts the
		// BGEntity arguments to M_QingYuan.
		MetaDefault.FindEntities(filter == null ? (Predicate<BGEntity>) null : e=>filter((M_QingYuan)e), _find_Entities_Result, sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((M_QingYuan)e1, (M_QingYuan)e2));
		// Copies each match into result with a cast, then clears the scratch list so it holds no
		// references between calls.
		if (_find_Entities_Result.Count > 0){ for (var i = 0; i < _find_Entities_Result.Count; i++) result.Add((M_QingYuan)_find_Entities_Result[i]); _find_Entities_Result.Clear();}
		return result;
	}

	/// <summary>
	/// Calls action once for each row that passes filter, in sort order when sort is given. Null
	/// filter and sort are handled as in FindEntities.
	/// </summary>
	public static void ForEachEntity(Action<M_QingYuan> action, Predicate<M_QingYuan> filter = null, Comparison<M_QingYuan> sort = null) {MetaDefault.ForEachEntity(entity=>action((M_QingYuan)entity), filter == null ? (Predicate<BGEntity>) null : entity=>filter((M_QingYuan)entity), sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((M_QingYuan)e1, (M_QingYuan)e2));}
	#endregion

	#region GetEntity
	/// <summary>
	/// These lookups use a direct cast. Unlike FindEntity, a result of another entity type throws
	/// instead of becoming null.
	/// </summary>
	public static M_QingYuan GetEntity(BGId entityId) {return (M_QingYuan) MetaDefault.GetEntity(entityId);}
	/// <summary>
	/// Looks up by position in the table through the meta indexer, not by id.
	/// </summary>
	public static M_QingYuan GetEntity(int index) {return (M_QingYuan) MetaDefault[index];}
	/// <summary>
	/// Looks up by the row's name value, the entity-name column read by f_name.
	/// </summary>
	public static M_QingYuan GetEntity(string entityName) {return (M_QingYuan) MetaDefault.GetEntity(entityName);}
	#endregion

	#region NewEntity
	/// <summary>
	/// Adds a row to the MetaDefault table and returns it typed. Its column values are whatever the
	/// table assigns to new rows.
	/// </summary>
	public static M_QingYuan NewEntity() {return (M_QingYuan) MetaDefault.NewEntity();}
	#endregion
		
	#region Factory
	/// <summary>
	/// Implements EntityFactory. Both methods use the meta they are given rather than MetaDefault,
	/// so instances built here can be bound to another table object.
	/// </summary>
	public class Factory : EntityFactory
	{
		public BGEntity NewEntity(BGMetaEntity meta) {return new M_QingYuan(meta);}
		/// <summary>
		/// Used when the id is already known, so the new entity keeps that id instead of getting a
		/// fresh one.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) {return new M_QingYuan(meta, id);}
	}
	#endregion

}
