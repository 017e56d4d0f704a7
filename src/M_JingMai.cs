/*
 * M_JingMai gives typed access to one BGDatabase table, whose meta is found by a fixed BGId. The
 * table's meta and each field are looked up once, stored in static fields, and looked up again
 * when the stored copy is null or reports IsDeleted. Instance properties read and write a column
 * at this entity's row Index. Static helpers wrap the meta's lookup, search and iteration calls
 * and cast their BGEntity results to M_JingMai. The nested Factory builds instances through the
 * meta-taking constructors.
 */
using System;
using BansheeGz.BGDatabase;
public class M_JingMai:BGEntity
{
	static BGMetaRow _metaDefault;

	/// <summary>
	/// The assignment inside the conditional both refreshes the cache and returns the fetched meta.
	/// After a repository reload marks the old meta deleted, the next access fetches it again by
	/// the same id.
	/// </summary>
	public static BGMetaRow MetaDefault => (_metaDefault!=null && !_metaDefault.IsDeleted)?_metaDefault:_metaDefault=BGRepo.I.GetMeta<BGMetaRow>(new BGId(5171090629938495762UL,18182044706958834321UL));
	/// <summary>
	/// Passes straight through to the repository's event hub. Nothing is cached here.
	/// </summary>
	public static BGRepoEvents Events => BGRepo.I.Events;
	/// <summary>
	/// Reads the count live from the current meta, so it tracks rows that were added or removed.
	/// </summary>
	public static int CountEntities => MetaDefault.CountEntities;
	/// <summary>
	/// Private caches for the field objects. They stay null until the matching property below is
	/// first read.
	/// </summary>
	static BGFieldEntityName _ufle12jhs77_f_name;
	static BGFieldEnum _ufle12jhs77_f_jingmai;
	static BGFieldInt _ufle12jhs77_f_index;
	static BGFieldInt _ufle12jhs77_f_lvli;
	static BGFieldInt _ufle12jhs77_f_gengu;
	static BGFieldInt _ufle12jhs77_f_tipo;
	static BGFieldInt _ufle12jhs77_f_shenfa;
	static BGFieldInt _ufle12jhs77_f_xingdongli;
	static BGFieldInt _ufle12jhs77_f_cost;
	static BGFieldBool _ufle12jhs77_f_ischongxue;

