/*
 * Gives typed access to the rows of one BGDatabase table, which is found through a fixed meta id.
 * Each static field accessor looks up its field object by id on MetaDefault and caches it in a
 * static slot. It looks the field up again whenever the cached object is null or reports
 * IsDeleted, so a cache never outlives a deleted field. Instance properties read and write their
 * field at this entity's Index, so each getter or setter goes through MetaDefault and then the
 * field cache. The static query helpers forward to MetaDefault and cast the BGEntity results to
 * M_MuBiao. The nested Factory builds instances bound to whatever meta it is given.
 */
using System.Collections.Generic;

public class M_MuBiao : BansheeGz.BGDatabase.BGEntity
{

	/// <summary>
	/// Both overloads pass the supplied meta straight to the private constructors, so building a
	/// row this way never touches MetaDefault or its cached lookup.
	/// </summary>
	public class Factory : EntityFactory
	{
		public BansheeGz.BGDatabase.BGEntity NewEntity(BansheeGz.BGDatabase.BGMetaEntity meta)
		{
			return new M_MuBiao(meta);
		}
		public BansheeGz.BGDatabase.BGEntity NewEntity(BansheeGz.BGDatabase.BGMetaEntity meta, BansheeGz.BGDatabase.BGId id)
		{
			return new M_MuBiao(meta, id);
		}
	}
	/// <summary>
	/// Backing slot for MetaDefault, which fills it from BGRepo.I by a fixed id on first use and
	/// again after the cached meta reports IsDeleted. All field accessors and static helpers below
	/// go through MetaDefault, so a refresh here also feeds the field lookups that follow.
	/// </summary>
	static BansheeGz.BGDatabase.BGMetaRow _metaDefault;
	///<summary>
	///meta for the entity 'default'
	///</summary>
	public static BansheeGz.BGDatabase.BGMetaRow MetaDefault => (_metaDefault==null || _metaDefault.IsDeleted)?_metaDefault=BansheeGz.BGDatabase.BGRepo.I.GetMeta<BansheeGz.BGDatabase.BGMetaRow>(new BansheeGz.BGDatabase.BGId(4892409343198446356UL,9530578479731275197UL)):_metaDefault;
	
