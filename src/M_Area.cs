// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantNameQualifier
// ReSharper disable InconsistentNaming
// ReSharper disable CheckNamespace

public class M_Area: BansheeGz.BGDatabase.BGEntity
{
	/// <summary>
	/// Caches the table's meta row so each static accessor below does not query the repository
	/// every time; all field lookups and entity searches in this class go through it.
	/// </summary>
	static BansheeGz.BGDatabase.BGMetaRow _metaDefault;
	static public BansheeGz.BGDatabase.BGMetaRow MetaDefault
	{
		get
		{
			// The meta is fetched again by its fixed id when the cache is empty or the cached meta
			// reports IsDeleted, and the assignment inside the conditional both stores and returns
			// it. If the repository returns null, the cache stays null and the next access repeats
			// the lookup.
			return _metaDefault==null || _metaDefault.IsDeleted ? _metaDefault = BansheeGz.BGDatabase.BGRepo.I.GetMeta<BansheeGz.BGDatabase.BGMetaRow>(new BansheeGz.BGDatabase.BGId(5427890915276168495uL, 10373354874704382353uL)) : _metaDefault;
		}
	}
	
	/// <summary>
	/// Hands back the repository's shared event hub, so subscribers here hear about changes across
	/// the whole database, not only this table.
	/// </summary>
	static public BansheeGz.BGDatabase.BGRepoEvents Events => BansheeGz.BGDatabase.BGRepo.I.Events;
	
	/// <summary>
	/// Row count comes straight from the meta row, so it reflects rows added or removed since the
	/// last call.
	/// </summary>
	static public int CountEntities => MetaDefault.CountEntities;
	/// <summary>
	/// Each instance property reads and writes one column by indexing the shared static field
	/// object with this entity's Index. Values live in the field, not in the entity object.
	/// </summary>
	public string f_name 
	{
		get { return _f_name[Index];} 
		set { _f_name[Index] = value; } 
	}
	public string f_chnname 
	{
		get { return _f_chnname[Index];} 
		set { _f_chnname[Index] = value; } 
	}
	public DiDian f_didian 
	{
		// The enum column keeps the value in its generic form. The getter casts it to DiDian, and
		// the setter stores the enum value unchanged.
		get { return (DiDian) _f_didian[Index];}
		set { _f_didian[Index] = value; } 
	}
	public bool f_islock 
	{
		get { return _f_islock[Index];} 
		set { _f_islock[Index] = value; } 
	}
	public UnlockDiQuType f_unlocktype 
	{
		get { return (UnlockDiQuType) _f_unlocktype[Index];}
		set { _f_unlocktype[Index] = value; } 
	}
	public int f_unlockvalue 
	{
		get { return _f_unlockvalue[Index];} 
		set { _f_unlockvalue[Index] = value; } 
	}
	public bool f_isdefault 
	{
		get { return _f_isdefault[Index];} 
		set { _f_isdefault[Index] = value; } 
	}
	public BattleBackGround f_groundtype 
	{
		get { return (BattleBackGround) _f_groundtype[Index];}
		set { _f_groundtype[Index] = value; } 
	}
	public string f_defaultnpc 
	{
		get { return _f_defaultnpc[Index];} 
		set { _f_defaultnpc[Index] = value; } 
	}
	
