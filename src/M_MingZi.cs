/*
 * Maps one BGDatabase table to the typed row class M_MingZi. It has four string fields, f_name,
 * f_mingzi, f_xing and f_ming, plus f_sex, which is stored in an enum field and read as Sex.
 * Static handles for the meta and each field are looked up by fixed ids on first use and looked up
 * again if found deleted. Instance properties index those handles by the entity's Index, so all
 * rows share them. Static finders and iterators forward to MetaDefault and cast each result to
 * M_MingZi, and new instances come from the nested Factory because every constructor is private.
 */
using System;
using System.Collections.Generic;


using BansheeGz.BGDatabase;

public class M_MingZi : BGEntity
{ 
	#region Default factory.
	
	/// <summary>
	/// Null until first use, then reused until the repository marks it deleted.
	/// </summary>
	private static BGMetaRow _metaDefault;
	/// <summary>
	/// The conditional assigns and returns in one expression. When the cache is null or IsDeleted,
	/// the result of GetMeta both replaces the cache and becomes the return value.
	/// </summary>
	public static BGMetaRow MetaDefault{get{return _metaDefault==null || _metaDefault.IsDeleted ?_metaDefault=BGRepo.I.GetMeta<BGMetaRow> (new BGId(5281554252096198523ul, 4879519034415582619ul)):_metaDefault;}}

	/// <summary>
	/// Parameterless and id-only constructors attach the row to MetaDefault. The meta-taking pair
	/// serves Factory.
	/// </summary>
	private M_MingZi():base(MetaDefault){}
	private M_MingZi(BGId id):base(MetaDefault,id){}
	private M_MingZi(BGMetaEntity meta):base(meta){}
	private M_MingZi(BGMetaEntity meta, BGId id):base(meta,id){}

	#endregion

	#region Row methods.

	/// <summary>Current value of Name</summary>
	public String f_name {get{ return _f_name[Index];} set{ _f_name[Index]=value;}}
	/// <summary>Current value of Mingzi</summary>
	public String f_mingzi {get{ return _f_mingzi[Index];} set{ _f_mingzi[Index]=value;}}
	/// <summary>Current value of xing</summary>
	public String f_xing {get{ return _f_xing[Index];} set{ _f_xing[Index]=value;}}
	/// <summary>Current value of Ming</summary>
	public String f_ming {get{ return _f_ming[Index];} set{ _f_ming[Index]=value;}}
	/// <summary>Current value of Sex</summary>
	public Sex f_sex {get{ return (Sex)_f_sex[Index];} set{ _f_sex[Index]=value;}}

	#region Meta

	private static BGFieldEntityName _ufle12jhs77_f_name;
	/// <summary>
	/// Name values go through BGFieldEntityName, the same field GetEntity(string) searches by.
	/// </summary>
	public static BGFieldEntityName _f_name{ get{if (_ufle12jhs77_f_name==null || _ufle12jhs77_f_name.IsDeleted)_ufle12jhs77_f_name=(BGFieldEntityName) MetaDefault.GetField(new BGId(4899440881344757279ul, 16194946626386152118ul), true);return _ufle12jhs77_f_name;}}
	
	private static BGFieldString _ufle12jhs77_f_mingzi;
	/// <summary>
	/// Each string field handle follows the same pattern: it is cached statically and refreshed
	/// when null or deleted. Fields whose type differs from the cast target fail with
	/// InvalidCastException.
	/// </summary>
	public static BGFieldString _f_mingzi{ get{if (_ufle12jhs77_f_mingzi==null || _ufle12jhs77_f_mingzi.IsDeleted)_ufle12jhs77_f_mingzi=(BGFieldString) MetaDefault.GetField(new BGId(5494888318079538019ul, 5796943378842097577ul), true);return _ufle12jhs77_f_mingzi;}}
	
	private static BGFieldString _ufle12jhs77_f_xing;
	public static BGFieldString _f_xing{ get{if (_ufle12jhs77_f_xing==null || _ufle12jhs77_f_xing.IsDeleted)_ufle12jhs77_f_xing=(BGFieldString) MetaDefault.GetField(new BGId(5408423157496230050ul, 10493638524423382196ul), true);return _ufle12jhs77_f_xing;}}
	
	private static BGFieldString _ufle12jhs77_f_ming;
	public static BGFieldString _f_ming{ get{if (_ufle12jhs77_f_ming==null || _ufle12jhs77_f_ming.IsDeleted)_ufle12jhs77_f_ming=(BGFieldString) MetaDefault.GetField(new BGId(5418147829629793884ul, 14729250413994399148ul), true);return _ufle12jhs77_f_ming;}}
	