	///<summary>
	///metaEvents for it's available for entities only (entity templates doesn't have events) 
	///</summary>
	public static BansheeGz.BGDatabase.BGRepoEvents Events => BansheeGz.BGDatabase.BGRepo.I.Events;
	///<summary>
	///Count entities in meta
	///</summary>
	public static int CountEntities => MetaDefault.CountEntities;
	
	
	// f_name
	static BansheeGz.BGDatabase.BGFieldEntityName _ufle12jhs77_f_name;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_name"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldEntityName _f_name => (_ufle12jhs77_f_name==null || _ufle12jhs77_f_name.IsDeleted)?_ufle12jhs77_f_name=(BansheeGz.BGDatabase.BGFieldEntityName)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5732507392372061279UL,1342338909637406909UL),true):_ufle12jhs77_f_name;
	
	
	///<summary>
	///f_name
	///</summary>
	public string f_name
	{
		// Resolves the cached name field (fetching it through MetaDefault on first use) and reads
		// the value stored at this entity's Index, so the value lives in the field object, not in
		// this instance.
		get => _f_name[Index];
		// Writes through the same cached field at this entity's Index; any other M_MuBiao object
		// with the same Index sees the new value.
		set => _f_name[Index]=value;
	}
	
	
	// f_desc
	static BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_f_desc;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_desc"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldString _f_desc => (_ufle12jhs77_f_desc==null || _ufle12jhs77_f_desc.IsDeleted)?_ufle12jhs77_f_desc=(BansheeGz.BGDatabase.BGFieldString)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5456122309758215018UL,17179598567815697832UL),true):_ufle12jhs77_f_desc;
	
	
	///<summary>
	///f_desc
	///</summary>
	public string f_desc
	{
		// Same pattern as f_name: the string lives in the field object and is addressed by this
		// row's Index.
		get => _f_desc[Index];
		set => _f_desc[Index]=value;
	}
	
	
	// f_qty
	static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_qty;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_qty"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldInt _f_qty => (_ufle12jhs77_f_qty==null || _ufle12jhs77_f_qty.IsDeleted)?_ufle12jhs77_f_qty=(BansheeGz.BGDatabase.BGFieldInt)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4712528434384623068UL,1454618278402918545UL),true):_ufle12jhs77_f_qty;
	
	
	///<summary>
	///f_qty
	///</summary>
	public int f_qty
	{
		// Integer column read by Index; the value is held by the shared field object rather than
		// by this instance.
		get => _f_qty[Index];
		set => _f_qty[Index]=value;
	}
	
	
	// f_param
	static BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_f_param;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_param"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldString _f_param => (_ufle12jhs77_f_param==null || _ufle12jhs77_f_param.IsDeleted)?_ufle12jhs77_f_param=(BansheeGz.BGDatabase.BGFieldString)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4683051882717234308UL,10155441197035257010UL),true):_ufle12jhs77_f_param;
	
	
	///<summary>
	///f_param
	///</summary>
	public string f_param
	{
		// Reads the parameter string for this row from the cached string field.
		get => _f_param[Index];
		set => _f_param[Index]=value;
	}
	
	
	// f_type
	static BansheeGz.BGDatabase.BGFieldEnum _ufle12jhs77_f_type;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_type"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldEnum _f_type => (_ufle12jhs77_f_type==null || _ufle12jhs77_f_type.IsDeleted)?_ufle12jhs77_f_type=(BansheeGz.BGDatabase.BGFieldEnum)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5406946268507541543UL,5095265563232233095UL),true):_ufle12jhs77_f_type;
	
	
	///<summary>
	///f_type
	///</summary>
	public MuBiaoType f_type
	{
		// The enum field's indexer result is cast to object and then to MuBiaoType, which unboxes
		// the stored value. The cast succeeds only when the boxed value's runtime type is
		// MuBiaoType.
		get => (MuBiaoType)(System.Object)_f_type[Index];
		// The MuBiaoType value is converted implicitly when it is assigned to the enum field at
		// this row's Index.
		set => _f_type[Index]=value;
	}
	
	
	// f_MuBiaoRewardType
	static BansheeGz.BGDatabase.BGFieldEnum _ufle12jhs77_f_MuBiaoRewardType;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_MuBiaoRewardType"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldEnum _f_MuBiaoRewardType => (_ufle12jhs77_f_MuBiaoRewardType==null || _ufle12jhs77_f_MuBiaoRewardType.IsDeleted)?_ufle12jhs77_f_MuBiaoRewardType=(BansheeGz.BGDatabase.BGFieldEnum)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5003127532619492396UL,9122387316952420285UL),true):_ufle12jhs77_f_MuBiaoRewardType;
	
	
	///<summary>
	///f_MuBiaoRewardType
	///</summary>
	public MuBiaoRewardType f_MuBiaoRewardType
	{
		// Same unboxing cast as f_type, here to MuBiaoRewardType. A stored value of another enum
		// type would fail the cast.
		get => (MuBiaoRewardType)(System.Object)_f_MuBiaoRewardType[Index];
		set => _f_MuBiaoRewardType[Index]=value;
	}
	
	
	// f_rewardvalue
	static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_rewardvalue;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_rewardvalue"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldInt _f_rewardvalue => (_ufle12jhs77_f_rewardvalue==null || _ufle12jhs77_f_rewardvalue.IsDeleted)?_ufle12jhs77_f_rewardvalue=(BansheeGz.BGDatabase.BGFieldInt)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5305527805354318780UL,790574969409168016UL),true):_ufle12jhs77_f_rewardvalue;
	
	
	///<summary>
	///f_rewardvalue
	///</summary>
	public int f_rewardvalue
	{
		// Reads this row's reward amount from the cached integer field.
		get => _f_rewardvalue[Index];
		set => _f_rewardvalue[Index]=value;
	}
	
	
	// f_rewardparam
	static BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_f_rewardparam;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_rewardparam"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldString _f_rewardparam => (_ufle12jhs77_f_rewardparam==null || _ufle12jhs77_f_rewardparam.IsDeleted)?_ufle12jhs77_f_rewardparam=(BansheeGz.BGDatabase.BGFieldString)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5720933692610873778UL,13424336664109793415UL),true):_ufle12jhs77_f_rewardparam;
	
	
	///<summary>
	///f_rewardparam
	///</summary>
	public string f_rewardparam
	{
		// String column addressed by Index, like f_param.
		get => _f_rewardparam[Index];
		set => _f_rewardparam[Index]=value;
	}
	
	
	// f_value
	static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_value;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_value"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldInt _f_value => (_ufle12jhs77_f_value==null || _ufle12jhs77_f_value.IsDeleted)?_ufle12jhs77_f_value=(BansheeGz.BGDatabase.BGFieldInt)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5275163647040206953UL,14797534750445837486UL),true):_ufle12jhs77_f_value;
	
	
	///<summary>
	///f_value
	///</summary>
	public int f_value
	{
		// Integer value for this row, read from the cached f_value field.
		get => _f_value[Index];
		set => _f_value[Index]=value;
	}
	
	
	// f_isfinish
	static BansheeGz.BGDatabase.BGFieldBool _ufle12jhs77_f_isfinish;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_isfinish"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldBool _f_isfinish => (_ufle12jhs77_f_isfinish==null || _ufle12jhs77_f_isfinish.IsDeleted)?_ufle12jhs77_f_isfinish=(BansheeGz.BGDatabase.BGFieldBool)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5661967784991588803UL,5962435346105391533UL),true):_ufle12jhs77_f_isfinish;
	
	
	///<summary>
	///f_isfinish
	///</summary>
	public bool f_isfinish
	{
		// Boolean column; getter and setter both go through the cached field at Index.
		get => _f_isfinish[Index];
		set => _f_isfinish[Index]=value;
	}
	
	
	// f_lv
	static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_lv;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_lv"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldInt _f_lv => (_ufle12jhs77_f_lv==null || _ufle12jhs77_f_lv.IsDeleted)?_ufle12jhs77_f_lv=(BansheeGz.BGDatabase.BGFieldInt)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4650608996208567984UL,1870415346890324110UL),true):_ufle12jhs77_f_lv;
	
	
	///<summary>
	///f_lv
	///</summary>
	public int f_lv
	{
		// Integer level value stored per row in the f_lv field.
		get => _f_lv[Index];
		set => _f_lv[Index]=value;
	}
	
	
	// f_iscurrent
	static BansheeGz.BGDatabase.BGFieldBool _ufle12jhs77_f_iscurrent;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_iscurrent"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldBool _f_iscurrent => (_ufle12jhs77_f_iscurrent==null || _ufle12jhs77_f_iscurrent.IsDeleted)?_ufle12jhs77_f_iscurrent=(BansheeGz.BGDatabase.BGFieldBool)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5222098052303695554UL,9905154972869142177UL),true):_ufle12jhs77_f_iscurrent;
	
	
	///<summary>
	///f_iscurrent
	///</summary>
	public bool f_iscurrent
	{
		// Boolean flag read from the cached f_iscurrent field at this entity's Index.
		get => _f_iscurrent[Index];
		set => _f_iscurrent[Index]=value;
	}
	
	
	// f_canget
	static BansheeGz.BGDatabase.BGFieldBool _ufle12jhs77_f_canget;
	///<summary>
	/// Shortcut for MetaDefault.GetField["f_canget"]
	///</summary>
	public static BansheeGz.BGDatabase.BGFieldBool _f_canget => (_ufle12jhs77_f_canget==null || _ufle12jhs77_f_canget.IsDeleted)?_ufle12jhs77_f_canget=(BansheeGz.BGDatabase.BGFieldBool)MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4903347087918163743UL,5527935194855409283UL),true):_ufle12jhs77_f_canget;
	
	
	///<summary>
	///f_canget
	///</summary>
	public bool f_canget
	{
		// Boolean flag read from the cached f_canget field; the setter below writes back to the
		// same slot.
		get => _f_canget[Index];
		set => _f_canget[Index]=value;
	}
	
	

	
	/// <summary>
	/// Private constructors: this one and the id overload bind to MetaDefault, so they trigger the
	/// meta lookup when an object is built. The two meta overloads take the meta from their caller,
	/// as Factory does.
	/// </summary>
	M_MuBiao():base(MetaDefault)
	{
	}

	M_MuBiao(BansheeGz.BGDatabase.BGId id) : base(MetaDefault, id)
	{
	}

	M_MuBiao(BansheeGz.BGDatabase.BGMetaEntity meta):base(meta)
	{
	}
	
	M_MuBiao(BansheeGz.BGDatabase.BGMetaEntity meta, BansheeGz.BGDatabase.BGId id) : base(meta, id)
	{
	}
	
	///<summary>
	///Find entity from default meta by provided predicate, null if none found
	///</summary>
	public static M_MuBiao FindEntity(System.Predicate<M_MuBiao> filter)
	{
		// A null filter makes the wrapped predicate return true for every entity, so the first
		// entity the meta yields is returned. The as-cast gives null both when nothing matches and
		// when the found entity is not an M_MuBiao.
		return MetaDefault.FindEntity(entity => filter == null || filter((M_MuBiao) entity)) as M_MuBiao;
	}
	
	
	///<summary>
	///Find entities in default meta by provided predicate, store result into provided list. If list is null, create new one, filter and sort are optional
	///</summary>
	public static List<M_MuBiao> FindEntities(System.Predicate<M_MuBiao> filter, List<M_MuBiao> result=null, System.Comparison<M_MuBiao> sort = null)
	{
		// When the caller passes a list, it is not cleared: matches are appended after its
		// existing items. Example: a list holding 2 items plus 3 matches returns the same list
		// with 5 items. When null is passed, a new list is created and returned, even if there are
		// no matches.
		result = result ?? new List<M_MuBiao>();
		// The buffer is one static list shared by every call, so it is emptied before the search
		// to drop anything a previous call left behind.
		_find_Entities_Result.Clear();
		// Null filter and sort values are passed on as typed nulls rather than wrapped, so
		// MetaDefault receives null instead of a lambda that would call a null delegate. Non-null
		// ones are wrapped to cast each BGEntity to M_MuBiao.
		MetaDefault.FindEntities(
				filter == null ? null as System.Predicate<BansheeGz.BGDatabase.BGEntity> : e => filter((M_MuBiao)e),
				_find_Entities_Result,
				sort == null? null as System.Comparison<BansheeGz.BGDatabase.BGEntity> : (e1, e2) => sort((M_MuBiao)e1, (M_MuBiao) e2)
			);
		// An empty result skips the copy; the caller's list (or the new empty one) is returned as
		// it is.
		if (_find_Entities_Result.Count != 0)
		{
			for (int i = 0; i < _find_Entities_Result.Count; i++)
			{
				result.Add((M_MuBiao) _find_Entities_Result[i]);
			}
			// Emptying the shared buffer after the copy keeps it from holding references to
			// entities between calls.
			_find_Entities_Result.Clear();
		}
		return result;
	}
	/// <summary>
	/// Shared scratch list used only by FindEntities; it is static and readonly, so every call
	/// reuses this one instance.
	/// </summary>
	static readonly List<BansheeGz.BGDatabase.BGEntity> _find_Entities_Result = new List<BansheeGz.BGDatabase.BGEntity>();
	
	
	///<summary>
	///For each entity in default meta, perform action on it, filter and sort are optional
	///</summary>
	public static void ForEachEntity(System.Action<M_MuBiao> action, System.Predicate<M_MuBiao> filter=null, System.Comparison<M_MuBiao> sort = null)
	{
		// The action is always wrapped in a lambda and cast per entity, so a null action fails
		// with NullReferenceException as soon as the first entity is visited. Filter and sort
		// become typed nulls when omitted, as in FindEntities.
		MetaDefault.ForEachEntity(
				entity => action((M_MuBiao)entity),
				filter == null ? null as System.Predicate<BansheeGz.BGDatabase.BGEntity> : entity => filter((M_MuBiao)entity),
				sort == null ? null as System.Comparison<BansheeGz.BGDatabase.BGEntity> : (e1, e2) => sort((M_MuBiao)e1, (M_MuBiao) e2)
		);
	}
	
	///<summary>
	///Get entity by id from default meta
	///</summary>
	public static M_MuBiao GetEntity(BansheeGz.BGDatabase.BGId entityId)
	{
		// Direct cast: an entity of another class throws InvalidCastException, while a null result
		// stays null.
		return (M_MuBiao) MetaDefault.GetEntity(entityId);
	}
	
	///<summary>
	///Get entity by index from default meta
	///</summary>
	public static M_MuBiao GetEntity(int index)
	{
		// Looks up by position through MetaDefault's indexer and applies the same direct cast.
		return (M_MuBiao) MetaDefault[index];
	}
	
	///<summary>
	///Get entity by name from default meta
	///</summary>
	public static M_MuBiao GetEntity(string entityName)
	{
		// Lookup by entity name through MetaDefault, with the same direct cast as the id overload.
		return (M_MuBiao) MetaDefault.GetEntity(entityName);
	}
	
	///<summary>
	///Create new entity in default meta
	///</summary>
	public static M_MuBiao NewEntity()
	{
		// The new entity is created by MetaDefault and then cast with a direct cast, so a
		// non-M_MuBiao result throws instead of returning null.
		return (M_MuBiao) MetaDefault.NewEntity();
	}

	/// <summary>
	/// Forty-four static readonly factory instances, numbered 0 to 43 and covering the entity
	/// classes listed here, are created during this type's static initialization. Nothing in this
	/// class reads them.
	/// </summary>
	static readonly M_ZhuJue.Factory _factory0_PFS = new M_ZhuJue.Factory();
	static readonly M_XingNang.Factory _factory1_PFS = new M_XingNang.Factory();
	static readonly M_ShangBing.Factory _factory2_PFS = new M_ShangBing.Factory();
	static readonly M_JSWugong.Factory _factory3_PFS = new M_JSWugong.Factory();
	static readonly M_GWuGong.Factory _factory4_PFS = new M_GWuGong.Factory();
	static readonly M_GWuGongDetail.Factory _factory5_PFS = new M_GWuGongDetail.Factory();
	static readonly M_GItem.Factory _factory6_PFS = new M_GItem.Factory();
	static readonly M_GArea.Factory _factory7_PFS = new M_GArea.Factory();
	static readonly M_GNpc.Factory _factory8_PFS = new M_GNpc.Factory();
	static readonly M_GNpcJiaRuTiaoJian.Factory _factory9_PFS = new M_GNpcJiaRuTiaoJian.Factory();
	static readonly M_GNpcAttribute.Factory _factory10_PFS = new M_GNpcAttribute.Factory();
	static readonly M_GNpcWuGong.Factory _factory11_PFS = new M_GNpcWuGong.Factory();
	static readonly M_GNpcXieDai.Factory _factory12_PFS = new M_GNpcXieDai.Factory();
	static readonly M_RenWu.Factory _factory13_PFS = new M_RenWu.Factory();
	static readonly M_Area.Factory _factory14_PFS = new M_Area.Factory();
	static readonly M_QingYuan.Factory _factory15_PFS = new M_QingYuan.Factory();
	static readonly M_Npc.Factory _factory16_PFS = new M_Npc.Factory();
	static readonly M_JiGou.Factory _factory17_PFS = new M_JiGou.Factory();
	static readonly M_Life.Factory _factory18_PFS = new M_Life.Factory();
	static readonly M_GLianSuo.Factory _factory19_PFS = new M_GLianSuo.Factory();
	static readonly M_GShangBing.Factory _factory20_PFS = new M_GShangBing.Factory();
	static readonly M_PeiFang.Factory _factory21_PFS = new M_PeiFang.Factory();
	static readonly M_GYaoQing.Factory _factory22_PFS = new M_GYaoQing.Factory();
	static readonly M_JiaoXue.Factory _factory23_PFS = new M_JiaoXue.Factory();
	static readonly M_CaiJi.Factory _factory24_PFS = new M_CaiJi.Factory();
	static readonly M_AttackArea.Factory _factory25_PFS = new M_AttackArea.Factory();
	static readonly M_Xing.Factory _factory26_PFS = new M_Xing.Factory();
	static readonly M_Ming.Factory _factory27_PFS = new M_Ming.Factory();
	static readonly M_ChuanShou.Factory _factory28_PFS = new M_ChuanShou.Factory();
	static readonly M_Shop.Factory _factory29_PFS = new M_Shop.Factory();
	static readonly M_GWeiLi.Factory _factory30_PFS = new M_GWeiLi.Factory();
	static readonly M_GQingJiaoPeiFang.Factory _factory31_PFS = new M_GQingJiaoPeiFang.Factory();
	static readonly M_MingZi.Factory _factory32_PFS = new M_MingZi.Factory();
	static readonly M_TouXiang.Factory _factory33_PFS = new M_TouXiang.Factory();
	static readonly M_JingMai.Factory _factory34_PFS = new M_JingMai.Factory();
	static readonly M_GNPCWuGongType.Factory _factory35_PFS = new M_GNPCWuGongType.Factory();
	/// <summary>
	/// This list includes M_MuBiao's own Factory, created here like the others.
	/// </summary>
	static readonly M_MuBiao.Factory _factory36_PFS = new M_MuBiao.Factory();
	static readonly M_ChengHao.Factory _factory37_PFS = new M_ChengHao.Factory();
	static readonly M_NpcGongLi.Factory _factory38_PFS = new M_NpcGongLi.Factory();
	static readonly M_XiaKeDao.Factory _factory39_PFS = new M_XiaKeDao.Factory();
	static readonly M_MenPaiInfo.Factory _factory40_PFS = new M_MenPaiInfo.Factory();
	static readonly M_Ads.Factory _factory41_PFS = new M_Ads.Factory();
	static readonly M_QYTemp.Factory _factory42_PFS = new M_QYTemp.Factory();
	static readonly M_GCdKey.Factory _factory43_PFS = new M_GCdKey.Factory();
}
