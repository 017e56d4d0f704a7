using System;
using System.Collections.Generic;
using UnityEngine;
using BansheeGz.BGDatabase;

#region entity M_GNpc
/// <summary>
/// Methods for entity M_GNpc
/// </summary>
public class M_GNpc: BansheeGz.BGDatabase.BGEntity
{
/// <summary>
/// Default metaobject
/// </summary>
static public BGMetaRow MetaDefault
{
	get
	{
		// The cached meta is looked up again when it is null or has been deleted, so a removed or
		// reloaded meta is not served from the stale reference.
		if (_metaDefault == null || _metaDefault.IsDeleted)
			_metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5649080510137731496, 4207886281570823870));
		return _metaDefault;
	}
}
static private BGMetaRow _metaDefault;
#region Events
/// <summary>
/// Events
/// </summary>
static public BGRepoEvents Events
{
	get
	{
	    // This returns the repo-wide event hub, not one scoped to M_GNpc, so subscribers see
	    // events for every meta.
	    return BGRepo.I.Events;
	}
}
#endregion Events
/// <summary>
/// All entities
/// </summary>
static public int CountEntities { get{ return MetaDefault.CountEntities;}}


#region Field accessors
public string f_name	
{
	// Each field object holds one value per entity row. This reads and writes the row at this
	// entity's Index, so the entity must still belong to MetaDefault's rows.
	get{ return _f_name[Index]; } 	
	set{ _f_name[Index] = value;}
}
public string f_xing	
{
	get{ return _f_xing[Index]; } 	
	set{ _f_xing[Index] = value;}
}
public string f_ming	
{
	get{ return _f_ming[Index]; } 	
	set{ _f_ming[Index] = value;}
}
public JueSeType f_type	
{
	// The double cast goes through object so the stored value is unboxed into JueSeType. If the
	// field holds null, the unboxing throws instead of returning a default.
	get{ return (JueSeType)(object)_f_type[Index]; } 	
	// Any JueSeType value is stored as given. The getter turns it back with the same unboxing as
	// above.
	set{ _f_type[Index] = value;}
}
public Sex f_sex	
{
	get{ return (Sex)(object)_f_sex[Index]; } 	
	set{ _f_sex[Index] = value;}
}
public MenPai f_menpai	
{
	get{ return (MenPai)(object)_f_menpai[Index]; } 	
	set{ _f_menpai[Index] = value;}
}
public string f_area	
{
	get{ return _f_area[Index]; } 	
	set{ _f_area[Index] = value;}
}
public int f_lv	
{
	get{ return _f_lv[Index]; } 	
	set{ _f_lv[Index] = value;}
}
public ItemRare f_likerare	
{
	get{ return (ItemRare)(object)_f_likerare[Index]; } 	
	set{ _f_likerare[Index] = value;}
}
public bool f_l_cha	
{
	get{ return _f_l_cha[Index]; } 	
	set{ _f_l_cha[Index] = value;}
}
public bool f_l_jiu	
{
	get{ return _f_l_jiu[Index]; } 	
	set{ _f_l_jiu[Index] = value;}
}
public bool f_l_qin	
{
	get{ return _f_l_qin[Index]; } 	
	set{ _f_l_qin[Index] = value;}
}
public bool f_l_qi	
{
	get{ return _f_l_qi[Index]; } 	
	set{ _f_l_qi[Index] = value;}
}
public bool f_l_shu	
{
	get{ return _f_l_shu[Index]; } 	
	set{ _f_l_shu[Index] = value;}
}
public bool f_l_hua	
{
	get{ return _f_l_hua[Index]; } 	
	set{ _f_l_hua[Index] = value;}
}
public string f_friend1	
{
	get{ return _f_friend1[Index]; } 	
	set{ _f_friend1[Index] = value;}
}
public string f_friend2	
{
	get{ return _f_friend2[Index]; } 	
	set{ _f_friend2[Index] = value;}
}
public string f_touxiang	
{
	get{ return _f_touxiang[Index]; } 	
	set{ _f_touxiang[Index] = value;}
}
public string f_yaoshi	
{
	get{ return _f_yaoshi[Index]; } 	
	set{ _f_yaoshi[Index] = value;}
}
public bool f_isshangren	
{
	get{ return _f_isshangren[Index]; } 	
	set{ _f_isshangren[Index] = value;}
}
public bool f_isjiaotou	
{
	get{ return _f_isjiaotou[Index]; } 	
	set{ _f_isjiaotou[Index] = value;}
}

