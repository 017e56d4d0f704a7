/*
 * Typed row wrapper over one BGDatabase table. Each instance is a BGEntity whose property getters
 * and setters read and write values in static column objects, indexed by the entity's Index. The
 * table meta and each column are looked up lazily by a fixed BGId and cached in static fields, and
 * they are fetched again when the cache is null or reports IsDeleted. Static helpers forward
 * searches, iteration and lookups to the meta and cast the results back to M_GCdKey. The nested
 * Factory builds instances of this type from a given meta.
 */
using System.Collections.Generic;
using BansheeGz.BGDatabase;
public class M_GCdKey : BGEntity {
	
	/// <summary>
	/// Shared scratch list for FindEntities, cleared before and after each use. A filter or sort
	/// callback must not call FindEntities itself, since both calls would use this same list.
	/// </summary>
	private static readonly List<BGEntity>                _find_Entities_Result = new List<BGEntity> ();
	
	private static BGMetaRow _metaDefault;
	
	public static BGMetaRow MetaDefault {
		get {
			// Fetched from the repository singleton on first use, and again whenever the cached
			// meta reports IsDeleted, so a removed meta is not kept.
			if(_metaDefault == null || _metaDefault.IsDeleted) {
				_metaDefault = BGRepo.I.GetMeta <BGMetaRow>(new BGId(5220841829012031755, 11846231653954208416));
			}
			
			
			return _metaDefault;
		}
	}
	
	/// <summary>
	/// Returns the repository's Events object as a whole, not anything specific to this table.
	/// </summary>
	public static BGRepoEvents Events {
		get {
			return BGRepo.I.Events;
		}
	}
	
	/// <summary>
	/// Reads through MetaDefault, so the meta is fetched first if it is not cached yet.
	/// </summary>
	public static int         CountEntities {
		get {
			return MetaDefault.CountEntities;
		}
	}
	
	/// <summary>
	/// Every instance property indexes the matching static column with this entity's Index. Reads
	/// and writes go straight to that column's storage, not to a field of the entity object.
	/// </summary>
	public string f_name
	{
		get
		{
			return _f_name[Index];
		}
		set
		{
			_f_name[Index] = value;
		}
	}
	public int f_gold
	{
		get
		{
			return _f_gold[Index];
		}
		set
		{
			_f_gold[Index] = value;
		}
	}
	public string f_itemname1
	{
		get
		{
			return _f_itemname1[Index];
		}
		set
		{
			_f_itemname1[Index] = value;
		}
	}
	public int f_itemqty1
	{
		get
		{
			return _f_itemqty1[Index];
		}
		set
		{
			_f_itemqty1[Index] = value;
		}
	}
	public string f_itemname2
	{
		get
		{
			return _f_itemname2[Index];
		}
		set
		{
			_f_itemname2[Index] = value;
		}
	}
	public int f_itemqty2
	{
		get
		{
			return _f_itemqty2[Index];
		}
		set
		{
			_f_itemqty2[Index] = value;
		}
	}
	/// <summary>
	/// Stored as a plain string column; nothing here parses it, so callers interpret its format.
	/// </summary>
	public string f_timeout
	{
		get
		{
			return _f_timeout[Index];
		}
		set
		{
			_f_timeout[Index] = value;
		}
	}
	
	/// <summary>
	/// Cached column objects behind the static accessors below; each stays null until its accessor
	/// first runs.
	/// </summary>
	private static BansheeGz.BGDatabase.BGFieldEntityName 	_ufle12jhs77_f_name;
	private static BansheeGz.BGDatabase.BGFieldInt 	_ufle12jhs77_f_gold;
	private static BansheeGz.BGDatabase.BGFieldString 	_ufle12jhs77_f_itemname1;
	private static BansheeGz.BGDatabase.BGFieldInt 	_ufle12jhs77_f_itemqty1;
	private static BansheeGz.BGDatabase.BGFieldString 	_ufle12jhs77_f_itemname2;
	private static BansheeGz.BGDatabase.BGFieldInt 	_ufle12jhs77_f_itemqty2;
	private static BansheeGz.BGDatabase.BGFieldString 	_ufle12jhs77_f_timeout;
	
