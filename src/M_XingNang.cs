using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
// GENERATED CODE

//------------------------------------------------
// NOTE: Don't change this file manually
// Class generated for meta: 'M_XingNang'
// 
//------------------------------------------------
/// <summary>
/// Interface to access entity and their fields
/// </summary>
public class M_XingNang:BGEntity{
	
	//----------------------
	// Meta
	//----------------------

	static BGMetaRow _metaDefault;

	/// <summary>
	/// Meta for this entity
	/// <para>(generated)</para>
	/// </summary>
	public static BGMetaRow MetaDefault {
		// The meta is looked up by its fixed id only when the cached reference is null or the
		// cached meta reports IsDeleted. The result is stored back in the same expression, so
		// later reads reuse it until that meta is deleted.
		get{ return _metaDefault = _metaDefault==null||_metaDefault.IsDeleted ? _metaDefault = BGRepo.I.GetMeta<BGMetaRow>( new BGId(
			5151439132088229936,
			6775385199393282435
		) ) : _metaDefault; }
	}
	

	//----------------------
	// Events
	//----------------------

	/// <summary>
	/// all events for Repo
	/// <para>(generated)</para>
	/// </summary>
	public static BGRepoEvents Events { get { return BGRepo.I.Events; } }
	//----------------------
	// MetaClass
	//----------------------
	

	/// <summary>
	/// Number of entities for this meta
	/// <para>(generated)</para>
	/// </summary>
	public static int CountEntities{get{return M_XingNang.MetaDefault.CountEntities;}}

	//----------------------
	// Fields access
	//----------------------