#endregion Field accessors

#region Fields metaobjects
/// <summary>
/// Field f_name, underlaying type string
/// </summary>
static public BGFieldEntityName _f_name 
{
	// Same caching rule as MetaDefault: the field is looked up again once the cached one is
	// deleted. The cast throws if the field with this id is not a BGFieldEntityName.
	get {if (_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted) _ufle12jhs77_f_name = (BGFieldEntityName)MetaDefault.GetField(new BGId(4721004367895178221, 17281254697206728096), true); return _ufle12jhs77_f_name;}
}
static private BGFieldEntityName _ufle12jhs77_f_name;//instance field

/// <summary>
/// Field f_xing, underlaying type string
/// </summary>
static public BGFieldString _f_xing 
{
	get {if (_ufle12jhs77_f_xing == null || _ufle12jhs77_f_xing.IsDeleted) _ufle12jhs77_f_xing = (BGFieldString)MetaDefault.GetField(new BGId(5435938533491719491, 13741942998253096125), true); return _ufle12jhs77_f_xing;}
}
static private BGFieldString _ufle12jhs77_f_xing;//instance field

/// <summary>
/// Field f_ming, underlaying type string
/// </summary>
static public BGFieldString _f_ming 
{
	get {if (_ufle12jhs77_f_ming == null || _ufle12jhs77_f_ming.IsDeleted) _ufle12jhs77_f_ming = (BGFieldString)MetaDefault.GetField(new BGId(5704028551334705230, 9671306171317282983), true); return _ufle12jhs77_f_ming;}
}
static private BGFieldString _ufle12jhs77_f_ming;//instance field

/// <summary>
/// Field f_type, underlaying type JueSeType
/// </summary>
static public BGFieldEnum _f_type 
{
	// Like the other enum fields, this is typed as BGFieldEnum. The JueSeType conversion happens
	// only in the f_type accessor.
	get {if (_ufle12jhs77_f_type == null || _ufle12jhs77_f_type.IsDeleted) _ufle12jhs77_f_type = (BGFieldEnum)MetaDefault.GetField(new BGId(5180582427482075593, 832476088560510125), true); return _ufle12jhs77_f_type;}
}
static private BGFieldEnum _ufle12jhs77_f_type;//instance field

/// <summary>
/// Field f_sex, underlaying type Sex
/// </summary>
static public BGFieldEnum _f_sex 
{
	get {if (_ufle12jhs77_f_sex == null || _ufle12jhs77_f_sex.IsDeleted) _ufle12jhs77_f_sex = (BGFieldEnum)MetaDefault.GetField(new BGId(5005854188090875564, 9133128364153395385), true); return _ufle12jhs77_f_sex;}
}
static private BGFieldEnum _ufle12jhs77_f_sex;//instance field

/// <summary>
/// Field f_menpai, underlaying type MenPai
/// </summary>
static public BGFieldEnum _f_menpai 
{
	get {if (_ufle12jhs77_f_menpai == null || _ufle12jhs77_f_menpai.IsDeleted) _ufle12jhs77_f_menpai = (BGFieldEnum)MetaDefault.GetField(new BGId(4743515584613665728, 4336612137828467085), true); return _ufle12jhs77_f_menpai;}
}
static private BGFieldEnum _ufle12jhs77_f_menpai;//instance field

/// <summary>
/// Field f_area, underlaying type string
/// </summary>
static public BGFieldString _f_area 
{
	get {if (_ufle12jhs77_f_area == null || _ufle12jhs77_f_area.IsDeleted) _ufle12jhs77_f_area = (BGFieldString)MetaDefault.GetField(new BGId(5538514152574035555, 4747086953391892371), true); return _ufle12jhs77_f_area;}
}
static private BGFieldString _ufle12jhs77_f_area;//instance field