	public static BansheeGz.BGDatabase.BGFieldEntityName 	 _f_name
	{
		get
		{
			// Each column accessor follows one pattern. It fetches the column by BGId from
			// MetaDefault on first use or after the cached column reports IsDeleted, casts it to
			// the concrete field type and caches it. The cast throws InvalidCastException if the
			// column with that id has a different type.
			if((_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted))
			{
				_ufle12jhs77_f_name = (BansheeGz.BGDatabase.BGFieldEntityName) MetaDefault.GetField(new BGId(5544769205053375206, 417180233560785570));
			}
			return _ufle12jhs77_f_name;
		}
	}
	public static BansheeGz.BGDatabase.BGFieldInt 	 _f_gold
	{
		get
		{
			if((_ufle12jhs77_f_gold == null || _ufle12jhs77_f_gold.IsDeleted))
			{
				_ufle12jhs77_f_gold = (BansheeGz.BGDatabase.BGFieldInt) MetaDefault.GetField(new BGId(5270782464920836065, 4295630878724858026));
			}
			return _ufle12jhs77_f_gold;
		}
	}
	public static BansheeGz.BGDatabase.BGFieldString 	 _f_itemname1
	{
		get
		{
			if((_ufle12jhs77_f_itemname1 == null || _ufle12jhs77_f_itemname1.IsDeleted))
			{
				_ufle12jhs77_f_itemname1 = (BansheeGz.BGDatabase.BGFieldString) MetaDefault.GetField(new BGId(4654137086094766314, 9860399931884973712));
			}
			return _ufle12jhs77_f_itemname1;
		}
	}
	public static BansheeGz.BGDatabase.BGFieldInt 	 _f_itemqty1
	{
		get
		{
			if((_ufle12jhs77_f_itemqty1 == null || _ufle12jhs77_f_itemqty1.IsDeleted))
			{
				_ufle12jhs77_f_itemqty1 = (BansheeGz.BGDatabase.BGFieldInt) MetaDefault.GetField(new BGId(5697557661148772139, 507769868441012879));
			}
			return _ufle12jhs77_f_itemqty1;
		}
	}
	public static BansheeGz.BGDatabase.BGFieldString 	 _f_itemname2
	{
		get
		{
			if((_ufle12jhs77_f_itemname2 == null || _ufle12jhs77_f_itemname2.IsDeleted))
			{
				_ufle12jhs77_f_itemname2 = (BansheeGz.BGDatabase.BGFieldString) MetaDefault.GetField(new BGId(5360604602588490848, 8971944366478450829));
			}
			return _ufle12jhs77_f_itemname2;
		}
	}
	public static BansheeGz.BGDatabase.BGFieldInt 	 _f_itemqty2
	{
		get
		{
			if((_ufle12jhs77_f_itemqty2 == null || _ufle12jhs77_f_itemqty2.IsDeleted))
			{
				_ufle12jhs77_f_itemqty2 = (BansheeGz.BGDatabase.BGFieldInt) MetaDefault.GetField(new BGId(4705115973218452931, 12190126182051074944));
			}
			return _ufle12jhs77_f_itemqty2;
		}
	}
	public static BansheeGz.BGDatabase.BGFieldString 	 _f_timeout
	{
		get
		{
			if((_ufle12jhs77_f_timeout == null || _ufle12jhs77_f_timeout.IsDeleted))
			{
				_ufle12jhs77_f_timeout = (BansheeGz.BGDatabase.BGFieldString) MetaDefault.GetField(new BGId(5047983501295468096, 7672722131071770026));
			}
			return _ufle12jhs77_f_timeout;
		}
	}
	
	/// <summary>
	/// The constructors are private, so rows come from NewEntity or from Factory. The parameterless
	/// and id forms bind to MetaDefault, while the meta forms bind to whatever meta is passed in.
	/// </summary>
	private M_GCdKey () : base(MetaDefault) {
	}
	
	private M_GCdKey (BGId id) : base (MetaDefault, id) {
	}
	
	private M_GCdKey(BGMetaEntity meta) : base(meta) {} 
	
	private M_GCdKey(BGMetaEntity meta, BGId id) : base(meta, id) {} 
	
	public static M_GCdKey FindEntity(System.Predicate <M_GCdKey> filter) {
		// A null filter matches every row, so FindEntity(null) returns the first row the meta
		// yields. The as-cast passes a null result through as null instead of throwing.
		return MetaDefault.FindEntity(            (BGEntity entity) => filter == null || filter((M_GCdKey)entity)) as M_GCdKey;
	}
	