	///<summary>Get/set for Name</summary>
	public string f_name{ get => _f_name[Index]; set =>_f_name[Index]=value; }
	///<summary>Get/set for 经脉</summary>
	public JingMai f_jingmai{ get =>(JingMai)(object)_f_jingmai[Index]; set =>_f_jingmai[Index]=value; }
	///<summary>Get/set for Index</summary>
	public int f_index{ get => _f_index[Index]; set =>_f_index[Index]=value; }
	///<summary>Get/set for 力量</summary>
	public int f_lvli{ get => _f_lvli[Index]; set =>_f_lvli[Index]=value; }
	///<summary>Get/set for 根骨</summary>
	public int f_gengu{ get => _f_gengu[Index]; set =>_f_gengu[Index]=value; }
	///<summary>Get/set for 体魄</summary>
	public int f_tipo{ get => _f_tipo[Index]; set =>_f_tipo[Index]=value; }
	///<summary>Get/set for 身法</summary>
	public int f_shenfa{ get => _f_shenfa[Index]; set =>_f_shenfa[Index]=value; }
	///<summary>Get/set for 行动力</summary>
	public int f_xingdongli{ get => _f_xingdongli[Index]; set =>_f_xingdongli[Index]=value; }
	///<summary>Get/set for 免费冲穴花费灵力</summary>
	public int f_cost{ get => _f_cost[Index]; set =>_f_cost[Index]=value; }
	///<summary>Get/set for 主角本人的冲穴馈赠</summary>
	public bool f_ischongxue{ get => _f_ischongxue[Index]; set =>_f_ischongxue[Index]=value; }
		/// <summary>
		/// Each field property uses the same pattern as MetaDefault: it refetches by a fixed field
		/// id when the cache is null or deleted. The explicit cast throws if the field found under
		/// that id is of another type.
		/// </summary>
		public static BGFieldEntityName _f_name
		{
			get
			{
				if((_ufle12jhs77_f_name==null || _ufle12jhs77_f_name.IsDeleted))_ufle12jhs77_f_name=(BGFieldEntityName)MetaDefault.GetField(new BGId(5601693704720093392UL,11962925746697590190UL),true);
				return _ufle12jhs77_f_name;
			}
		}
		/// <summary>
		/// The f_jingmai property reads this field and casts the stored value through object to
		/// JingMai. The unboxing cast throws at run time if the boxed value is not compatible with
		/// JingMai.
		/// </summary>
		public static BGFieldEnum _f_jingmai
		{
			get
			{
				if((_ufle12jhs77_f_jingmai==null || _ufle12jhs77_f_jingmai.IsDeleted))_ufle12jhs77_f_jingmai=(BGFieldEnum)MetaDefault.GetField(new BGId(5109918715586896381UL,17729659796928854160UL),true);
				return _ufle12jhs77_f_jingmai;
			}
		}
		/// <summary>
		/// This column is separate from the entity's Index, which the instance properties use to
		/// pick the row.
		/// </summary>
		public static BGFieldInt _f_index
		{
			get
			{
				if((_ufle12jhs77_f_index==null || _ufle12jhs77_f_index.IsDeleted))_ufle12jhs77_f_index=(BGFieldInt)MetaDefault.GetField(new BGId(5344610358706904658UL,1355963119859492779UL),true);
				return _ufle12jhs77_f_index;
			}
		}
		public static BGFieldInt _f_lvli
		{
			get
			{
				if((_ufle12jhs77_f_lvli==null || _ufle12jhs77_f_lvli.IsDeleted))_ufle12jhs77_f_lvli=(BGFieldInt)MetaDefault.GetField(new BGId(4685685111275598186UL,3675957048254901123UL),true);
				return _ufle12jhs77_f_lvli;
			}
		}
		public static BGFieldInt _f_gengu
		{
			get
			{
				if((_ufle12jhs77_f_gengu==null || _ufle12jhs77_f_gengu.IsDeleted))_ufle12jhs77_f_gengu=(BGFieldInt)MetaDefault.GetField(new BGId(5503716977398672081UL,4253414103010122641UL),true);
				return _ufle12jhs77_f_gengu;
			}
		}
		public static BGFieldInt _f_tipo
		{
			get
			{
				if((_ufle12jhs77_f_tipo==null || _ufle12jhs77_f_tipo.IsDeleted))_ufle12jhs77_f_tipo=(BGFieldInt)MetaDefault.GetField(new BGId(5523564368037469523UL,15528604438095419324UL),true);
				return _ufle12jhs77_f_tipo;
			}
		}
		public static BGFieldInt _f_shenfa
		{
			get
			{
				if((_ufle12jhs77_f_shenfa==null || _ufle12jhs77_f_shenfa.IsDeleted))_ufle12jhs77_f_shenfa=(BGFieldInt)MetaDefault.GetField(new BGId(5538945313940556214UL,6192083689076544956UL),true);
				return _ufle12jhs77_f_shenfa;
			}
		}
		public static BGFieldInt _f_xingdongli
		{
			get
			{
				if((_ufle12jhs77_f_xingdongli==null || _ufle12jhs77_f_xingdongli.IsDeleted))_ufle12jhs77_f_xingdongli=(BGFieldInt)MetaDefault.GetField(new BGId(5432042180619893997UL,2835748374381781926UL),true);
				return _ufle12jhs77_f_xingdongli;
			}
		}
		public static BGFieldInt _f_cost
		{
			get
			{
				if((_ufle12jhs77_f_cost==null || _ufle12jhs77_f_cost.IsDeleted))_ufle12jhs77_f_cost=(BGFieldInt)MetaDefault.GetField(new BGId(5518025336850279619UL,14676008022062588322UL),true);
				return _ufle12jhs77_f_cost;
			}
		}
		/// <summary>
		/// The cached field is held as BGFieldBool, so the f_ischongxue property reads and writes
		/// plain bool values.
		/// </summary>
		public static BGFieldBool _f_ischongxue
		{
			get
			{
				if((_ufle12jhs77_f_ischongxue==null || _ufle12jhs77_f_ischongxue.IsDeleted))_ufle12jhs77_f_ischongxue=(BGFieldBool)MetaDefault.GetField(new BGId(5289449003009644015UL,16101068714257947572UL),true);
				return _ufle12jhs77_f_ischongxue;
			}
		}
	/// <summary>
	/// These two constructors bind to MetaDefault, one with a generated id and one with a given id.
	/// </summary>
	M_JingMai():base(MetaDefault){}
	M_JingMai(BGId id):base(MetaDefault,id){}

