/*
 * Wraps one table of a BGDatabase repository as a typed row class, so that game code reads and
 * writes its columns as ordinary properties. Each column accessor resolves its field object from
 * the table's meta by a fixed BGId and caches it in a static field, refetching when the cached
 * object is null or marked deleted. Instance properties pass the row's Index into those shared
 * field objects. The static lookup helpers forward to the meta's own search methods and cast the
 * untyped BGEntity results to M_MenPaiInfo.
 */
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using System;
using System.Linq.Expressions;

/// <summary>
/// Every member has an explicit integer value from 0 to 7, and the f_fangzhen property casts the
/// stored field value straight to this type, so changing a number here changes how existing stored
/// rows read back.
/// </summary>
public enum FangZhen {无=0,战2凝1=1,生2凝1=2,凝2战1生1=3,战3凝1=4,生3凝1=5,战2生2凝2=6,扩大规模=7}
/// <summary>
/// Explicit values 0 to 2 are what f_zengyitufa and f_fenglutufa cast their stored values to, so
/// renumbering would reinterpret existing data.
/// </summary>
public enum MenPaiTuFa {正常=0,上升=1,下降=2}


public class M_MenPaiInfo : BGEntity
{
	/// <summary>
	/// Static caches are shared by every row of the table; a row holds only its Index, and its
	/// values live in these field objects.
	/// </summary>
	private static BGMetaRow _metaDefault;
	private static BGFieldEntityName __f_name;
	private static BGFieldInt __f_lv;
	private static BGFieldInt __f_zhandouli;
	private static BGFieldInt __f_shengchanli;
	private static BGFieldInt __f_ningjuli;
	private static BGFieldEnum __f_fangzhen;
	private static BGFieldInt __f_zengyi;
	private static BGFieldFloat __f_fenglu;
	private static BGFieldEnum __f_zengyitufa;
	private static BGFieldEnum __f_fenglutufa;