	/// <summary>
	/// 
	/// <para>Field type: Entity name</para>
	/// <para>(generated)</para>
	/// </summary>
	public string f_name  {
		get{
			// Values are kept per field, not per entity. This entity's Index selects its row, so
			// the same static field object serves every instance.
			return _f_name[Index];
		}
		set{
			_f_name[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Text</para>
	/// <para>(generated)</para>
	/// </summary>
	public string f_juesename  {
		get{
			return _f_juesename[Index];
		}
		set{
			_f_juesename[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Text</para>
	/// <para>(generated)</para>
	/// </summary>
	public string f_daojuname  {
		get{
			return _f_daojuname[Index];
		}
		set{
			_f_daojuname[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Enum</para>
	/// <para>(generated)</para>
	/// </summary>
	public ItemType f_type  {
		get{
			// The field holds a boxed Enum; unboxing to ItemType requires that the stored value
			// really is an ItemType.
			return (ItemType)_f_type[Index];
		}
		set{
			// The value is boxed as Enum because that is the type the enum field stores.
			_f_type[Index]=(Enum)value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Long</para>
	/// <para>(generated)</para>
	/// </summary>
	public long f_zhuangbeiid  {
		get{
			return _f_zhuangbeiid[Index];
		}
		set{
			_f_zhuangbeiid[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Integer</para>
	/// <para>(generated)</para>
	/// </summary>
	public int f_qty  {
		get{
			return _f_qty[Index];
		}
		set{
			_f_qty[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Enum</para>
	/// <para>(generated)</para>
	/// </summary>
	public ItemRare f_rare  {
		get{
			// Unboxing requires that the stored value is an ItemRare.
			return (ItemRare)_f_rare[Index];
		}
		set{
			_f_rare[Index]=(Enum)value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Integer</para>
	/// <para>(generated)</para>
	/// </summary>
	public int f_zhushuxing  {
		get{
			return _f_zhushuxing[Index];
		}
		set{
			_f_zhushuxing[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Integer</para>
	/// <para>(generated)</para>
	/// </summary>
	public int f_lvli  {
		get{
			return _f_lvli[Index];
		}
		set{
			_f_lvli[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Integer</para>
	/// <para>(generated)</para>
	/// </summary>
	public int f_gengu  {
		get{
			return _f_gengu[Index];
		}
		set{
			_f_gengu[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Integer</para>
	/// <para>(generated)</para>
	/// </summary>
	public int f_tipo  {
		get{
			return _f_tipo[Index];
		}
		set{
			_f_tipo[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Integer</para>
	/// <para>(generated)</para>
	/// </summary>
	public int f_shenfa  {
		get{
			return _f_shenfa[Index];
		}
		set{
			_f_shenfa[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Bool</para>
	/// <para>(generated)</para>
	/// </summary>
	public bool f_iseuipped  {
		get{
			return _f_iseuipped[Index];
		}
		set{
			_f_iseuipped[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Integer</para>
	/// <para>(generated)</para>
	/// </summary>
	public int f_showlv  {
		get{
			return _f_showlv[Index];
		}
		set{
			_f_showlv[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Integer</para>
	/// <para>(generated)</para>
	/// </summary>
	public int f_hidelv  {
		get{
			return _f_hidelv[Index];
		}
		set{
			_f_hidelv[Index]=value;
		}
	}
	/// <summary>
	/// 
	/// <para>Field type: Bool</para>
	/// <para>(generated)</para>
	/// </summary>
	public bool f_isnew  {
		get{
			return _f_isnew[Index];
		}
		set{
			_f_isnew[Index]=value;
		}
	}
	/// <summary>
	/// The field object is resolved by its fixed id on first use and again whenever the cached one
	/// reports IsDeleted. The explicit cast throws if the field under that id is of another type.
	/// </summary>
	public static BGFieldEntityName _f_name{
		get{ return _ufle12jhs77_f_name = _ufle12jhs77_f_name==null || _ufle12jhs77_f_name.IsDeleted ? (BGFieldEntityName) MetaDefault.GetField( new BGId(
			4933702595285743797,
			9163502617644785850
		), true ) : _ufle12jhs77_f_name; }
	}
	/// <summary>
	/// Cache behind _f_name; the other _ufle12jhs77_ fields below play the same role for their
	/// properties.
	/// </summary>
	static BGFieldEntityName _ufle12jhs77_f_name;
	public static BGFieldString _f_juesename{
		get{ return _ufle12jhs77_f_juesename = _ufle12jhs77_f_juesename==null || _ufle12jhs77_f_juesename.IsDeleted ? (BGFieldString) MetaDefault.GetField( new BGId(
			5757490290493983309,
			13753002265293001105
		), true ) : _ufle12jhs77_f_juesename; }
	}
	static BGFieldString _ufle12jhs77_f_juesename;
	public static BGFieldString _f_daojuname{
		get{ return _ufle12jhs77_f_daojuname = _ufle12jhs77_f_daojuname==null || _ufle12jhs77_f_daojuname.IsDeleted ? (BGFieldString) MetaDefault.GetField( new BGId(
			5550479762009990462,
			10756353586674976174
		), true ) : _ufle12jhs77_f_daojuname; }
	}
	static BGFieldString _ufle12jhs77_f_daojuname;
	public static BGFieldEnum _f_type{
		get{ return _ufle12jhs77_f_type = _ufle12jhs77_f_type==null || _ufle12jhs77_f_type.IsDeleted ? (BGFieldEnum) MetaDefault.GetField( new BGId(
			4636732467568859303,
			13327133531197487504
		), true ) : _ufle12jhs77_f_type; }
	}
	static BGFieldEnum _ufle12jhs77_f_type;
	public static BGFieldLong _f_zhuangbeiid{
		get{ return _ufle12jhs77_f_zhuangbeiid = _ufle12jhs77_f_zhuangbeiid==null || _ufle12jhs77_f_zhuangbeiid.IsDeleted ? (BGFieldLong) MetaDefault.GetField( new BGId(
			4619388481402129156,
			13512275824246106804
		), true ) : _ufle12jhs77_f_zhuangbeiid; }
	}
	static BGFieldLong _ufle12jhs77_f_zhuangbeiid;
	public static BGFieldInt _f_qty{
		get{ return _ufle12jhs77_f_qty = _ufle12jhs77_f_qty==null || _ufle12jhs77_f_qty.IsDeleted ? (BGFieldInt) MetaDefault.GetField( new BGId(
			4627503738531231889,
			15546387222393515940
		), true ) : _ufle12jhs77_f_qty; }
	}
	static BGFieldInt _ufle12jhs77_f_qty;
	public static BGFieldEnum _f_rare{
		get{ return _ufle12jhs77_f_rare = _ufle12jhs77_f_rare==null || _ufle12jhs77_f_rare.IsDeleted ? (BGFieldEnum) MetaDefault.GetField( new BGId(
			4944679402823534023,
			8127123835783034243
		), true ) : _ufle12jhs77_f_rare; }
	}
	static BGFieldEnum _ufle12jhs77_f_rare;
	public static BGFieldInt _f_zhushuxing{
		get{ return _ufle12jhs77_f_zhushuxing = _ufle12jhs77_f_zhushuxing==null || _ufle12jhs77_f_zhushuxing.IsDeleted ? (BGFieldInt) MetaDefault.GetField( new BGId(
			4688690392942792481,
			17688848280629774013
		), true ) : _ufle12jhs77_f_zhushuxing; }
	}
	static BGFieldInt _ufle12jhs77_f_zhushuxing;
	public static BGFieldInt _f_lvli{
		get{ return _ufle12jhs77_f_lvli = _ufle12jhs77_f_lvli==null || _ufle12jhs77_f_lvli.IsDeleted ? (BGFieldInt) MetaDefault.GetField( new BGId(
			5712588519321526624,
			7670641079234095267
		), true ) : _ufle12jhs77_f_lvli; }
	}
	static BGFieldInt _ufle12jhs77_f_lvli;
	public static BGFieldInt _f_gengu{
		get{ return _ufle12jhs77_f_gengu = _ufle12jhs77_f_gengu==null || _ufle12jhs77_f_gengu.IsDeleted ? (BGFieldInt) MetaDefault.GetField( new BGId(
			5464048819449612008,
			1668977889067714729
		), true ) : _ufle12jhs77_f_gengu; }
	}
	static BGFieldInt _ufle12jhs77_f_gengu;
	public static BGFieldInt _f_tipo{
		get{ return _ufle12jhs77_f_tipo = _ufle12jhs77_f_tipo==null || _ufle12jhs77_f_tipo.IsDeleted ? (BGFieldInt) MetaDefault.GetField( new BGId(
			5133943415465890948,
			13178343125957352118
		), true ) : _ufle12jhs77_f_tipo; }
	}
	static BGFieldInt _ufle12jhs77_f_tipo;
	public static BGFieldInt _f_shenfa{
		get{ return _ufle12jhs77_f_shenfa = _ufle12jhs77_f_shenfa==null || _ufle12jhs77_f_shenfa.IsDeleted ? (BGFieldInt) MetaDefault.GetField( new BGId(
			5392015351406771418,
			1243562819779290772
		), true ) : _ufle12jhs77_f_shenfa; }
	}
	static BGFieldInt _ufle12jhs77_f_shenfa;
	public static BGFieldBool _f_iseuipped{
		get{ return _ufle12jhs77_f_iseuipped = _ufle12jhs77_f_iseuipped==null || _ufle12jhs77_f_iseuipped.IsDeleted ? (BGFieldBool) MetaDefault.GetField( new BGId(
			5128715978119721203,
			17119409010203225746
		), true ) : _ufle12jhs77_f_iseuipped; }
	}
	static BGFieldBool _ufle12jhs77_f_iseuipped;
	public static BGFieldInt _f_showlv{
		get{ return _ufle12jhs77_f_showlv = _ufle12jhs77_f_showlv==null || _ufle12jhs77_f_showlv.IsDeleted ? (BGFieldInt) MetaDefault.GetField( new BGId(
			5717220596554586427,
			6812599695625968258
		), true ) : _ufle12jhs77_f_showlv; }
	}
	static BGFieldInt _ufle12jhs77_f_showlv;
	public static BGFieldInt _f_hidelv{
		get{ return _ufle12jhs77_f_hidelv = _ufle12jhs77_f_hidelv==null || _ufle12jhs77_f_hidelv.IsDeleted ? (BGFieldInt) MetaDefault.GetField( new BGId(
			4704307271288920866,
			17902697951249229985
		), true ) : _ufle12jhs77_f_hidelv; }
	}
	static BGFieldInt _ufle12jhs77_f_hidelv;
	public static BGFieldBool _f_isnew{
		get{ return _ufle12jhs77_f_isnew = _ufle12jhs77_f_isnew==null || _ufle12jhs77_f_isnew.IsDeleted ? (BGFieldBool) MetaDefault.GetField( new BGId(
			4845006671300482832,
			15752812051130555060
		), true ) : _ufle12jhs77_f_isnew; }
	}
	static BGFieldBool _ufle12jhs77_f_isnew;

	//----------------------
	// Creation/ access/ remove
	//----------------------


	M_XingNang():base(MetaDefault){}

	/// <summary>
	/// Constructors are private. Instances come from the meta, through NewEntity or the Factory
	/// below, never from outside code.
	/// </summary>
	M_XingNang(BGId id):base(MetaDefault,id){}
	M_XingNang(BGMetaEntity meta):base(meta){}
	/// <summary>
	/// Used by Factory when the meta assigns an existing id.
	/// </summary>
	M_XingNang(BGMetaEntity meta, BGId id):base(meta,id){}

	/// <summary>
	/// Find first entity that matches query, return null if not found
	/// <para>(generated)</para>
	/// </summary>
	/// <param name="filter">query</param>
	/// <returns>Entity or null</returns>
	public static M_XingNang FindEntity( Predicate <M_XingNang> filter ){
		// A null filter matches every entity, so the first entity of the meta is returned, or null
		// if there are none.
		return MetaDefault.FindEntity( entity=>filter==null || filter( (M_XingNang)entity  ) ) as M_XingNang;
	}

	/// <summary>
	/// A single list shared by every FindEntities call, reused so that no new list is allocated per
	/// search. It is cleared before and after use, so it holds no entities between calls.
	/// </summary>
	static readonly List<BGEntity> _find_Entities_Result = new List <BGEntity>();

	/// <summary>
	/// Find all entities that match query, sort and return list.<para/>
	/// If sort==null then result is not sorted.<para/>
	/// If result==null then it is created and returned from function.<para/>
	/// If result!=null then, result is not cleared before use. This way, you can use several 'find' calls.<para/>
	/// <para>(generated)</para>
	/// </summary>
	/// <param name="filter">query</param>
	/// <param name="result">list to use as result output or null if new list must be created</param>
	/// <param name="sort">sorting or null if not necessay</param>
	/// <returns>list with found entities</returns>
	public static List<M_XingNang> FindEntities( Predicate<M_XingNang> filter,List <M_XingNang> result=null,Comparison<M_XingNang> sort=null){			
		// The caller's list is appended to, never cleared. For example, a list holding 2 entities
		// plus 3 matches comes back with 5. Passing null gives a new list with only the matches.
		result = result ?? new List<M_XingNang>();
		_find_Entities_Result.Clear();
		// A null filter or sort is passed on as null rather than wrapped, so the meta does no
		// filtering or sorting for it. The casts rely on every entity of this meta being an
		// M_XingNang, which Factory provides.
		MetaDefault.FindEntities( filter==null ? (Predicate<BGEntity>)null : delegate(BGEntity e) { return filter((M_XingNang)e); }, _find_Entities_Result, sort==null ? (Comparison<BGEntity>)null : delegate(BGEntity e1, BGEntity e2) { return sort((M_XingNang)e1, ((M_XingNang)e2)); } );
		// With no matches, the result list comes back exactly as it went in.
		if (_find_Entities_Result.Count>0){
			for ( int n=0;n<_find_Entities_Result.Count;n++ ) result.Add((M_XingNang)_find_Entities_Result[n]);
			// The scratch list is emptied so it does not keep references to entities after the
			// call.
			_find_Entities_Result.Clear();
		}
		return result;
	}
	

	/// <summary>
	/// Find all entities that match query, sort them and execute given action for each.<para/>
	/// If sort==null then entities are not sorted.<para/>
	/// <para>(generated)</para>
	/// </summary>
	/// <param name="action">action to execute</param>
	/// <param name="filter">query</param>
	/// <param name="sort">sorting or null if not necessay</param>
	public static void ForEachEntity( Action<M_XingNang> action, Predicate<M_XingNang> filter=null, Comparison<M_XingNang> sort=null){
		// Action is called for each entity without a null check, so it must be non-null whenever
		// the meta has entities. A null filter or sort is passed on as null.
		MetaDefault.ForEachEntity( entity=>action((M_XingNang)entity), filter==null ? (Predicate<BGEntity>)null : delegate(BGEntity entity) { return filter((M_XingNang)entity); }, sort==null ? (Comparison<BGEntity>)null : delegate(BGEntity e1, BGEntity e2) { return sort((M_XingNang)e1, ((M_XingNang)e2)); } );
	}
	
	/// <summary>
	/// Get entity by id. Result depends on Repo settings(see Repo.KeepDeletedInstances property and Delete method). Id is matching to Guid. 
	/// <para>(generated)</para>
	/// </summary>
	/// <param name="entityId">entity id</param>
	/// <returns>Entity with given id or null if not found</returns>
	public static M_XingNang GetEntity(BGId entityId){
		// A direct cast: a null lookup result stays null, but an entity of another class would
		// throw.
		return (M_XingNang) MetaDefault.GetEntity(entityId);
	}

	/// <summary>
	/// Get entity by index [0, 'count of entities for this meta'- 1]. See Meta.Count property or Meta.MetaClass.CountEntities  field
	/// <para>(generated)</para>
	/// </summary>
	/// <param name="index">index</param>
	/// <returns>Entity or null</returns>
	public static M_XingNang GetEntity(int index){
		// The index is a position in this meta's entity list, from 0 to CountEntities - 1, not an
		// id.
		return (M_XingNang) MetaDefault[index];
	}
	
	/// <summary>
	/// Get entity by name. Result depends on Repo settings(see Repo.KeepDeletedInstances property and Delete method)
	/// <para>Works only if meta has EntityName field</para><para>(generated)</para>
	/// </summary>
	/// <param name="entityName">entity name</param>
	/// <returns>Entity or null</returns>
	public static M_XingNang GetEntity(string entityName){
		// This meta has an entity name field, _f_name, so lookup by name applies to it.
		return (M_XingNang) MetaDefault.GetEntity( entityName );
	} 
			
	/// <summary>
	/// Create new entity without setting field's values<para/>
	/// This is low level method, consider to use BGMetaEntity.NewEntity instead
	/// <para>(generated)</para>
	/// </summary>
	/// <returns>New entity</returns>
	public static M_XingNang NewEntity(){
		// The returned entity has no field values set yet.
		return (M_XingNang) MetaDefault.NewEntity();
	}

	/// <summary>
	/// One factory instance per generated meta class, created once with this class's static state
	/// and never reassigned.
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
	static readonly M_MuBiao.Factory _factory36_PFS = new M_MuBiao.Factory();
	static readonly M_ChengHao.Factory _factory37_PFS = new M_ChengHao.Factory();
	static readonly M_NpcGongLi.Factory _factory38_PFS = new M_NpcGongLi.Factory();
	static readonly M_XiaKeDao.Factory _factory39_PFS = new M_XiaKeDao.Factory();
	static readonly M_MenPaiInfo.Factory _factory40_PFS = new M_MenPaiInfo.Factory();
	static readonly M_Ads.Factory _factory41_PFS = new M_Ads.Factory();
	static readonly M_QYTemp.Factory _factory42_PFS = new M_QYTemp.Factory();
	static readonly M_GCdKey.Factory _factory43_PFS = new M_GCdKey.Factory();
	
	//----------------------
	// Factory class
	//----------------------
	/// <summary>
	/// Class for injection into Meta Inject method
	/// <para>(generated)</para>
	/// </summary>
	public class Factory: BGEntity.EntityFactory{
		/// <summary>
		/// New entity
		/// </summary>
		public BGEntity NewEntity( BGMetaEntity meta){
			// Returning M_XingNang here is what lets the casts in the finder methods succeed.
			return new M_XingNang( meta );
		}

		/// <summary>
		/// New entity with id assigned
		/// </summary>
		public BGEntity NewEntity( BGMetaEntity meta, BGId id){
			// Keeps the given id instead of generating a new one.
			return new M_XingNang( meta, id );
		}
	}
}