	private static BGFieldEnum _ufle12jhs77_f_sex;
	/// <summary>
	/// Resolved as BGFieldEnum. The f_sex getter casts what this field returns to Sex, and the
	/// setter passes the Sex value to the field as given.
	/// </summary>
	public static BGFieldEnum _f_sex{ get{if (_ufle12jhs77_f_sex==null || _ufle12jhs77_f_sex.IsDeleted)_ufle12jhs77_f_sex=(BGFieldEnum) MetaDefault.GetField(new BGId(5236064769585271035ul, 16401160360544030391ul), true);return _ufle12jhs77_f_sex;}}
		
    #endregion	
    
	#endregion

	#region static Row methods.
	
	public static BGRepoEvents Events{get{ return BGRepo.I.Events;}}
	/// <summary>
	/// Reports the row count of this table's meta, read fresh on each access.
	/// </summary>
	public static int CountEntities{get{return MetaDefault.CountEntities;}}

	public static M_MingZi FindEntity(Predicate<M_MingZi> filter)
	{
		// Returns null when no row passes the filter. With a null filter, the wrapper accepts the
		// first row the meta tests.
		return MetaDefault.FindEntity(entity=>filter==null || filter((M_MingZi) entity)) as M_MingZi;
	}
	 
	/// <summary>
	/// This one list is shared by all FindEntities calls on M_MingZi, so its contents are only
	/// meaningful during a single call.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result=new List<BGEntity>(); 
	public static List<M_MingZi> FindEntities(Predicate<M_MingZi> filter, List<M_MingZi> result=null, Comparison<M_MingZi> sort=null)
	{
		// A fresh list is allocated only when the caller passes none. Otherwise results are added
		// after whatever the caller's list already holds.
		result=result ?? new List<M_MingZi>();
		_find_Entities_Result.Clear();
	
		// The typed sort is adapted to Comparison of BGEntity by casting both arguments, so
		// ordering is decided entirely by the caller's comparison.
		MetaDefault.FindEntities(filter==null?(Predicate<BGEntity>)null:(e => filter((M_MingZi) e)), _find_Entities_Result
			, sort==null ? (Comparison<BGEntity>)null:(e1, e2) => sort((M_MingZi)e1, (M_MingZi)e2));

		// The copy is skipped when nothing matched. In that case the caller's list, or a new empty
		// list, is returned unchanged.
		if (_find_Entities_Result.Count!=0)
		{
			for (int i = 0; i < _find_Entities_Result.Count; i++)
			{
				result.Add((M_MingZi)_find_Entities_Result[i]);
			}
			_find_Entities_Result.Clear();	
		}
		return result;
	}


	public static void ForEachEntity(Action<M_MingZi> action, Predicate<M_MingZi> filter=null, Comparison<M_MingZi> sort=null)
	{
		// Every visited entity is cast to M_MingZi before action runs, so action must not be null.
		MetaDefault.ForEachEntity(entity => action((M_MingZi) entity), filter==null ? (Predicate<BGEntity>)null:(entity => filter((M_MingZi) entity))
			,sort==null ? (Comparison<BGEntity>)null:(e1, e2) => sort((M_MingZi)e1, (M_MingZi)e2));
	}

	public static M_MingZi GetEntity(BGId entityId)
	{
		// Looks the row up by BGId. An id from another table's row that is not an M_MingZi throws
		// on the cast.
		return (M_MingZi) MetaDefault.GetEntity(entityId);
	}

	public static M_MingZi GetEntity(int index)
	{
		// Takes a row position rather than an id. What happens for an index outside the row count
		// is decided by the meta's indexer.
		return (M_MingZi) MetaDefault[index];
	}

	public static M_MingZi GetEntity(string entityName)
	{
		// Finds the row whose entity name matches, the value f_name exposes.
		return (M_MingZi) MetaDefault.GetEntity(entityName);
	}

	public static M_MingZi NewEntity()
	{
		// Creates the row in MetaDefault and casts it, which relies on the meta producing M_MingZi
		// instances through Factory.
		return (M_MingZi) MetaDefault.NewEntity();
	}

	#endregion
	
	#region factory
	