/// <summary>
/// Field f_lv, underlaying type int
/// </summary>
static public BGFieldInt _f_lv 
{
	// The cast throws if the field with this id is not a BGFieldInt. The lookup repeats only after
	// the cached field is deleted.
	get {if (_ufle12jhs77_f_lv == null || _ufle12jhs77_f_lv.IsDeleted) _ufle12jhs77_f_lv = (BGFieldInt)MetaDefault.GetField(new BGId(5174693970518401594, 10368780889424586411), true); return _ufle12jhs77_f_lv;}
}
static private BGFieldInt _ufle12jhs77_f_lv;//instance field

/// <summary>
/// Field f_likerare, underlaying type ItemRare
/// </summary>
static public BGFieldEnum _f_likerare 
{
	get {if (_ufle12jhs77_f_likerare == null || _ufle12jhs77_f_likerare.IsDeleted) _ufle12jhs77_f_likerare = (BGFieldEnum)MetaDefault.GetField(new BGId(5201805290358965724, 10896258323144293807), true); return _ufle12jhs77_f_likerare;}
}
static private BGFieldEnum _ufle12jhs77_f_likerare;//instance field

/// <summary>
/// Field f_l_cha, underlaying type bool
/// </summary>
static public BGFieldBool _f_l_cha 
{
	get {if (_ufle12jhs77_f_l_cha == null || _ufle12jhs77_f_l_cha.IsDeleted) _ufle12jhs77_f_l_cha = (BGFieldBool)MetaDefault.GetField(new BGId(5416453620702435619, 13605865943324650932), true); return _ufle12jhs77_f_l_cha;}
}
static private BGFieldBool _ufle12jhs77_f_l_cha;//instance field

/// <summary>
/// Field f_l_jiu, underlaying type bool
/// </summary>
static public BGFieldBool _f_l_jiu 
{
	get {if (_ufle12jhs77_f_l_jiu == null || _ufle12jhs77_f_l_jiu.IsDeleted) _ufle12jhs77_f_l_jiu = (BGFieldBool)MetaDefault.GetField(new BGId(4670743724699058913, 777491436443303566), true); return _ufle12jhs77_f_l_jiu;}
}
static private BGFieldBool _ufle12jhs77_f_l_jiu;//instance field

/// <summary>
/// Field f_l_qin, underlaying type bool
/// </summary>
static public BGFieldBool _f_l_qin 
{
	get {if (_ufle12jhs77_f_l_qin == null || _ufle12jhs77_f_l_qin.IsDeleted) _ufle12jhs77_f_l_qin = (BGFieldBool)MetaDefault.GetField(new BGId(5046584636940297235, 12028437531008283563), true); return _ufle12jhs77_f_l_qin;}
}
static private BGFieldBool _ufle12jhs77_f_l_qin;//instance field

/// <summary>
/// Field f_l_qi, underlaying type bool
/// </summary>
static public BGFieldBool _f_l_qi 
{
	get {if (_ufle12jhs77_f_l_qi == null || _ufle12jhs77_f_l_qi.IsDeleted) _ufle12jhs77_f_l_qi = (BGFieldBool)MetaDefault.GetField(new BGId(5659510417418208142, 17304994246722041520), true); return _ufle12jhs77_f_l_qi;}
}
static private BGFieldBool _ufle12jhs77_f_l_qi;//instance field

/// <summary>
/// Field f_l_shu, underlaying type bool
/// </summary>
static public BGFieldBool _f_l_shu 
{
	get {if (_ufle12jhs77_f_l_shu == null || _ufle12jhs77_f_l_shu.IsDeleted) _ufle12jhs77_f_l_shu = (BGFieldBool)MetaDefault.GetField(new BGId(4932561788115281118, 9336151634429898118), true); return _ufle12jhs77_f_l_shu;}
}
static private BGFieldBool _ufle12jhs77_f_l_shu;//instance field

/// <summary>
/// Field f_l_hua, underlaying type bool
/// </summary>
static public BGFieldBool _f_l_hua 
{
	get {if (_ufle12jhs77_f_l_hua == null || _ufle12jhs77_f_l_hua.IsDeleted) _ufle12jhs77_f_l_hua = (BGFieldBool)MetaDefault.GetField(new BGId(4847001095376946022, 3285459924215814334), true); return _ufle12jhs77_f_l_hua;}
}
static private BGFieldBool _ufle12jhs77_f_l_hua;//instance field