	// Fields. Field value access: someInstance.f_age[this] or someInstance.f_age[someId]
	static public BansheeGz.BGDatabase.BGFieldEntityName _f_name
	{
		get
		{
			// Same caching rule as MetaDefault: the field is looked up by its fixed id on the
			// current meta when uncached or deleted. The explicit cast throws InvalidCastException
			// if the stored field has a different type.
			return _ufle12jhs77_f_name==null || _ufle12jhs77_f_name.IsDeleted ? _ufle12jhs77_f_name = (BansheeGz.BGDatabase.BGFieldEntityName) MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4847679201946582091, 6214747712282621603), true) : _ufle12jhs77_f_name;
		}
	}
	/// <summary>
	/// Backing cache for _f_name. It is only assigned inside that getter, so a deleted field is
	/// replaced on the next read.
	/// </summary>
	static private BansheeGz.BGDatabase.BGFieldEntityName _ufle12jhs77_f_name;
	static public BansheeGz.BGDatabase.BGFieldString _f_chnname
	{
		get
		{
			return _ufle12jhs77_f_chnname==null || _ufle12jhs77_f_chnname.IsDeleted ? _ufle12jhs77_f_chnname = (BansheeGz.BGDatabase.BGFieldString) MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4777669124910223848, 2121942565289397950), true) : _ufle12jhs77_f_chnname;
		}
	}
	static private BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_f_chnname;
	static public BansheeGz.BGDatabase.BGFieldEnum _f_didian
	{
		get
		{
			return _ufle12jhs77_f_didian==null || _ufle12jhs77_f_didian.IsDeleted ? _ufle12jhs77_f_didian = (BansheeGz.BGDatabase.BGFieldEnum) MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5170454624620264851, 7646033437223203242), true) : _ufle12jhs77_f_didian;
		}
	}
	static private BansheeGz.BGDatabase.BGFieldEnum _ufle12jhs77_f_didian;
	static public BansheeGz.BGDatabase.BGFieldBool _f_islock
	{
		get
		{
			return _ufle12jhs77_f_islock==null || _ufle12jhs77_f_islock.IsDeleted ? _ufle12jhs77_f_islock = (BansheeGz.BGDatabase.BGFieldBool) MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4806652057100010217, 3861588798499886494), true) : _ufle12jhs77_f_islock;
		}
	}
	static private BansheeGz.BGDatabase.BGFieldBool _ufle12jhs77_f_islock;
	static public BansheeGz.BGDatabase.BGFieldEnum _f_unlocktype
	{
		get
		{
			return _ufle12jhs77_f_unlocktype==null || _ufle12jhs77_f_unlocktype.IsDeleted ? _ufle12jhs77_f_unlocktype = (BansheeGz.BGDatabase.BGFieldEnum) MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5252047708604621027, 8075100153938619548), true) : _ufle12jhs77_f_unlocktype;
		}
	}
	static private BansheeGz.BGDatabase.BGFieldEnum _ufle12jhs77_f_unlocktype;
	static public BansheeGz.BGDatabase.BGFieldInt _f_unlockvalue
	{
		get
		{
			return _ufle12jhs77_f_unlockvalue==null || _ufle12jhs77_f_unlockvalue.IsDeleted ? _ufle12jhs77_f_unlockvalue = (BansheeGz.BGDatabase.BGFieldInt) MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(5511879346721805390uL, 12288402089348530821uL), true) : _ufle12jhs77_f_unlockvalue;
		}
	}
	static private BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_unlockvalue;
	static public BansheeGz.BGDatabase.BGFieldBool _f_isdefault
	{
		get
		{
			return _ufle12jhs77_f_isdefault==null || _ufle12jhs77_f_isdefault.IsDeleted ? _ufle12jhs77_f_isdefault = (BansheeGz.BGDatabase.BGFieldBool) MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4701890831258331944uL, 12720529406715555230uL), true) : _ufle12jhs77_f_isdefault;
		}
	}
	static private BansheeGz.BGDatabase.BGFieldBool _ufle12jhs77_f_isdefault;
	static public BansheeGz.BGDatabase.BGFieldEnum _f_groundtype
	{
		get
		{
			return _ufle12jhs77_f_groundtype==null || _ufle12jhs77_f_groundtype.IsDeleted ? _ufle12jhs77_f_groundtype = (BansheeGz.BGDatabase.BGFieldEnum) MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4613818689417466028, 9203544176790445448), true) : _ufle12jhs77_f_groundtype;
		}
	}
	static private BansheeGz.BGDatabase.BGFieldEnum _ufle12jhs77_f_groundtype;
	static public BansheeGz.BGDatabase.BGFieldString _f_defaultnpc
	{
		get
		{
			return _ufle12jhs77_f_defaultnpc==null || _ufle12jhs77_f_defaultnpc.IsDeleted ? _ufle12jhs77_f_defaultnpc = (BansheeGz.BGDatabase.BGFieldString) MetaDefault.GetField(new BansheeGz.BGDatabase.BGId(4698703455779894589uL, 17484129120760983947uL), true) : _ufle12jhs77_f_defaultnpc;
		}
	}
	static private BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_f_defaultnpc;
	
	/// <summary>
	/// Constructors are private, so new rows come from Factory or the static NewEntity. The first
	/// two always bind to MetaDefault, and the last two take whatever meta the caller passes.
	/// </summary>
	private M_Area():base(MetaDefault){}
	private M_Area(BansheeGz.BGDatabase.BGId id):base(MetaDefault, id){}
	private M_Area(BansheeGz.BGDatabase.BGMetaEntity meta) : base(meta){}
	private M_Area(BansheeGz.BGDatabase.BGMetaEntity meta, BansheeGz.BGDatabase.BGId id):base(meta, id){}
	
	
	/// <summary>
	/// A null filter matches every entity, so the meta's first matching row is returned. The
	/// as-cast yields null when nothing matches or the row is not an M_Area.
	/// </summary>
	static public M_Area FindEntity(System.Predicate<M_Area> filter)
	{
		return MetaDefault.FindEntity((entity)=>filter==null || filter((M_Area)entity)) as M_Area;	
	}

	/// <summary>
	/// Scratch list reused by every FindEntities call. It is cleared before the search and emptied
	/// again after copying, so it holds nothing between calls.
	/// </summary>
	static readonly System.Collections.Generic.List<BansheeGz.BGDatabase.BGEntity> _find_Entities_Result=new System.Collections.Generic.List<BansheeGz.BGDatabase.BGEntity>();
	static public System.Collections.Generic.List<M_Area> FindEntities(System.Predicate<M_Area> filter, System.Collections.Generic.List<M_Area> result=null, System.Comparison<M_Area> sort=null) 
	{
		// A caller-supplied list is appended to, not cleared. For example, passing a list with 2
		// items when 3 rows match returns the same list with 5 items.
		result=result??new System.Collections.Generic.List<M_Area>();
		_find_Entities_Result.Clear();
						
		// A null filter or sort is passed through as null rather than wrapped in a lambda, so the
		// meta applies its own no-filter or no-sort behaviour. Non-null delegates are adapted by
		// casting each BGEntity to M_Area.
		MetaDefault.FindEntities(
			filter==null?(System.Predicate<BansheeGz.BGDatabase.BGEntity >)null:(e)=>filter((M_Area) e),
			_find_Entities_Result,
			sort==null?(System.Comparison<BansheeGz.BGDatabase.BGEntity>)null:(e1, e2)=> sort((M_Area) e1, (M_Area) e2)
			);

		// Rows are copied in the order the meta produced them, after any sort, each cast to
		// M_Area. The scratch list is then cleared so it keeps no references.
		if(_find_Entities_Result.Count!=0)
		{
			for(int i=0;i<_find_Entities_Result.Count;i++) result.Add((M_Area) _find_Entities_Result[i]);
			_find_Entities_Result.Clear();
		}

		return result;
	}

	/// <summary>
	/// The action is always wrapped, so a null action fails only when the first row is visited.
	/// Filter and sort stay optional, as in FindEntities.
	/// </summary>
	static public void ForEachEntity(System.Action<M_Area> action, System.Predicate<M_Area> filter=null, System.Comparison<M_Area> sort=null) 
	{
		MetaDefault.ForEachEntity(
			(entity)=>action((M_Area) entity),
			filter==null?(System.Predicate<BansheeGz.BGDatabase.BGEntity>)null:(entity)=>filter((M_Area) entity),
			sort==null?(System.Comparison<BansheeGz.BGDatabase.BGEntity>)null:(e1, e2)=> sort((M_Area) e1, (M_Area) e2)
							  );
	}
	
	static public M_Area GetEntity(BansheeGz.BGDatabase.BGId entityId)
	{
		// Direct cast: an unknown id gives whatever the meta returns (null passes the cast), while
		// a row of another type throws InvalidCastException.
		return (M_Area) MetaDefault.GetEntity(entityId);	
	}
	
	static public M_Area GetEntity(int index)
	{
		// Looks up by position through the meta's indexer. Index ranges and out-of-range behaviour
		// are those of BGMetaRow.
		return (M_Area) MetaDefault[index];	
	}
	static public M_Area GetEntity(string entityName)
	{
		// Lookup by the entity's name, which the f_name column supplies. The result is cast the
		// same way as the id overload.
		return (M_Area) MetaDefault.GetEntity(entityName);	
	}
	
	/// <summary>
	/// Lets the database build M_Area instances through the private constructors. Rows it creates
	/// use the meta and id it is given, not necessarily MetaDefault.
	/// </summary>
	public class Factory : BansheeGz.BGDatabase.BGEntity.EntityFactory
	{
		public BansheeGz.BGDatabase.BGEntity NewEntity(BansheeGz.BGDatabase.BGMetaEntity meta){return new M_Area(meta);}
		public BansheeGz.BGDatabase.BGEntity NewEntity(BansheeGz.BGDatabase.BGMetaEntity meta, BansheeGz.BGDatabase.BGId id){return new M_Area(meta, id);}
	}
	
	
	static public M_Area NewEntity()
	{
		// Asks the meta to add a row and casts it, so the row is created by whatever factory the
		// meta uses and gets the next Index.
		return (M_Area) MetaDefault.NewEntity();	
	}					
	
	/// <summary>
	/// Each of these factory instances is created once, during M_Area's type initialisation,
	/// alongside the other static fields.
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
}