	/// <summary>
	/// These constructors take an explicit meta and are the ones the nested Factory calls.
	/// </summary>
	M_JingMai(BGMetaEntity meta):base(meta){}
	M_JingMai(BGMetaEntity meta,BGId id):base(meta,id){}//copy meta constructor.

	/// <summary>
	/// A null filter matches every entity, so the call returns the first entity the meta yields.
	/// The `as` yields null when nothing matches.
	/// </summary>
	public static M_JingMai FindEntity(Predicate<M_JingMai> filter) => MetaDefault.FindEntity(entity=>filter==null || filter((M_JingMai)entity)) as M_JingMai;
	
	/// <summary>
	/// This static buffer is shared by all FindEntities calls. Each call clears it before the
	/// search and again after copying.
	/// </summary>
	static readonly System.Collections.Generic.List<BGEntity> _find_Entities_Result=new System.Collections.Generic.List<BGEntity>();
	
	/// <summary>
	/// Matches are appended to result without clearing it first. For example, a caller list holding
	/// 2 items plus 3 matches comes back with 5 items, and a new list is made only when result is
	/// null.
	/// </summary>
	public static System.Collections.Generic.List<M_JingMai> FindEntities(Predicate<M_JingMai> filter,System.Collections.Generic.List<M_JingMai> result = null,Comparison<M_JingMai> sort = null)
	{
		result= result ?? new System.Collections.Generic.List<M_JingMai>();
		_find_Entities_Result.Clear();
		// A null filter or sort is passed on as null rather than wrapped, so the meta applies its
		// own default for each. A wrapped delegate would need the caller's delegate to be
		// non-null.
		MetaDefault.FindEntities(filter==null ? (Predicate<BGEntity>)null : e=>filter((M_JingMai)e),_find_Entities_Result,sort==null ? (Comparison<BGEntity>)null : (e1,e2)=>sort((M_JingMai)e1,(M_JingMai)e2));
		// When the search finds nothing, the buffer is already empty and result is returned
		// unchanged.
		if (_find_Entities_Result.Count!=0)
		{
			for(int i=0;i<_find_Entities_Result.Count;i++) result.Add((M_JingMai)_find_Entities_Result[i]);
			_find_Entities_Result.Clear();
		}
		return result;
	}
	
	/// <summary>
	/// The action is always wrapped, so it must be non-null. The filter and sort keep the same null
	/// pass-through as in FindEntities.
	/// </summary>
	public static void ForEachEntity(Action<M_JingMai> action,Predicate<M_JingMai> filter = null,Comparison<M_JingMai> sort = null)=>MetaDefault.ForEachEntity(entity=>action((M_JingMai)entity),
	filter==null ? (Predicate<BGEntity>)null : entity=>filter((M_JingMai)entity),sort==null ? (Comparison<BGEntity>)null : (e1,e2)=>sort((M_JingMai)e1,(M_JingMai)e2));

	/// <summary>
	/// Looks up the entity by id. The direct cast throws if the entity is of another class, while a
	/// null lookup result stays null.
	/// </summary>
	public static M_JingMai GetEntity(BGId entityId)=>(M_JingMai)MetaDefault.GetEntity(entityId);
	/// <summary>
	/// Uses the meta's indexer, so the index is a row position, not the f_index column value.
	/// </summary>
	public static M_JingMai GetEntity(int index)=>(M_JingMai)MetaDefault[index];
	/// <summary>
	/// Looks up the entity by its name, the value behind f_name.
	/// </summary>
	public static M_JingMai GetEntity(string entityName)=>(M_JingMai)MetaDefault.GetEntity(entityName);

	/// <summary>
	/// Creates the row through the meta, which builds it with the factory registered for this
	/// table. The cast assumes that factory produces M_JingMai.
	/// </summary>
	public static M_JingMai NewEntity()=>(M_JingMai)MetaDefault.NewEntity();