/// <summary>
/// Field f_friend1, underlaying type string
/// </summary>
static public BGFieldString _f_friend1 
{
	get {if (_ufle12jhs77_f_friend1 == null || _ufle12jhs77_f_friend1.IsDeleted) _ufle12jhs77_f_friend1 = (BGFieldString)MetaDefault.GetField(new BGId(5199655367022876722, 12782568637455245469), true); return _ufle12jhs77_f_friend1;}
}
static private BGFieldString _ufle12jhs77_f_friend1;//instance field

/// <summary>
/// Field f_friend2, underlaying type string
/// </summary>
static public BGFieldString _f_friend2 
{
	get {if (_ufle12jhs77_f_friend2 == null || _ufle12jhs77_f_friend2.IsDeleted) _ufle12jhs77_f_friend2 = (BGFieldString)MetaDefault.GetField(new BGId(5162397604394492631, 14997298081084458897), true); return _ufle12jhs77_f_friend2;}
}
static private BGFieldString _ufle12jhs77_f_friend2;//instance field

/// <summary>
/// Field f_touxiang, underlaying type string
/// </summary>
static public BGFieldString _f_touxiang 
{
	get {if (_ufle12jhs77_f_touxiang == null || _ufle12jhs77_f_touxiang.IsDeleted) _ufle12jhs77_f_touxiang = (BGFieldString)MetaDefault.GetField(new BGId(5169929105836126352, 16693165541244208036), true); return _ufle12jhs77_f_touxiang;}
}
static private BGFieldString _ufle12jhs77_f_touxiang;//instance field

/// <summary>
/// Field f_yaoshi, underlaying type string
/// </summary>
static public BGFieldString _f_yaoshi 
{
	get {if (_ufle12jhs77_f_yaoshi == null || _ufle12jhs77_f_yaoshi.IsDeleted) _ufle12jhs77_f_yaoshi = (BGFieldString)MetaDefault.GetField(new BGId(4829303079045009940, 16665799014785889457), true); return _ufle12jhs77_f_yaoshi;}
}
static private BGFieldString _ufle12jhs77_f_yaoshi;//instance field

/// <summary>
/// Field f_isshangren, underlaying type bool
/// </summary>
static public BGFieldBool _f_isshangren 
{
	get {if (_ufle12jhs77_f_isshangren == null || _ufle12jhs77_f_isshangren.IsDeleted) _ufle12jhs77_f_isshangren = (BGFieldBool)MetaDefault.GetField(new BGId(4951689606927788455, 6479511631503072190), true); return _ufle12jhs77_f_isshangren;}
}
static private BGFieldBool _ufle12jhs77_f_isshangren;//instance field

/// <summary>
/// Field f_isjiaotou, underlaying type bool
/// </summary>
static public BGFieldBool _f_isjiaotou 
{
	get {if (_ufle12jhs77_f_isjiaotou == null || _ufle12jhs77_f_isjiaotou.IsDeleted) _ufle12jhs77_f_isjiaotou = (BGFieldBool)MetaDefault.GetField(new BGId(5039991871012668940, 8653122247113190540), true); return _ufle12jhs77_f_isjiaotou;}
}
static private BGFieldBool _ufle12jhs77_f_isjiaotou;//instance field

#endregion Fields metaobjects

#region constructors
/// <summary>
/// Constructors are private, so new entities come only from NewEntity or from Factory.
/// </summary>
private M_GNpc():base(MetaDefault)
{
}
private M_GNpc(BGId id):base(MetaDefault, id)
{
}
private M_GNpc(BGMetaEntity meta):base(meta)
{
}
private M_GNpc(BGMetaEntity meta, BGId id):base(meta, id)
{
}
#endregion constructors