	/// <summary>
	/// Each listed entity class gets one Factory instance, built during this class's static
	/// initialization. _factory32_PFS is the one for M_MingZi itself.
	/// </summary>
	private static readonly M_ZhuJue.Factory _factory0_PFS=new M_ZhuJue.Factory();
	private static readonly M_XingNang.Factory _factory1_PFS=new M_XingNang.Factory();
	private static readonly M_ShangBing.Factory _factory2_PFS=new M_ShangBing.Factory();
	private static readonly M_JSWugong.Factory _factory3_PFS=new M_JSWugong.Factory();
	private static readonly M_GWuGong.Factory _factory4_PFS=new M_GWuGong.Factory();
	private static readonly M_GWuGongDetail.Factory _factory5_PFS=new M_GWuGongDetail.Factory();
	private static readonly M_GItem.Factory _factory6_PFS=new M_GItem.Factory();
	private static readonly M_GArea.Factory _factory7_PFS=new M_GArea.Factory();
	private static readonly M_GNpc.Factory _factory8_PFS=new M_GNpc.Factory();
	private static readonly M_GNpcJiaRuTiaoJian.Factory _factory9_PFS=new M_GNpcJiaRuTiaoJian.Factory();
	private static readonly M_GNpcAttribute.Factory _factory10_PFS=new M_GNpcAttribute.Factory();
	private static readonly M_GNpcWuGong.Factory _factory11_PFS=new M_GNpcWuGong.Factory();
	private static readonly M_GNpcXieDai.Factory _factory12_PFS=new M_GNpcXieDai.Factory();
	private static readonly M_RenWu.Factory _factory13_PFS=new M_RenWu.Factory();
	private static readonly M_Area.Factory _factory14_PFS=new M_Area.Factory();
	private static readonly M_QingYuan.Factory _factory15_PFS=new M_QingYuan.Factory();
	private static readonly M_Npc.Factory _factory16_PFS=new M_Npc.Factory();
	private static readonly M_JiGou.Factory _factory17_PFS=new M_JiGou.Factory();
	private static readonly M_Life.Factory _factory18_PFS=new M_Life.Factory();
	private static readonly M_GLianSuo.Factory _factory19_PFS=new M_GLianSuo.Factory();
	private static readonly M_GShangBing.Factory _factory20_PFS=new M_GShangBing.Factory();
	private static readonly M_PeiFang.Factory _factory21_PFS=new M_PeiFang.Factory();
	private static readonly M_GYaoQing.Factory _factory22_PFS=new M_GYaoQing.Factory();
	private static readonly M_JiaoXue.Factory _factory23_PFS=new M_JiaoXue.Factory();
	private static readonly M_CaiJi.Factory _factory24_PFS=new M_CaiJi.Factory();
	private static readonly M_AttackArea.Factory _factory25_PFS=new M_AttackArea.Factory();
	private static readonly M_Xing.Factory _factory26_PFS=new M_Xing.Factory();
	private static readonly M_Ming.Factory _factory27_PFS=new M_Ming.Factory();
	private static readonly M_ChuanShou.Factory _factory28_PFS=new M_ChuanShou.Factory();
	private static readonly M_Shop.Factory _factory29_PFS=new M_Shop.Factory();
	private static readonly M_GWeiLi.Factory _factory30_PFS=new M_GWeiLi.Factory();
	private static readonly M_GQingJiaoPeiFang.Factory _factory31_PFS=new M_GQingJiaoPeiFang.Factory();
	private static readonly M_MingZi.Factory _factory32_PFS=new M_MingZi.Factory();
	private static readonly M_TouXiang.Factory _factory33_PFS=new M_TouXiang.Factory();
	private static readonly M_JingMai.Factory _factory34_PFS=new M_JingMai.Factory();
	private static readonly M_GNPCWuGongType.Factory _factory35_PFS=new M_GNPCWuGongType.Factory();
	private static readonly M_MuBiao.Factory _factory36_PFS=new M_MuBiao.Factory();
	private static readonly M_ChengHao.Factory _factory37_PFS=new M_ChengHao.Factory();
	private static readonly M_NpcGongLi.Factory _factory38_PFS=new M_NpcGongLi.Factory();
	private static readonly M_XiaKeDao.Factory _factory39_PFS=new M_XiaKeDao.Factory();
	private static readonly M_MenPaiInfo.Factory _factory40_PFS=new M_MenPaiInfo.Factory();
	private static readonly M_Ads.Factory _factory41_PFS=new M_Ads.Factory();
	private static readonly M_QYTemp.Factory _factory42_PFS=new M_QYTemp.Factory();
	private static readonly M_GCdKey.Factory _factory43_PFS=new M_GCdKey.Factory();

	/// <summary>
	/// Implements EntityFactory by calling M_MingZi's private meta-taking constructors. The meta
	/// argument comes from the caller, not from MetaDefault.
	/// </summary>
	public class Factory:EntityFactory
	{
		#region EntityFactory Members

		public BGEntity NewEntity(BGMetaEntity meta){ return new M_MingZi(meta); } 
		public BGEntity NewEntity(BGMetaEntity meta, BGId id){ return new M_MingZi(meta, id); }

		#endregion
	}
	#endregion
}