	public static List<M_GCdKey> FindEntities(System.Predicate <M_GCdKey> filter, List<M_GCdKey> result = null, System.Comparison<M_GCdKey> sort = null) {
		// Matches are appended to the caller's list rather than replacing its contents. Passing an
		// existing list lets callers reuse it, and passing null allocates a new one.
		result = result ?? new List<M_GCdKey>();
		
		_find_Entities_Result.Clear();
		// A null filter or sort stays null rather than being wrapped, so the meta receives no
		// predicate or comparison. Otherwise each wrapper casts BGEntity to M_GCdKey before
		// calling the typed delegate.
		MetaDefault.FindEntities(filter == null ? (System.Predicate <BGEntity>) null : (e) => filter((M_GCdKey)e), _find_Entities_Result, sort == null ? (System.Comparison <BGEntity>) null : (e1, e2) => sort((M_GCdKey)e1, (M_GCdKey)e2));
		if(_find_Entities_Result.Count != 0) {
			
			// Copies the matches into the typed list with a cast, then clears the scratch list so
			// it holds no rows between calls. For example, 3 matches added to a result list that
			// already holds 2 entries gives 5 entries.
			for(var i = 0; i < _find_Entities_Result.Count; i++) {
				result.Add((M_GCdKey)_find_Entities_Result[i]);
			}
			_find_Entities_Result.Clear();
		}
		
		return result;
	}

	/// <summary>
	/// action is wrapped without a null check and is required. filter and sort are optional and are
	/// forwarded as null when absent.
	/// </summary>
	public static void ForEachEntity(System.Action <M_GCdKey> action, System.Predicate <M_GCdKey> filter = null, System.Comparison<M_GCdKey> sort = null) {
		MetaDefault.ForEachEntity(
		    (BGEntity entity) => action((M_GCdKey) entity),
		    filter == null ? (System.Predicate <BGEntity>) null : (entity) => filter((M_GCdKey) entity),
		    sort == null ? (System.Comparison <BGEntity>) null : (e1, e2) => sort((M_GCdKey) e1, (M_GCdKey) e2));
	}
	
	/// <summary>
	/// Uses a direct cast, unlike FindEntity's as-cast: a row of another type throws
	/// InvalidCastException, while a null result passes through as null.
	/// </summary>
	public static M_GCdKey GetEntity(BGId entityId) {
		return (M_GCdKey)MetaDefault.GetEntity(entityId);
	}
	
	/// <summary>
	/// Positional lookup through the meta's indexer, where index is the row's position within this
	/// table.
	/// </summary>
	public static M_GCdKey GetEntity(int index) {
		return (M_GCdKey) MetaDefault [index];
	}
	
	/// <summary>
	/// Looks up a row by its entity name through the meta, with the same direct cast as the other
	/// GetEntity overloads.
	/// </summary>
	public static M_GCdKey GetEntity(string entityName) {
		return (M_GCdKey) MetaDefault.GetEntity(entityName);
	}
	
	/// <summary>
	/// The meta creates the row. The cast relies on the row being built as an M_GCdKey, which is
	/// what Factory.NewEntity produces.
	/// </summary>
	public static M_GCdKey NewEntity() {
		return (M_GCdKey) MetaDefault.NewEntity();
	}
	
	/// <summary>
	/// Implements BGEntity.EntityFactory so code holding only a meta can construct rows through the
	/// private constructors. Both overloads pass the given meta, so the new row binds to that meta,
	/// not to MetaDefault.
	/// </summary>
	public class Factory : BGEntity.EntityFactory {
		public BGEntity NewEntity (BGMetaEntity meta)
		{
			return new M_GCdKey (meta);
		}
		
		public BGEntity NewEntity (BGMetaEntity meta, BGId id)
		{
			return new M_GCdKey (meta, id);
		}
	}
	
