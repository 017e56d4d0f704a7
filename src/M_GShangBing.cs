/*
 * Gives typed access to one BGDatabase table whose meta and columns are looked up by fixed ids
 * through BGRepo.I. The static MetaDefault and column accessors resolve these once, cache them in
 * static fields, and look them up again when the cached object is null or flagged deleted. Each
 * instance property reads or writes one column cell at the entity's Index. The static find and get
 * helpers pass the call on to MetaDefault and cast the BGEntity results back to M_GShangBing. The
 * nested Factory builds instances for a given meta, and its constructors are the only route to
 * this type's private constructors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BansheeGz.BGDatabase;

/// <summary>
/// A row object holds no column values of its own: every property goes through a static column
/// object and this entity's Index, so a value lives in the table's column storage.
/// </summary>
public class M_GShangBing : BGEntity
{

    /// <summary>
    /// Cache for MetaDefault; only the MetaDefault getter fills it.
    /// </summary>
    private static BGMetaRow _metaDefault;

    /// <summary>
    /// Shared scratch list for FindEntities, which clears it before the search and again after
    /// copying, so it holds no entities between calls.
    /// </summary>
    private static readonly List<BGEntity>     _find_Entities_Result = new List<BGEntity>();

    /// <summary>
    /// All of these factory instances are created once, when this class's static fields are
    /// initialized.
    /// </summary>
    private static readonly M_ZhuJue.Factory                     _factory0_PFS        = new M_ZhuJue.Factory();
    private static readonly M_XingNang.Factory                     _factory1_PFS        = new M_XingNang.Factory();
    private static readonly M_ShangBing.Factory                     _factory2_PFS        = new M_ShangBing.Factory();
    private static readonly M_JSWugong.Factory                     _factory3_PFS        = new M_JSWugong.Factory();
    private static readonly M_GWuGong.Factory                     _factory4_PFS        = new M_GWuGong.Factory();
    private static readonly M_GWuGongDetail.Factory                     _factory5_PFS        = new M_GWuGongDetail.Factory();
    private static readonly M_GItem.Factory                     _factory6_PFS        = new M_GItem.Factory();
    private static readonly M_GArea.Factory                     _factory7_PFS        = new M_GArea.Factory();
    private static readonly M_GNpc.Factory                     _factory8_PFS        = new M_GNpc.Factory();
    private static readonly M_GNpcJiaRuTiaoJian.Factory                     _factory9_PFS        = new M_GNpcJiaRuTiaoJian.Factory();
    private static readonly M_GNpcAttribute.Factory                     _factory10_PFS        = new M_GNpcAttribute.Factory();
    private static readonly M_GNpcWuGong.Factory                     _factory11_PFS        = new M_GNpcWuGong.Factory();
    private static readonly M_GNpcXieDai.Factory                     _factory12_PFS        = new M_GNpcXieDai.Factory();
    private static readonly M_RenWu.Factory                     _factory13_PFS        = new M_RenWu.Factory();
    private static readonly M_Area.Factory                     _factory14_PFS        = new M_Area.Factory();
    private static readonly M_QingYuan.Factory                     _factory15_PFS        = new M_QingYuan.Factory();
    private static readonly M_Npc.Factory                     _factory16_PFS        = new M_Npc.Factory();
    private static readonly M_JiGou.Factory                     _factory17_PFS        = new M_JiGou.Factory();
    private static readonly M_Life.Factory                     _factory18_PFS        = new M_Life.Factory();
    private static readonly M_GLianSuo.Factory                     _factory19_PFS        = new M_GLianSuo.Factory();
    private static readonly M_GShangBing.Factory                     _factory20_PFS        = new M_GShangBing.Factory();
    private static readonly M_PeiFang.Factory                     _factory21_PFS        = new M_PeiFang.Factory();
    private static readonly M_GYaoQing.Factory                     _factory22_PFS        = new M_GYaoQing.Factory();
    private static readonly M_JiaoXue.Factory                     _factory23_PFS        = new M_JiaoXue.Factory();
    private static readonly M_CaiJi.Factory                     _factory24_PFS        = new M_CaiJi.Factory();
    private static readonly M_AttackArea.Factory                     _factory25_PFS        = new M_AttackArea.Factory();
    private static readonly M_Xing.Factory                     _factory26_PFS        = new M_Xing.Factory();
    private static readonly M_Ming.Factory                     _factory27_PFS        = new M_Ming.Factory();
    private static readonly M_ChuanShou.Factory                     _factory28_PFS        = new M_ChuanShou.Factory();
    private static readonly M_Shop.Factory                     _factory29_PFS        = new M_Shop.Factory();
    private static readonly M_GWeiLi.Factory                     _factory30_PFS        = new M_GWeiLi.Factory();
    private static readonly M_GQingJiaoPeiFang.Factory                     _factory31_PFS        = new M_GQingJiaoPeiFang.Factory();
    private static readonly M_MingZi.Factory                     _factory32_PFS        = new M_MingZi.Factory();
    private static readonly M_TouXiang.Factory                     _factory33_PFS        = new M_TouXiang.Factory();
    private static readonly M_JingMai.Factory                     _factory34_PFS        = new M_JingMai.Factory();
    private static readonly M_GNPCWuGongType.Factory                     _factory35_PFS        = new M_GNPCWuGongType.Factory();
    private static readonly M_MuBiao.Factory                     _factory36_PFS        = new M_MuBiao.Factory();
    private static readonly M_ChengHao.Factory                     _factory37_PFS        = new M_ChengHao.Factory();
    private static readonly M_NpcGongLi.Factory                     _factory38_PFS        = new M_NpcGongLi.Factory();
    private static readonly M_XiaKeDao.Factory                     _factory39_PFS        = new M_XiaKeDao.Factory();
    private static readonly M_MenPaiInfo.Factory                     _factory40_PFS        = new M_MenPaiInfo.Factory();
    private static readonly M_Ads.Factory                     _factory41_PFS        = new M_Ads.Factory();
    private static readonly M_QYTemp.Factory                     _factory42_PFS        = new M_QYTemp.Factory();
    private static readonly M_GCdKey.Factory                     _factory43_PFS        = new M_GCdKey.Factory();

    /// <summary>
    /// Lets code that holds only a meta, and optionally an id, create M_GShangBing instances. The
    /// nested class can reach the private constructors below.
    /// </summary>
    public class Factory : BGEntity.EntityFactory {
        /// <summary>
        /// Creates the entity without an id, so the id is left to the BGEntity base constructor.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta) {
            return new M_GShangBing(meta);
        }
        /// <summary>
        /// Creates the entity with an existing id, for example when rows are rebuilt with known
        /// ids.
        /// </summary>
        public BGEntity NewEntity(BGMetaEntity meta, BGId id) {
            return new M_GShangBing(meta, id);
        }
    }

#region auto generated members
    
	///<summary>default meta of M_GShangBing entities. Null id new entities will be added to this meta.</summary>
	public static BGMetaRow MetaDefault {
        get {
            // Looks the meta up again when the cache is empty or the cached meta was deleted, so a
            // stale meta is not handed out after the repository changes.
            if(_metaDefault == null || _metaDefault.IsDeleted) _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5440754132754051251ul, 17167771305480960955ul));
            return _metaDefault;
        }
    }
	
	///<summary>events of all M_GShangBing entities</summary>
	public static BGRepoEvents Events {
        // Not specific to this table: the repository's shared event hub is returned, so handlers
        // see events from every table.
        get { return BGRepo.I.Events; }
    }
	
	///<summary>gets count of M_GShangBing entities</summary>
	public static int CountEntities 
    {
		// Reads MetaDefault, so the first call can trigger the meta lookup.
		get { return MetaDefault.CountEntities; }
    }


    //--- pure fields ---



    
    public string f_name
    {
        // Index is this entity's row position, so each name lives in the column's storage at that
        // slot rather than in the object.
        get { return _f_name[Index]; }
        set  {  _f_name[Index] = value;  }
    }

    
    public string f_chnname
    {
        get { return _f_chnname[Index]; }
        set  {  _f_chnname[Index] = value;  }
    }

    
    /// <summary>
    /// Values in this column have the type ShangBingType.
    /// </summary>
    public ShangBingType f_type
    {
		// The column holds values typed as Enum, and the detour through object lets the boxed
		// value be cast to ShangBingType.
		get { return (ShangBingType) (object) _f_type[Index];  }
        // Stored boxed as Enum because that is the value type the enum column exposes.
        set  {  _f_type[Index] = (Enum)value;  }
    }

    
    /// <summary>
    /// The int columns below work the same way: get and set act on the column cell at Index.
    /// </summary>
    public int f_j_old
    {
        get { return _f_j_old[Index]; }
        set  {  _f_j_old[Index] = value;  }
    }

    
    public int f_j_lv
    {
        get { return _f_j_lv[Index]; }
        set  {  _f_j_lv[Index] = value;  }
    }

    
    public int f_j_gengu
    {
        get { return _f_j_gengu[Index]; }
        set  {  _f_j_gengu[Index] = value;  }
    }

    
    public int f_j_tipo
    {
        get { return _f_j_tipo[Index]; }
        set  {  _f_j_tipo[Index] = value;  }
    }

    
    public int f_j_shenfa
    {
        get { return _f_j_shenfa[Index]; }
        set  {  _f_j_shenfa[Index] = value;  }
    }


    //------------------------

	/// <summary>Attention! this entity may not exist, be sure it exists. Field (?Field dsc?)</summary>
	public static BansheeGz.BGDatabase.BGFieldEntityName _f_name
	{
        get
        {
			// The column is looked up by its fixed id on MetaDefault and kept in the private
			// static field. A null cache, or a column flagged deleted, forces a new lookup. The
			// cast assumes the column with that id is a name field.
			if(_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted) _ufle12jhs77_f_name = (BansheeGz.BGDatabase.BGFieldEntityName)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5384981619603692550ul, 15884899777228716206ul), true);
			return _ufle12jhs77_f_name;
        }
	}

	/// <summary>Attention! this entity may not exist, be sure it exists. Field (?Field dsc?)</summary>
	public static BansheeGz.BGDatabase.BGFieldString _f_chnname
	{
        get
        {
			// Same lazy lookup as _f_name; the cast assumes the column with this id is a string
			// field.
			if(_ufle12jhs77_f_chnname == null || _ufle12jhs77_f_chnname.IsDeleted) _ufle12jhs77_f_chnname = (BansheeGz.BGDatabase.BGFieldString)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4732367572385987270L, 2499959036416758206L), true);
			return _ufle12jhs77_f_chnname;
        }
	}

	/// <summary>Attention! this entity may not exist, be sure it exists. Field (?Field dsc?)</summary>
	public static BansheeGz.BGDatabase.BGFieldEnum _f_type
	{
        get
        {
			// The enum column behind f_type, resolved and cached the same way.
			if(_ufle12jhs77_f_type == null || _ufle12jhs77_f_type.IsDeleted) _ufle12jhs77_f_type = (BansheeGz.BGDatabase.BGFieldEnum)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5032698047697653903ul, 17218224348104806836ul), true);
			return _ufle12jhs77_f_type;
        }
	}

	/// <summary>Attention! this entity may not exist, be sure it exists. Field (?Field dsc?)</summary>
	public static BansheeGz.BGDatabase.BGFieldInt _f_j_old
	{
        get
        {
			// Same lazy lookup, cast to an int column. The next four accessors differ only in id
			// and cache field.
			if(_ufle12jhs77_f_j_old == null || _ufle12jhs77_f_j_old.IsDeleted) _ufle12jhs77_f_j_old = (BansheeGz.BGDatabase.BGFieldInt)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4686826200410203683ul, 12943660507432076930ul), true);
			return _ufle12jhs77_f_j_old;
        }
	}

	/// <summary>Attention! this entity may not exist, be sure it exists. Field (?Field dsc?)</summary>
	public static BansheeGz.BGDatabase.BGFieldInt _f_j_lv
	{
        get
        {
			// Same lazy lookup, cast to an int column.
			if(_ufle12jhs77_f_j_lv == null || _ufle12jhs77_f_j_lv.IsDeleted) _ufle12jhs77_f_j_lv = (BansheeGz.BGDatabase.BGFieldInt)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4973679900917167574L, 628313322243159459L), true);
			return _ufle12jhs77_f_j_lv;
        }
	}

	/// <summary>Attention! this entity may not exist, be sure it exists. Field (?Field dsc?)</summary>
	public static BansheeGz.BGDatabase.BGFieldInt _f_j_gengu
	{
        get
        {
			// Same lazy lookup, cast to an int column.
			if(_ufle12jhs77_f_j_gengu == null || _ufle12jhs77_f_j_gengu.IsDeleted) _ufle12jhs77_f_j_gengu = (BansheeGz.BGDatabase.BGFieldInt)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5192619919969121708ul, 17268086906898076827ul), true);
			return _ufle12jhs77_f_j_gengu;
        }
	}

	/// <summary>Attention! this entity may not exist, be sure it exists. Field (?Field dsc?)</summary>
	public static BansheeGz.BGDatabase.BGFieldInt _f_j_tipo
	{
        get
        {
			// Same lazy lookup, cast to an int column.
			if(_ufle12jhs77_f_j_tipo == null || _ufle12jhs77_f_j_tipo.IsDeleted) _ufle12jhs77_f_j_tipo = (BansheeGz.BGDatabase.BGFieldInt)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4984701756338193510ul, 14669998885575201710ul), true);
			return _ufle12jhs77_f_j_tipo;
        }
	}

	/// <summary>Attention! this entity may not exist, be sure it exists. Field (?Field dsc?)</summary>
	public static BansheeGz.BGDatabase.BGFieldInt _f_j_shenfa
	{
        get
        {
			// Same lazy lookup, cast to an int column.
			if(_ufle12jhs77_f_j_shenfa == null || _ufle12jhs77_f_j_shenfa.IsDeleted) _ufle12jhs77_f_j_shenfa = (BansheeGz.BGDatabase.BGFieldInt)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4700502922792678430ul, 14664031910223109553ul), true);
			return _ufle12jhs77_f_j_shenfa;
        }
	}
	/// <summary>
	/// Per-column caches filled lazily by the accessors above; none is set anywhere else.
	/// </summary>
	private static BansheeGz.BGDatabase.BGFieldEntityName _ufle12jhs77_f_name;
	private static BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_f_chnname;
	private static BansheeGz.BGDatabase.BGFieldEnum _ufle12jhs77_f_type;
	private static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_j_old;
	private static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_j_lv;
	private static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_j_gengu;
	private static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_j_tipo;
	private static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_j_shenfa;



	#region Entity constructors




	/// <summary>
	/// These two constructors bind the entity to MetaDefault, so using them forces the meta lookup.
	/// </summary>
	private M_GShangBing() : base(MetaDefault)
	{}

	private M_GShangBing(BGId id) : base(MetaDefault, id)
	{}

	/// <summary>
	/// Used by Factory, which passes in the meta it was given instead of MetaDefault.
	/// </summary>
	private M_GShangBing(BGMetaEntity meta) : base(meta)
	{}

	private M_GShangBing(BGMetaEntity meta, BGId id) : base(meta, id)
	{}


	#endregion Entity constructors
	#region Find entities

	/// <summary>Find first entity which fits the filter</summary>
	public static M_GShangBing FindEntity(Predicate<M_GShangBing> filter)
	{
		// With a null filter the lambda returns true for every entity, so the first entity in
		// MetaDefault is returned. The as cast gives null when nothing matches.
		return MetaDefault.FindEntity(entity => filter == null ||filter((M_GShangBing)entity)) as M_GShangBing;
	}

	/// <summary>Find all entities which fit the filter; using result parameter if provided.</summary>
	public static List<M_GShangBing> FindEntities(Predicate<M_GShangBing> filter, List<M_GShangBing> result = null, Comparison<M_GShangBing> sort = null)
	{
		// Matches are appended to a caller list that is not cleared. For example, a list holding 2
		// items with 3 matches comes back holding 5.
		result = result == null ? new List<M_GShangBing>() : result;
		// Cleared first so the shared buffer holds only this call's matches.
		_find_Entities_Result.Clear();

		// The typed filter and sort are wrapped in lambdas that cast each BGEntity. A null filter
		// or sort is passed as null instead of being wrapped, and its handling is left to
		// MetaDefault.FindEntities.
		MetaDefault.FindEntities(filter==null? (Predicate<BGEntity>)null : e => filter((M_GShangBing)e), _find_Entities_Result, sort == null? (Comparison<BGEntity>)null : (e1,e2) => sort((M_GShangBing)e1,(M_GShangBing)e2));
		
		if(_find_Entities_Result.Count!=0)
		{
			// Copies the matches with a cast, in the order the buffer holds them.
			for (var i = 0; i < _find_Entities_Result.Count; i++) result.Add((M_GShangBing)_find_Entities_Result[i]);
			// Emptied so the shared buffer does not keep the entities referenced after the call.
			_find_Entities_Result.Clear();
		}
		return result;
	}

	/// <summary>Iterate over entities which fit the filter</summary>
	public static void ForEachEntity(Action<M_GShangBing> action, Predicate<M_GShangBing> filter =null, Comparison<M_GShangBing> sort = null)
	{
		// The action is always wrapped and invoked once for each entity visited, so a null action
		// throws as soon as one entity is reached. The filter and sort are wrapped only when they
		// are non-null.
		MetaDefault.ForEachEntity(entity => action((M_GShangBing)entity), filter == null? (Predicate<BGEntity>)null : entity => filter((M_GShangBing)entity), sort == null? (Comparison<BGEntity>)null : (e1, e2) => sort((M_GShangBing)e1, (M_GShangBing)e2));
	}


	#endregion Find entities
	#region Get entity (null if not found) 

	/// <summary>Get entity by id (BGId) (may return null)</summary>
	public static M_GShangBing GetEntity(BGId entityId)
	{
		// A direct cast, so null from the lookup stays null.
		return (M_GShangBing) MetaDefault.GetEntity(entityId);
	}

	/// <summary>Get entity by index (may return null)</summary>
	public static M_GShangBing GetEntity(Int32 index)
	{
		// Uses the meta's indexer with the row position, the same position the instance properties
		// use as Index.
		return (M_GShangBing) MetaDefault[index];
	}

	/// <summary>Get entity by key field Name. Name can't be null and must be unique. (may return null)</summary>
	public static M_GShangBing GetEntity(String entityName)
	{
		// Looks the entity up by its name value in the meta, which is the same column that f_name
		// reads.
		return (M_GShangBing) MetaDefault.GetEntity(entityName);
	}


	#endregion Get entity
	#region Find or create entity (used by id)

	/// <summary>Create new entity (entity id generated)</summary>
	public static M_GShangBing NewEntity()
	{
		// Creates a new row in MetaDefault and casts the returned BGEntity to this type.
		return (M_GShangBing) MetaDefault.NewEntity();
	}
	

	#endregion Find or create
	#endregion auto generated members
}
