/*
 * Wraps one row of a BGDatabase table as a typed object: each property reads or writes a column
 * value at this entity's Index in a shared field object. The table's meta and each column's field
 * are looked up in the repository by a fixed BGId and cached in static fields. A cached object is
 * fetched again when it is null or reports IsDeleted. Static helpers pass finding, iterating,
 * fetching and creating rows to that meta and cast the results to this type. A nested Factory
 * builds instances for a given meta, and static fields create factories for many row types.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using Object = UnityEngine.Object;

public class M_NpcGongLi : BGEntity
{
	#region generated meta members 

	static BGMetaRow _metaDefault;
	/// <summary>
	/// Keeps the cached meta while it exists and is not deleted; otherwise it asks BGRepo.I for the
	/// meta by its id and stores it. So after the repository drops the meta, the next access binds
	/// to whatever the repository now returns for that id.
	/// </summary>
	public static BGMetaRow MetaDefault { get { return _metaDefault = _metaDefault != null && !_metaDefault.IsDeleted ? _metaDefault : BGRepo.I.GetMeta<BGMetaRow>(new BGId(5566366937255554694L, 702419419025377454L)); } }

	/// <summary>
	/// Not cached: each read forwards to the current repository's event hub.
	/// </summary>
	public static BGRepoEvents Events  { get {  return BGRepo.I.Events; } }


	/// <summary>
	/// Counts rows in the default meta, so it changes as entities are added or removed.
	/// </summary>
	public static int CountEntities { get { return MetaDefault.CountEntities; } }
	#endregion

	#region generated entity members

	// . fields

	public string f_name { get { return _f_name[Index] ; } set { _f_name[Index] = value ; } }
	/// <summary>
	/// These accessors, like f_name above, store nothing in the instance. Each one indexes the
	/// static column field with this entity's Index, so two wrappers for the same row see the same
	/// value.
	/// </summary>
	public string f_juesename { get { return _f_juesename[Index] ; } set { _f_juesename[Index] = value ; } }
	public int f_lv { get { return _f_lv[Index] ; } set { _f_lv[Index] = value ; } }
	public int f_gongli { get { return _f_gongli[Index] ; } set { _f_gongli[Index] = value ; } }
	public int f_avg { get { return _f_avg[Index] ; } set { _f_avg[Index] = value ; } }
	/// <summary>
	/// The column holds values as Enum. The getter unboxes to Sex and the setter boxes back through
	/// an Enum cast; the unboxing cast throws InvalidCastException if the stored value is of
	/// another enum type.
	/// </summary>
	public Sex f_sex { get { return (Sex)_f_sex[Index] ; } set { _f_sex[Index] = (Enum)value ; } }
	public MenPai f_menpai { get { return (MenPai)_f_menpai[Index] ; } set { _f_menpai[Index] = (Enum)value ; } }
	public int f_full_gongli { get { return _f_full_gongli[Index] ; } set { _f_full_gongli[Index] = value ; } }
	#endregion
	#region fields code

#pragma warning disable 0169, 0649 //never assigned
	/// <summary>
	/// Each column accessor caches its field the same way MetaDefault caches the meta: it reuses
	/// the cached field unless it is null or deleted, and otherwise fetches it from MetaDefault by
	/// id. The explicit cast throws if the field found is of another field class.
	/// </summary>
	static BGFieldEntityName _ufle12jhs77_f_name ; public static BGFieldEntityName _f_name { get { return _ufle12jhs77_f_name  = _ufle12jhs77_f_name != null && !_ufle12jhs77_f_name.IsDeleted ? _ufle12jhs77_f_name : (BGFieldEntityName)MetaDefault.GetField(new BGId(5213203397530411131L, 509767856537682867L), true); } }
	static BGFieldString _ufle12jhs77_f_juesename ; public static BGFieldString _f_juesename { get { return _ufle12jhs77_f_juesename  = _ufle12jhs77_f_juesename != null && !_ufle12jhs77_f_juesename.IsDeleted ? _ufle12jhs77_f_juesename : (BGFieldString)MetaDefault.GetField(new BGId(5118979395423827386ul, 10310221168096915357ul), true); } }
	static BGFieldInt _ufle12jhs77_f_lv ; public static BGFieldInt _f_lv { get { return _ufle12jhs77_f_lv  = _ufle12jhs77_f_lv != null && !_ufle12jhs77_f_lv.IsDeleted ? _ufle12jhs77_f_lv : (BGFieldInt)MetaDefault.GetField(new BGId(5154081397204906196L, 6163463795374774145L), true); } }
	static BGFieldInt _ufle12jhs77_f_gongli ; public static BGFieldInt _f_gongli { get { return _ufle12jhs77_f_gongli  = _ufle12jhs77_f_gongli != null && !_ufle12jhs77_f_gongli.IsDeleted ? _ufle12jhs77_f_gongli : (BGFieldInt)MetaDefault.GetField(new BGId(5430775156616679933L, 6215176766948809136L), true); } }
	static BGFieldInt _ufle12jhs77_f_avg ; public static BGFieldInt _f_avg { get { return _ufle12jhs77_f_avg  = _ufle12jhs77_f_avg != null && !_ufle12jhs77_f_avg.IsDeleted ? _ufle12jhs77_f_avg : (BGFieldInt)MetaDefault.GetField(new BGId(5147291186425906691ul, 12768698476552523398ul), true); } }
	static BGFieldEnum _ufle12jhs77_f_sex ; public static BGFieldEnum _f_sex { get { return _ufle12jhs77_f_sex  = _ufle12jhs77_f_sex != null && !_ufle12jhs77_f_sex.IsDeleted ? _ufle12jhs77_f_sex : (BGFieldEnum)MetaDefault.GetField(new BGId(5532302703740705848ul, 9679317281516816566ul), true); } }
	static BGFieldEnum _ufle12jhs77_f_menpai ; public static BGFieldEnum _f_menpai { get { return _ufle12jhs77_f_menpai  = _ufle12jhs77_f_menpai != null && !_ufle12jhs77_f_menpai.IsDeleted ? _ufle12jhs77_f_menpai : (BGFieldEnum)MetaDefault.GetField(new BGId(5213938458980106221L, 2042665043346017946L), true); } }
	static BGFieldInt _ufle12jhs77_f_full_gongli ; public static BGFieldInt _f_full_gongli { get { return _ufle12jhs77_f_full_gongli  = _ufle12jhs77_f_full_gongli != null && !_ufle12jhs77_f_full_gongli.IsDeleted ? _ufle12jhs77_f_full_gongli : (BGFieldInt)MetaDefault.GetField(new BGId(5484424615070042653ul, 16476149567787092668ul), true); } }
#pragma warning restore 0169, 0649
	#endregion


	#region constructors

	/// <summary>
	/// Constructors are private, so code outside this class gets rows through NewEntity, the
	/// getters or the nested Factory. The overloads without a meta bind to MetaDefault; those with
	/// an id pass it on to the base.
	/// </summary>
	M_NpcGongLi() :base(MetaDefault){ }
	M_NpcGongLi(BGId id) : base (MetaDefault, id) { }
	M_NpcGongLi(BGMetaEntity meta) : base(meta){}
	M_NpcGongLi(BGMetaEntity meta, BGId id) : base(meta, id) { }

	#endregion

	#region default getters

	/// <summary>
	/// A null filter matches any entity, so the meta's first match is returned. The `as` cast
	/// yields null when nothing matches.
	/// </summary>
	public static M_NpcGongLi FindEntity(Predicate<M_NpcGongLi> filter)
	{
		return MetaDefault.FindEntity(entity => filter == null || filter((M_NpcGongLi)entity)) as M_NpcGongLi;
	}

	/// <summary>
	/// Matches are appended to the caller's list, which is never cleared here. For example, passing
	/// a list that already holds 2 rows when 3 rows match returns 5 rows. The filter and sort are
	/// wrapped with casts, and a missing one is passed to the meta as null.
	/// </summary>
	public static List<M_NpcGongLi> FindEntities(Predicate<M_NpcGongLi> filter, List<M_NpcGongLi> result = null, Comparison<M_NpcGongLi> sort = null	) 
	{
	    result = result ?? new List<M_NpcGongLi>();
	    // Clearing first means an earlier call can leave no stale rows in the shared buffer.
	    _find_Entities_Result.Clear();

	    MetaDefault.FindEntities(filter == null ? (Predicate<BGEntity>)null : e => filter((M_NpcGongLi)e),
		    _find_Entities_Result, sort == null ? (Comparison<BGEntity>)null : (e1, e2) => sort((M_NpcGongLi)e1, (M_NpcGongLi)e2));

	    if (_find_Entities_Result.Count != 0) {
		    for (var i = 0; i < _find_Entities_Result.Count; i++)
			    result.Add((M_NpcGongLi) _find_Entities_Result[i]);

		    // Empties the buffer again so it holds no references between calls.
		    _find_Entities_Result.Clear();
	    }
	    return result;
	}

	/// <summary>
	/// A scratch list shared by all FindEntities calls, reused to avoid a new allocation per call.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();

	/// <summary>
	/// Hides the base ForEachEntity with a typed version. The action is wrapped without a null
	/// check, while a null filter or sort is passed on as null.
	/// </summary>
	public new static void ForEachEntity(	Action<M_NpcGongLi> action, Predicate<M_NpcGongLi> filter = null,
		Comparison<M_NpcGongLi> sort = null	) {
	    MetaDefault.ForEachEntity(entity => action((M_NpcGongLi) entity),
				    filter == null ? (Predicate<BGEntity>) null : entity => filter((M_NpcGongLi) entity),
				    sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((M_NpcGongLi) e1, (M_NpcGongLi) e2));
	}


	public static M_NpcGongLi GetEntity(BGId entityId)
	{
		// The direct cast passes a null result through, but throws if the entity found is not an
		// M_NpcGongLi.
		return (M_NpcGongLi)MetaDefault.GetEntity(entityId);
	}

	public static M_NpcGongLi GetEntity(int index)
	{
		// Looks a row up by its position through the meta's indexer rather than by id.
		return (M_NpcGongLi)MetaDefault[index];
	}

	public static M_NpcGongLi GetEntity(string entityName)
	{
		// Looks a row up by its entity name, casting the result the same way as the id overload.
		return (M_NpcGongLi)MetaDefault.GetEntity(entityName);
	}

	public static M_NpcGongLi NewEntity()
	{
		// The meta creates the row, which is then cast to this type.
		return (M_NpcGongLi)MetaDefault.NewEntity();
	}


	#endregion
	#region Factory
	/// <summary>
	/// These factories are static readonly instances of each row type's Factory, created when this
	/// class's static fields are initialized.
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

	/// <summary>
	/// Implements EntityFactory with the private constructors. Both methods bind the new row to the
	/// meta passed in, and the second also keeps the given id.
	/// </summary>
	public class Factory : EntityFactory
	{
		public BGEntity NewEntity(BGMetaEntity meta) {	return new M_NpcGongLi(meta); }
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) { return new M_NpcGongLi(meta, id); }
	}

	#endregion
}