	/// <summary>
	/// Holds one static readonly factory instance per listed type, 44 entries numbered 0 to 43,
	/// each built during this class's static initialization. The last entry is this class's own
	/// Factory.
	/// </summary>
	private static readonly         M_ZhuJue.Factory                       _factory0_PFS                        = new M_ZhuJue.Factory                      ();
	private static readonly         M_XingNang.Factory                     _factory1_PFS                        = new M_XingNang.Factory                    ();
	private static readonly         M_ShangBing.Factory                    _factory2_PFS                        = new M_ShangBing.Factory                   ();
	private static readonly         M_JSWugong.Factory                     _factory3_PFS                        = new M_JSWugong.Factory                    ();
	private static readonly         M_GWuGong.Factory                      _factory4_PFS                        = new M_GWuGong.Factory                     ();
	private static readonly         M_GWuGongDetail.Factory                _factory5_PFS                        = new M_GWuGongDetail.Factory               ();
	private static readonly         M_GItem.Factory                        _factory6_PFS                        = new M_GItem.Factory                       ();
	private static readonly         M_GArea.Factory                        _factory7_PFS                        = new M_GArea.Factory                       ();
	private static readonly         M_GNpc.Factory                         _factory8_PFS                        = new M_GNpc.Factory                        ();
	private static readonly         M_GNpcJiaRuTiaoJian.Factory            _factory9_PFS                        = new M_GNpcJiaRuTiaoJian.Factory           ();
	private static readonly         M_GNpcAttribute.Factory                _factory10_PFS                       = new M_GNpcAttribute.Factory               ();
	private static readonly         M_GNpcWuGong.Factory                   _factory11_PFS                       = new M_GNpcWuGong.Factory                  ();
	private static readonly         M_GNpcXieDai.Factory                   _factory12_PFS                       = new M_GNpcXieDai.Factory                  ();
	private static readonly         M_RenWu.Factory                        _factory13_PFS                       = new M_RenWu.Factory                       ();
	private static readonly         M_Area.Factory                         _factory14_PFS                       = new M_Area.Factory                        ();
	private static readonly         M_QingYuan.Factory                     _factory15_PFS                       = new M_QingYuan.Factory                    ();
	private static readonly         M_Npc.Factory                          _factory16_PFS                       = new M_Npc.Factory                         ();
	private static readonly         M_JiGou.Factory                        _factory17_PFS                       = new M_JiGou.Factory                       ();
	private static readonly         M_Life.Factory                         _factory18_PFS                       = new M_Life.Factory                        ();
	private static readonly         M_GLianSuo.Factory                     _factory19_PFS                       = new M_GLianSuo.Factory                    ();
	private static readonly         M_GShangBing.Factory                   _factory20_PFS                       = new M_GShangBing.Factory                  ();
	private static readonly         M_PeiFang.Factory                      _factory21_PFS                       = new M_PeiFang.Factory                     ();
	private static readonly         M_GYaoQing.Factory                     _factory22_PFS                       = new M_GYaoQing.Factory                    ();
	private static readonly         M_JiaoXue.Factory                      _factory23_PFS                       = new M_JiaoXue.Factory                     ();
	private static readonly         M_CaiJi.Factory                        _factory24_PFS                       = new M_CaiJi.Factory                       ();
	private static readonly         M_AttackArea.Factory                   _factory25_PFS                       = new M_AttackArea.Factory                  ();
	private static readonly         M_Xing.Factory                         _factory26_PFS                       = new M_Xing.Factory                        ();
	private static readonly         M_Ming.Factory                         _factory27_PFS                       = new M_Ming.Factory                        ();
	private static readonly         M_ChuanShou.Factory                    _factory28_PFS                       = new M_ChuanShou.Factory                   ();
	private static readonly         M_Shop.Factory                         _factory29_PFS                       = new M_Shop.Factory                        ();
	private static readonly         M_GWeiLi.Factory                       _factory30_PFS                       = new M_GWeiLi.Factory                      ();
	private static readonly         M_GQingJiaoPeiFang.Factory             _factory31_PFS                       = new M_GQingJiaoPeiFang.Factory            ();
	private static readonly         M_MingZi.Factory                       _factory32_PFS                       = new M_MingZi.Factory                      ();
	private static readonly         M_TouXiang.Factory                     _factory33_PFS                       = new M_TouXiang.Factory                    ();
	private static readonly         M_JingMai.Factory                      _factory34_PFS                       = new M_JingMai.Factory                     ();
	private static readonly         M_GNPCWuGongType.Factory               _factory35_PFS                       = new M_GNPCWuGongType.Factory              ();
	private static readonly         M_MuBiao.Factory                       _factory36_PFS                       = new M_MuBiao.Factory                      ();
	private static readonly         M_ChengHao.Factory                     _factory37_PFS                       = new M_ChengHao.Factory                    ();
	private static readonly         M_NpcGongLi.Factory                    _factory38_PFS                       = new M_NpcGongLi.Factory                   ();
	private static readonly         M_XiaKeDao.Factory                     _factory39_PFS                       = new M_XiaKeDao.Factory                    ();
	private static readonly         M_MenPaiInfo.Factory                   _factory40_PFS                       = new M_MenPaiInfo.Factory                  ();
	private static readonly         M_Ads.Factory                          _factory41_PFS                       = new M_Ads.Factory                         ();
	private static readonly         M_QYTemp.Factory                       _factory42_PFS                       = new M_QYTemp.Factory                      ();
	private static readonly         M_GCdKey.Factory                       _factory43_PFS                       = new M_GCdKey.Factory                      ();
}