#region predefined find
/// <summary>
/// This list is shared by every FindEntities call. A filter or sort callback must not call
/// FindEntities again, or the inner call clears the outer call's matches.
/// </summary>
static private readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
/// <summary>
/// Find predefined entity. Returns null if entity not found and FilterCallback is null
/// </summary>
static public M_GNpc FindEntity(Predicate<M_GNpc> filter)
{
	// With a null filter every entity matches, so this returns the first entity, or null when the
	// meta has none.
	return MetaDefault.FindEntity(entity => filter == null || filter((M_GNpc)entity)) as M_GNpc;
}
/// <summary>
/// Find predefined entities. Returns empty List if entity not found, filter is null and meta is empty.
/// Reuses <i>result</i> if provided. Sorts found entities using <i>sort</i> if provided.
/// </summary>
static public List<M_GNpc> FindEntities(Predicate<M_GNpc> filter, List<M_GNpc> result=null, Comparison<M_GNpc> sort=null)
{
	// A caller-supplied list is not cleared. Matches are appended after whatever it already holds,
	// so reusing one list across calls piles up results.
	result = result ?? new List<M_GNpc>();
	_find_Entities_Result.Clear();
	// A null filter or sort is passed through as null rather than wrapped, so the meta applies no
	// filtering or ordering.
	MetaDefault.FindEntities(filter==null?(Predicate<BGEntity>)null:(e)=>filter((M_GNpc)e), _find_Entities_Result, sort==null?(Comparison<BGEntity>)null:(e1,e2)=>sort((M_GNpc)e1,(M_GNpc)e2));
	// The shared buffer is emptied again once it is copied out, so it does not keep references to
	// these entities between calls.
	if (_find_Entities_Result.Count!=0)
	{
		for (var i=0;i<_find_Entities_Result.Count; i++) result.Add((M_GNpc)_find_Entities_Result[i]);
		_find_Entities_Result.Clear();
	}
	return result;
}
#endregion predefined find

#region foreach
/// <summary>
/// Executes action for each metaobject's entity. If filter is not null, only entities satisfying filter.Invoke() 
/// will be processed. If sort is not null, entities are processed in order defined by sort.Invoke()
/// </summary>
/// <param name="action">Action to execute</param>
/// <param name="filter">Filter</param>
/// <param name="sort">Sorting method</param>
static public void ForEachEntity(Action<M_GNpc> action, Predicate<M_GNpc> filter=null, Comparison<M_GNpc> sort=null)
{
	// The action is invoked for every entity that passes, so a null action throws as soon as one
	// entity is processed.
	MetaDefault.ForEachEntity(
		   entity=>action((M_GNpc)entity),
		   filter==null?(Predicate<BGEntity>)null:entity=>filter((M_GNpc)entity),
		   sort==null?(Comparison<BGEntity>)null:(e1,e2)=>sort((M_GNpc)e1,(M_GNpc)e2));
}
#endregion foreach

#region GetEntity
/// <summary>
/// Returns entity  by id. Returns null if not found
/// </summary>
static public M_GNpc GetEntity(BGId entityId)
{
	// The cast throws if the id belongs to an entity of another type. A null result passes through
	// the cast unchanged.
	return (M_GNpc)MetaDefault.GetEntity(entityId);
}
/// <summary>
/// Returns entity  by index. Index is not id and not field. Indexes: 0,1,....,MetaDefault.CountEntities-1
/// </summary>
static public M_GNpc GetEntity(int index)
{
	// The index is a row position from 0 to CountEntities - 1, not an id. Positions can shift when
	// entities are removed.
	return (M_GNpc)MetaDefault[index];
}
/// <summary>
/// Returns first entity found by name. Returns null if not found
/// </summary>
static public M_GNpc GetEntity(string entityName)
{
	// When several entities share the name, only the first one found is returned.
	return (M_GNpc)MetaDefault.GetEntity(entityName);
}

#endregion GetEntity

#region NewEntity
/// <summary>
/// Creates new entity
/// </summary>
static public M_GNpc NewEntity()
{
	return (M_GNpc)MetaDefault.NewEntity();
}
#endregion NewEntity

#region EntityFactory
/// <summary>
/// One factory per entity type is created when this class is first initialised. Each instance is
/// readonly and is never replaced.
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
/// Factory for M_GNpc, to create entities programmatically. Note, fields and assets are inaccessible in this stage
/// </summary>
public class Factory:BGEntity.EntityFactory
{
	/// <summary>
	/// The entity is built against the meta passed in, not MetaDefault. As noted above, fields are
	/// not yet accessible here, so the constructors must not touch any f_ accessor.
	/// </summary>
	public BGEntity NewEntity(BGMetaEntity meta)
	{
		return new M_GNpc(meta);
	}
	public BGEntity NewEntity(BGMetaEntity meta, BGId id)
	{
		return new M_GNpc(meta, id);
	}
}
#endregion EntityFactory

}
#endregion entity M_GNpc