	static new public BGMetaRow MetaDefault {get {
			// Both a null cache and a deleted meta trigger a fresh lookup by the fixed id, so the
			// property recovers after the repository replaces its meta.
			if(_metaDefault == null || _metaDefault.IsDeleted)  _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(4909191417278498572L,9760321411687975818L));
			return _metaDefault;}}
	static new public BGRepoEvents Events {get {return BGRepo.I.Events;}}

	//Count entities created based on the meta
	static new public int CountEntities {get{return MetaDefault.CountEntities;}}

	//Fields
	public string f_name {get {return _f_name[Index];} set {_f_name[Index] = value;}}
	/// <summary>
	/// Each property reads or writes the value at this row's Index in the shared column object, so
	/// two wrappers with the same Index see the same data.
	/// </summary>
	public int f_lv {get {return _f_lv[Index];} set {_f_lv[Index] = value;}}
	public int f_zhandouli {get {return _f_zhandouli[Index];} set {_f_zhandouli[Index] = value;}}
	public int f_shengchanli {get {return _f_shengchanli[Index];} set {_f_shengchanli[Index] = value;}}
	public int f_ningjuli {get {return _f_ningjuli[Index];} set {_f_ningjuli[Index] = value;}}
	/// <summary>
	/// The getter casts the stored value to FangZhen and the setter hands the enum value to the
	/// field.
	/// </summary>
	public FangZhen f_fangzhen {get {return (FangZhen) _f_fangzhen[Index];} set {_f_fangzhen[Index] = value;}}
	public int f_zengyi {get {return _f_zengyi[Index];} set {_f_zengyi[Index] = value;}}
	public float f_fenglu {get {return _f_fenglu[Index];} set {_f_fenglu[Index] = value;}}
	public MenPaiTuFa f_zengyitufa {get {return (MenPaiTuFa) _f_zengyitufa[Index];} set {_f_zengyitufa[Index] = value;}}
	public MenPaiTuFa f_fenglutufa {get {return (MenPaiTuFa) _f_fenglutufa[Index];} set {_f_fenglutufa[Index] = value;}}


	//generated meta their Ids are equal to this
	static public BGFieldEntityName _f_name {get {
			// Same lazy pattern as MetaDefault; the explicit cast throws InvalidCastException if
			// the field found under this id is not the expected field type.
			if(__f_name == null || __f_name.IsDeleted) __f_name = (BGFieldEntityName)MetaDefault.GetField(new BGId(5658927760241209635L,17311079528607551663L), true);
			return __f_name;}}
	static public BGFieldInt _f_lv {get {
			if(__f_lv == null || __f_lv.IsDeleted) __f_lv = (BGFieldInt)MetaDefault.GetField(new BGId(5567034525614255925L,9643590305234983815L), true);
			return __f_lv;}}
	static public BGFieldInt _f_zhandouli {get {
			if(__f_zhandouli == null || __f_zhandouli.IsDeleted) __f_zhandouli = (BGFieldInt)MetaDefault.GetField(new BGId(4988926124845070791L,4651442008762124178L), true);
			return __f_zhandouli;}}
	static public BGFieldInt _f_shengchanli {get {
			if(__f_shengchanli == null || __f_shengchanli.IsDeleted) __f_shengchanli = (BGFieldInt)MetaDefault.GetField(new BGId(5758133993023044404L,2362290416292212113L), true);
			return __f_shengchanli;}}
	static public BGFieldInt _f_ningjuli {get {
			if(__f_ningjuli == null || __f_ningjuli.IsDeleted) __f_ningjuli = (BGFieldInt)MetaDefault.GetField(new BGId(4973132275697686707L,4317391187096344977L), true);
			return __f_ningjuli;}}
	static public BGFieldEnum _f_fangzhen {get {
			if(__f_fangzhen == null || __f_fangzhen.IsDeleted) __f_fangzhen = (BGFieldEnum)MetaDefault.GetField(new BGId(4745132145625650624L,3462342305663017396L), true);
			return __f_fangzhen;}}
	static public BGFieldInt _f_zengyi {get {
			if(__f_zengyi == null || __f_zengyi.IsDeleted) __f_zengyi = (BGFieldInt)MetaDefault.GetField(new BGId(5096558584490096777L,10239172462077928076L), true);
			return __f_zengyi;}}
	static public BGFieldFloat _f_fenglu {get {
			if(__f_fenglu == null || __f_fenglu.IsDeleted) __f_fenglu = (BGFieldFloat)MetaDefault.GetField(new BGId(5582013832813544605L,11457484661810415526L), true);
			return __f_fenglu;}}
	static public BGFieldEnum _f_zengyitufa {get {
			if(__f_zengyitufa == null || __f_zengyitufa.IsDeleted) __f_zengyitufa = (BGFieldEnum)MetaDefault.GetField(new BGId(4665362296055180899L,648956628847435941L), true);
			return __f_zengyitufa;}}
	static public BGFieldEnum _f_fenglutufa {get {
			if(__f_fenglutufa == null || __f_fenglutufa.IsDeleted) __f_fenglutufa = (BGFieldEnum)MetaDefault.GetField(new BGId(4671814284026355991L,13063848272261830573L), true);
			return __f_fenglutufa;}}



	//Constructors
    M_MenPaiInfo() : base(MetaDefault){}
	/// <summary>
	/// Every constructor is private, so code outside this class obtains rows through Factory,
	/// NewEntity or the lookup helpers.
	/// </summary>
	M_MenPaiInfo(BGId id) : base(MetaDefault, id){}
	M_MenPaiInfo(BGMetaEntity meta) : base(meta){}
	M_MenPaiInfo(BGMetaEntity meta, BGId id) : base(meta,id){}

	/// <summary>
	/// One factory instance per table class is created when this class's static fields initialize;
	/// this class's own factory is at _factory40_PFS.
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
	/// Builds M_MenPaiInfo wrappers for a given meta, with or without a preset id, through the
	/// private constructors.
	/// </summary>
	public class Factory : EntityFactory
	{
		public BGEntity NewEntity(BGMetaEntity meta) {return new M_MenPaiInfo(meta);}
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) {return new M_MenPaiInfo(meta, id);}		
	}
	
	/// <summary>
	/// One static scratch list is shared by every FindEntities call, which is why it is cleared
	/// both before and after use.
	/// </summary>
	static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
	static new public M_MenPaiInfo FindEntity(Predicate<M_MenPaiInfo> filter)
	{
		// A null filter matches any entity, so the first row the meta returns comes back; the as
		// cast yields null when nothing matches.
		return MetaDefault.FindEntity(delegate(BGEntity entity){return filter == null || filter((M_MenPaiInfo)entity);}) as M_MenPaiInfo;
	}
	static new public List<M_MenPaiInfo> FindEntities(Predicate<M_MenPaiInfo> filter, List<M_MenPaiInfo> result = null, Comparison<M_MenPaiInfo> sort = null)
	{
		// Matches are appended to a caller-supplied list without clearing it: passing a list with
		// 2 items and getting 3 matches returns that same list holding 5.
		result = result == null ? new List<M_MenPaiInfo>() : result;
		_find_Entities_Result.Clear();
		// Null filter or sort pass through as null; otherwise each is wrapped so the meta can call
		// it with untyped entities.
		MetaDefault.FindEntities(filter == null ? (Predicate<BGEntity>)null : delegate(BGEntity e){return filter((M_MenPaiInfo)e);}, _find_Entities_Result,
			sort == null ? (Comparison<BGEntity>)null : delegate(BGEntity e1, BGEntity e2) {return sort((M_MenPaiInfo)e1, (M_MenPaiInfo)e2);});
		if(_find_Entities_Result.Count > 0)
		{
			// Copying keeps the meta's order, so a supplied sort carries over into result.
			for(int i=0; i < _find_Entities_Result.Count; i++)
			{
				result.Add((M_MenPaiInfo)_find_Entities_Result[i]);
			}
			_find_Entities_Result.Clear();
		}
		return result;
	}
	/// <summary>
	/// Both filter and sort are optional and wrapped like in FindEntities, while action is always
	/// wrapped and invoked for each selected entity.
	/// </summary>
	static new public void ForEachEntity(Action<M_MenPaiInfo> action, Predicate<M_MenPaiInfo> filter = null, Comparison<M_MenPaiInfo> sort = null)
	{
		MetaDefault.ForEachEntity(delegate(BGEntity entity){action((M_MenPaiInfo)entity);}, filter == null ? (Predicate<BGEntity>)null : delegate(BGEntity entity){return filter((M_MenPaiInfo)entity);},
			sort == null ? (Comparison<BGEntity>)null : delegate(BGEntity e1, BGEntity e2) {return sort((M_MenPaiInfo)e1, (M_MenPaiInfo)e2);});
	}

	
	//indexer
	static new public M_MenPaiInfo GetEntity(BGId entityId)
	{
		// The explicit cast keeps a null result as null but throws if the entity is of another
		// type.
		return (M_MenPaiInfo)MetaDefault.GetEntity(entityId);
	}
	static new public M_MenPaiInfo GetEntity(int index)
	{
		// Uses the meta's integer indexer.
		return (M_MenPaiInfo)MetaDefault[index];
	}
	static new public M_MenPaiInfo GetEntity(string entityName)
	{
		// Looks the row up by its entity name, which the f_name column holds as a
		// BGFieldEntityName.
		return (M_MenPaiInfo)MetaDefault.GetEntity(entityName);
	}
	static new public M_MenPaiInfo NewEntity()
	{
		// The new row comes from the meta and is cast to M_MenPaiInfo.
		return (M_MenPaiInfo)MetaDefault.NewEntity();
	}

}