	/// <summary>
	/// One factory instance is created for each of the 44 entity classes listed, this one included,
	/// when the type is initialised.
	/// </summary>
	static readonly M_ZhuJue.Factory _factory0_PFS=new M_ZhuJue.Factory(); 
	static readonly M_XingNang.Factory _factory1_PFS=new M_XingNang.Factory(); 
	static readonly M_ShangBing.Factory _factory2_PFS=new M_ShangBing.Factory(); 
	static readonly M_JSWugong.Factory _factory3_PFS=new M_JSWugong.Factory(); 
	static readonly M_GWuGong.Factory _factory4_PFS=new M_GWuGong.Factory(); 
	static readonly M_GWuGongDetail.Factory _factory5_PFS=new M_GWuGongDetail.Factory(); 
	static readonly M_GItem.Factory _factory6_PFS=new M_GItem.Factory(); 
	static readonly M_GArea.Factory _factory7_PFS=new M_GArea.Factory(); 
	static readonly M_GNpc.Factory _factory8_PFS=new M_GNpc.Factory(); 
	static readonly M_GNpcJiaRuTiaoJian.Factory _factory9_PFS=new M_GNpcJiaRuTiaoJian.Factory(); 
	static readonly M_GNpcAttribute.Factory _factory10_PFS=new M_GNpcAttribute.Factory(); 
	static readonly M_GNpcWuGong.Factory _factory11_PFS=new M_GNpcWuGong.Factory(); 
	static readonly M_GNpcXieDai.Factory _factory12_PFS=new M_GNpcXieDai.Factory(); 
	static readonly M_RenWu.Factory _factory13_PFS=new M_RenWu.Factory(); 
	static readonly M_Area.Factory _factory14_PFS=new M_Area.Factory(); 
	static readonly M_QingYuan.Factory _factory15_PFS=new M_QingYuan.Factory(); 
	static readonly M_Npc.Factory _factory16_PFS=new M_Npc.Factory(); 
	static readonly M_JiGou.Factory _factory17_PFS=new M_JiGou.Factory(); 
	static readonly M_Life.Factory _factory18_PFS=new M_Life.Factory(); 
	static readonly M_GLianSuo.Factory _factory19_PFS=new M_GLianSuo.Factory(); 
	static readonly M_GShangBing.Factory _factory20_PFS=new M_GShangBing.Factory(); 
	static readonly M_PeiFang.Factory _factory21_PFS=new M_PeiFang.Factory(); 
	static readonly M_GYaoQing.Factory _factory22_PFS=new M_GYaoQing.Factory(); 
	static readonly M_JiaoXue.Factory _factory23_PFS=new M_JiaoXue.Factory(); 
	static readonly M_CaiJi.Factory _factory24_PFS=new M_CaiJi.Factory(); 
	static readonly M_AttackArea.Factory _factory25_PFS=new M_AttackArea.Factory(); 
	static readonly M_Xing.Factory _factory26_PFS=new M_Xing.Factory(); 
	static readonly M_Ming.Factory _factory27_PFS=new M_Ming.Factory(); 
	static readonly M_ChuanShou.Factory _factory28_PFS=new M_ChuanShou.Factory(); 
	static readonly M_Shop.Factory _factory29_PFS=new M_Shop.Factory(); 
	static readonly M_GWeiLi.Factory _factory30_PFS=new M_GWeiLi.Factory(); 
	static readonly M_GQingJiaoPeiFang.Factory _factory31_PFS=new M_GQingJiaoPeiFang.Factory(); 
	static readonly M_MingZi.Factory _factory32_PFS=new M_MingZi.Factory(); 
	static readonly M_TouXiang.Factory _factory33_PFS=new M_TouXiang.Factory(); 
	static readonly M_JingMai.Factory _factory34_PFS=new M_JingMai.Factory(); 
	static readonly M_GNPCWuGongType.Factory _factory35_PFS=new M_GNPCWuGongType.Factory(); 
	static readonly M_MuBiao.Factory _factory36_PFS=new M_MuBiao.Factory(); 
	static readonly M_ChengHao.Factory _factory37_PFS=new M_ChengHao.Factory(); 
	static readonly M_NpcGongLi.Factory _factory38_PFS=new M_NpcGongLi.Factory(); 
	static readonly M_XiaKeDao.Factory _factory39_PFS=new M_XiaKeDao.Factory(); 
	static readonly M_MenPaiInfo.Factory _factory40_PFS=new M_MenPaiInfo.Factory(); 
	static readonly M_Ads.Factory _factory41_PFS=new M_Ads.Factory(); 
	static readonly M_QYTemp.Factory _factory42_PFS=new M_QYTemp.Factory(); 
	static readonly M_GCdKey.Factory _factory43_PFS=new M_GCdKey.Factory(); 
	
	/// <summary>
	/// Both overloads map onto the private meta constructors, letting BGDatabase build M_JingMai
	/// rows with or without a given id.
	/// </summary>
	public class Factory:BGEntity.EntityFactory
	{
		public BGEntity NewEntity(BGMetaEntity meta) => new M_JingMai(meta);
		public BGEntity NewEntity(BGMetaEntity meta,BGId id) => new M_JingMai(meta,id);
	}
}
