/*
 * Typed wrappers over two BGDatabase tables: one row type with a name, an AttackAreaType value and
 * int and bool settings for "squald" and "square" shapes, and one row type holding only a name.
 * Each class looks up its table meta in the BGRepo.I singleton by a fixed BGId and caches it in a
 * static field, fetching it again once it is null or deleted. Field objects are resolved from that
 * meta and cached the same way. Instance properties index those field objects with the entity's
 * inherited Index, so every read and write goes straight to the repository's column storage.
 * Static helpers wrap the meta's lookup, search and iteration calls and cast results to the typed
 * class, and a nested Factory builds instances through the private constructors.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

// ReSharper disable once CheckNamespace
public class M_AttackArea : BGEntity
{
    /// <summary>
    /// Cached table meta, shared by every accessor in this class; read it only through MetaDefault
    /// so the deleted check is applied.
    /// </summary>
    private static BGMetaRow _metaDefault;
	private static BGFieldEntityName _ufle12jhs77_f_name;
	private static BGFieldEnum _ufle12jhs77_f_type;
	private static BGFieldInt _ufle12jhs77_f_squald_angle;
	private static BGFieldInt _ufle12jhs77_f_squald_max;
	private static BGFieldInt _ufle12jhs77_f_squald_min;
	private static BGFieldBool _ufle12jhs77_f_squald_isfill;
	private static BGFieldInt _ufle12jhs77_f_square_width;
	private static BGFieldInt _ufle12jhs77_f_square_height;

    public static BGMetaRow MetaDefault
    {
        get 
        {
			// A cached meta that has since been deleted is treated like a missing one, so later
			// accesses never keep pointing at a removed table object.
			if (_metaDefault == null || _metaDefault.IsDeleted) 
			{ 
				// The same BGId is used on every lookup, so the result depends only on what the
				// repository holds at the time of the call.
				_metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5206058674263161875, 12260049613434810497));
			}
			return _metaDefault;
		}
	}

	/// <summary>
	/// Passes the repository-wide events object through; nothing here filters it down to this
	/// table.
	/// </summary>
	public static BGRepoEvents Events { get { return BGRepo.I.Events; } }
	/// <summary>
	/// Goes through MetaDefault, so the first count also resolves and caches the meta.
	/// </summary>
	public static int CountEntities { get { return MetaDefault.CountEntities; } }

	/// <summary>
	/// Each instance property is a view over a column: the static field object holds the values,
	/// and Index picks this entity's row. The entity itself stores no copy.
	/// </summary>
	public string f_name
	{
		get {return _f_name[Index];}
		set {_f_name[Index] = value;}
	}

	public AttackAreaType f_type
	{
		// The field value is cast to System.Enum and then unboxed to AttackAreaType.
		get {return (AttackAreaType) (Enum) _f_type[Index];}
		// The setter hands the enum value to the field object unchanged.
		set {_f_type[Index] = value;}
	}

	/// <summary>
	/// The next five int and bool properties follow the same pattern as f_name, each through its
	/// own cached field object.
	/// </summary>
	public int f_squald_angle
	{
		get {return _f_squald_angle[Index];}
		set {_f_squald_angle[Index] = value;}
	}

	public int f_squald_max
	{
		get {return _f_squald_max[Index];}
		set {_f_squald_max[Index] = value;}
	}

	public int f_squald_min
	{
		get {return _f_squald_min[Index];}
		set {_f_squald_min[Index] = value;}
	}

	public bool f_squald_isfill
	{
		get {return _f_squald_isfill[Index];}
		set {_f_squald_isfill[Index] = value;}
	}

	public int f_square_width
	{
		get {return _f_square_width[Index];}
		set {_f_square_width[Index] = value;}
	}

	public int f_square_height
	{
		get {return _f_square_height[Index];}
		set {_f_square_height[Index] = value;}
	}

	/// <summary>
	/// Static field accessor. It is resolved lazily from MetaDefault by a fixed field BGId and
	/// cached until the field reports IsDeleted.
	/// </summary>
	public static BGFieldEntityName _f_name
	{
		get 
		{
			// The explicit cast throws InvalidCastException if the field found under this id is
			// not a BGFieldEntityName. If MetaDefault was refreshed, the field is still refreshed
			// only when it is null or deleted.
			if (  _ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted ) _ufle12jhs77_f_name = (BGFieldEntityName) MetaDefault.GetField (new BGId(5738388937854899453L,14771707397887830429L), true);
			return _ufle12jhs77_f_name;
		}
	}

	public static BGFieldEnum _f_type
	{
		get 
		{
			// Same lazy lookup as _f_name, cast to BGFieldEnum. The f_type getter then reads its
			// values as enums.
			if (  _ufle12jhs77_f_type == null || _ufle12jhs77_f_type.IsDeleted ) _ufle12jhs77_f_type = (BGFieldEnum) MetaDefault.GetField (new BGId(4986780821030612599L,17749102146476873914L), true);
			return _ufle12jhs77_f_type;
		}
	}

	public static BGFieldInt _f_squald_angle
	{
		get 
		{
			// The int fields below each use their own BGId, so any two of these properties never
			// share storage.
			if (  _ufle12jhs77_f_squald_angle == null || _ufle12jhs77_f_squald_angle.IsDeleted ) _ufle12jhs77_f_squald_angle = (BGFieldInt) MetaDefault.GetField (new BGId(5326227455023733600L,18207911223721196462L), true);
			return _ufle12jhs77_f_squald_angle;
		}
	}

	public static BGFieldInt _f_squald_max
	{
		get 
		{
			if (  _ufle12jhs77_f_squald_max == null || _ufle12jhs77_f_squald_max.IsDeleted ) _ufle12jhs77_f_squald_max = (BGFieldInt) MetaDefault.GetField (new BGId(5699559626535236375L,4645944447961362313L), true);
			return _ufle12jhs77_f_squald_max;
		}
	}

	public static BGFieldInt _f_squald_min
	{
		get 
		{
			if (  _ufle12jhs77_f_squald_min == null || _ufle12jhs77_f_squald_min.IsDeleted ) _ufle12jhs77_f_squald_min = (BGFieldInt) MetaDefault.GetField (new BGId(5464332552301938021L,14527921277331451322L), true);
			return _ufle12jhs77_f_squald_min;
		}
	}

	public static BGFieldBool _f_squald_isfill
	{
		get 
		{
			// Bool field resolved the same way; the f_squald_isfill property indexes it.
			if (  _ufle12jhs77_f_squald_isfill == null || _ufle12jhs77_f_squald_isfill.IsDeleted ) _ufle12jhs77_f_squald_isfill = (BGFieldBool) MetaDefault.GetField (new BGId(5117803213108882119L,9549810073462551960L), true);
			return _ufle12jhs77_f_squald_isfill;
		}
	}

	public static BGFieldInt _f_square_width
	{
		get 
		{
			// The width and height fields are resolved independently, so reading one does not
			// resolve the other.
			if (  _ufle12jhs77_f_square_width == null || _ufle12jhs77_f_square_width.IsDeleted ) _ufle12jhs77_f_square_width = (BGFieldInt) MetaDefault.GetField (new BGId(5085436458778159245L,13278908412675515270L), true);
			return _ufle12jhs77_f_square_width;
		}
	}

	public static BGFieldInt _f_square_height
	{
		get 
		{
			if (  _ufle12jhs77_f_square_height == null || _ufle12jhs77_f_square_height.IsDeleted ) _ufle12jhs77_f_square_height = (BGFieldInt) MetaDefault.GetField (new BGId(5246616243617284003L,7123576114867514764L), true);
			return _ufle12jhs77_f_square_height;
		}
	}


	/// <summary>
	/// All constructors are private, so instances come only from code inside this class, such as
	/// the nested Factory. The two without a meta bind to MetaDefault.
	/// </summary>
	private M_AttackArea() : base((BGMetaEntity) MetaDefault){}
	private M_AttackArea(BGId id) : base((BGMetaEntity) MetaDefault, id){}
	/// <summary>
	/// These overloads take the meta and id exactly as given, without checking them against
	/// MetaDefault.
	/// </summary>
	private M_AttackArea(BGMetaEntity meta) : base(meta){}
	private M_AttackArea(BGMetaEntity meta, BGId id) : base(meta, id){}

	/// <summary>
	/// Scratch buffer shared by all FindEntities calls on this class. It is cleared before and
	/// after use, so it holds no entity references between calls.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
    public static M_AttackArea FindEntity(Predicate<M_AttackArea> filter)
    {
		// A null filter matches every entity, so the call returns whatever the meta's FindEntity
		// yields first. The as-cast gives null when nothing is returned or the entity is of
		// another class.
		return MetaDefault.FindEntity((BGEntity entity) => filter == null || filter((M_AttackArea) entity)) as M_AttackArea;
	}

	/// <summary>
	/// Matches are appended to the list you pass in, which is never cleared. For example, a list
	/// already holding 2 entries plus 3 matches comes back with 5 entries. With no list passed, a
	/// new one is created and returned.
	/// </summary>
	public static List<M_AttackArea> FindEntities(Predicate<M_AttackArea> filter, List<M_AttackArea> result = null, Comparison<M_AttackArea> sort = null) 
	{
        result = result ?? new List<M_AttackArea>();
		_find_Entities_Result.Clear();
		// A null filter or null sort is passed on as null rather than wrapped, so the meta decides
		// the default behaviour. Non-null delegates are wrapped with casts to the typed class.
		MetaDefault.FindEntities(filter == null ? (Predicate<BGEntity>)null : e => filter((M_AttackArea) e), _find_Entities_Result, sort == null ? (Comparison<BGEntity>)null : (e1, e2) => sort((M_AttackArea) e1,(M_AttackArea) e2));
		// When nothing matched, the copy and the second clear are skipped, because the buffer is
		// already empty.
		if (_find_Entities_Result.Count > 0) 
		{
            for (var i = 0; i < _find_Entities_Result.Count; i++)
			{
                // Each entry is cast directly, so an entity of another class in the results would
                // throw InvalidCastException here.
                result.Add((M_AttackArea)_find_Entities_Result[i]);
			}
			_find_Entities_Result.Clear();
		}
		return result;
	}

	public static void ForEachEntity(Action<M_AttackArea> action, Predicate<M_AttackArea> filter = null, Comparison<M_AttackArea> sort = null) 
	{
		// The action is wrapped without a null check and runs once for each entity the meta
		// visits, after the optional filter and sort are applied.
		MetaDefault.ForEachEntity(entity => action((M_AttackArea) entity), filter == null ? (Predicate<BGEntity>)null : entity => filter((M_AttackArea) entity), sort == null ? (Comparison<BGEntity>)null : (e1, e2) => sort((M_AttackArea) e1,(M_AttackArea) e2));
	}

	public static M_AttackArea GetEntity(BGId entityId)
	{
		// A direct cast, so a null result comes back as null, but an entity of another class
		// throws InvalidCastException.
		return (M_AttackArea) MetaDefault.GetEntity(entityId);
	}

	public static M_AttackArea GetEntity(int index)
	{
		// Looks the entity up by its position through the meta's indexer; the meta handles any
		// index that is out of range.
		return (M_AttackArea) MetaDefault[index];
	}
	public static M_AttackArea GetEntity(string entityName) 
	{
		// Looks the entity up by name through the meta, with the same direct cast as the id
		// overload.
		return (M_AttackArea) MetaDefault.GetEntity(entityName);
	}

	public static M_AttackArea NewEntity()
	{
		// The meta creates the row, and the cast assumes the factory it uses builds this class.
		return (M_AttackArea) MetaDefault.NewEntity();
	}

	/// <summary>
	/// One factory instance for each listed table class, created when this class's static fields
	/// are initialized. The identical block in the second class below creates its own separate
	/// instances.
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
	/// Nested so it can reach the private constructors. Both overloads pass the meta and id through
	/// unchanged.
	/// </summary>
	public class Factory : EntityFactory
	{
		public  BGEntity NewEntity(BGMetaEntity meta){return new M_AttackArea(meta);}
		public  BGEntity NewEntity(BGMetaEntity meta, BGId id){return new M_AttackArea(meta, id);}
	}
}

// ReSharper disable once CheckNamespace
public class M_Xing : BGEntity
{
    /// <summary>
    /// Cached meta for the name-only table, refreshed under the same null-or-deleted rule as the
    /// first class's meta.
    /// </summary>
    private static BGMetaRow _metaDefault;
	private static BGFieldEntityName _ufle12jhs77_f_name;

    public static BGMetaRow MetaDefault
    {
        get 
        {
			if (_metaDefault == null || _metaDefault.IsDeleted) 
			{ 
				// A different fixed BGId from the first class, so the two classes never share a
				// cached meta.
				_metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5134008822989461903L,4759833560299494846L));
			}
			return _metaDefault;
		}
	}

	public static BGRepoEvents Events { get { return BGRepo.I.Events; } }
	/// <summary>
	/// Resolves MetaDefault first, so this also caches the meta on first use.
	/// </summary>
	public static int CountEntities { get { return MetaDefault.CountEntities; } }

	/// <summary>
	/// The only instance property in this class. It reads and writes the name column at this
	/// entity's Index.
	/// </summary>
	public string f_name
	{
		get {return _f_name[Index];}
		set {_f_name[Index] = value;}
	}

	public static BGFieldEntityName _f_name
	{
		get 
		{
			// Resolved from this class's own MetaDefault, so it is independent of the first
			// class's name field even though the names match.
			if (  _ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted ) _ufle12jhs77_f_name = (BGFieldEntityName) MetaDefault.GetField (new BGId(4895299116091315953L,4574048437059760824L), true);
			return _ufle12jhs77_f_name;
		}
	}


	/// <summary>
	/// The same private-constructor rule as in the first class: instances are created only through
	/// this class's own code, including its Factory.
	/// </summary>
	private M_Xing() : base((BGMetaEntity) MetaDefault){}
	private M_Xing(BGId id) : base((BGMetaEntity) MetaDefault, id){}
	private M_Xing(BGMetaEntity meta) : base(meta){}
	private M_Xing(BGMetaEntity meta, BGId id) : base(meta, id){}

	/// <summary>
	/// A separate scratch buffer from the first class's buffer, cleared around each FindEntities
	/// call in the same way.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
    public static M_Xing FindEntity(Predicate<M_Xing> filter)
    {
		// A null filter matches every entity. A missing or mismatched result becomes null through
		// the as-cast.
		return MetaDefault.FindEntity((BGEntity entity) => filter == null || filter((M_Xing) entity)) as M_Xing;
	}

	public static List<M_Xing> FindEntities(Predicate<M_Xing> filter, List<M_Xing> result = null, Comparison<M_Xing> sort = null) 
	{
        // The caller's list is appended to and never cleared, as in the first class.
        result = result ?? new List<M_Xing>();
		_find_Entities_Result.Clear();
		// Null filter and sort values are passed on as null, and non-null ones are wrapped with
		// casts to this class.
		MetaDefault.FindEntities(filter == null ? (Predicate<BGEntity>)null : e => filter((M_Xing) e), _find_Entities_Result, sort == null ? (Comparison<BGEntity>)null : (e1, e2) => sort((M_Xing) e1,(M_Xing) e2));
		if (_find_Entities_Result.Count > 0) 
		{
            for (var i = 0; i < _find_Entities_Result.Count; i++)
			{
                result.Add((M_Xing)_find_Entities_Result[i]);
			}
			_find_Entities_Result.Clear();
		}
		return result;
	}

	public static void ForEachEntity(Action<M_Xing> action, Predicate<M_Xing> filter = null, Comparison<M_Xing> sort = null) 
	{
		// The action runs once for each entity visited, with no null check, after the optional
		// filter and sort are applied.
		MetaDefault.ForEachEntity(entity => action((M_Xing) entity), filter == null ? (Predicate<BGEntity>)null : entity => filter((M_Xing) entity), sort == null ? (Comparison<BGEntity>)null : (e1, e2) => sort((M_Xing) e1,(M_Xing) e2));
	}

	public static M_Xing GetEntity(BGId entityId)
	{
		// A direct cast, so a null result stays null and an entity of another class throws
		// InvalidCastException.
		return (M_Xing) MetaDefault.GetEntity(entityId);
	}

	public static M_Xing GetEntity(int index)
	{
		return (M_Xing) MetaDefault[index];
	}
	public static M_Xing GetEntity(string entityName) 
	{
		return (M_Xing) MetaDefault.GetEntity(entityName);
	}

	public static M_Xing NewEntity()
	{
		// The cast assumes the meta creates its rows through this class's Factory.
		return (M_Xing) MetaDefault.NewEntity();
	}

	/// <summary>
	/// This class holds its own factory instances for the same list of table classes, created
	/// during its static initialization.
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
	/// Nested so it can reach the private constructors, passing the meta and id through unchanged.
	/// </summary>
	public class Factory : EntityFactory
	{
		public  BGEntity NewEntity(BGMetaEntity meta){return new M_Xing(meta);}
		public  BGEntity NewEntity(BGMetaEntity meta, BGId id){return new M_Xing(meta, id);}
	}
}
