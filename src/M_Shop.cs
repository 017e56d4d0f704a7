/// <summary>
/// Gives typed, static access to one table of a BGDatabase repository: each M_Shop instance stands
/// for one row, and its properties read and write column values at the row's Index through field
/// objects fetched from the table's metadata. MetaDefault finds the table by a fixed BGId and
/// caches it, and every field getter and static query goes through it. The lookup and iteration
/// methods forward to that metadata and cast each BGEntity result back to M_Shop. Since the
/// constructors are private, rows are made through NewEntity or the nested Factory, and a run of
/// static fields builds one factory per entity class.
/// </summary>
public class M_Shop:BansheeGz.BGDatabase.BGEntity{

		#region meta
			/// <summary>
			/// Cached table metadata; stays null until MetaDefault is first read.
			/// </summary>
			private static BansheeGz.BGDatabase.BGMetaRow _metaDefault;
			public static BansheeGz.BGDatabase.BGMetaRow MetaDefault {
				get {
					// Fetches again when nothing is cached or the cached meta reports IsDeleted,
					// so a reference to a removed table is replaced on the next read instead of
					// being reused.
					if (_metaDefault==null || _metaDefault.IsDeleted) _metaDefault = BansheeGz.BGDatabase.BGRepo.I.GetMeta<BansheeGz.BGDatabase.BGMetaRow>(new BansheeGz.BGDatabase.BGId(5095655748122864299ul,4877036459800839048ul));
					return _metaDefault;
				}
			}
		#endregion

		#region repository events
			/// <summary>
			/// Returns the repository's events object, not one limited to this table.
			/// </summary>
			public static BansheeGz.BGDatabase.BGRepoEvents Events {get{ return BansheeGz.BGDatabase.BGRepo.I.Events;}}
		#endregion

		/// <summary>
		/// Read through MetaDefault on every call, so it reflects rows added or removed since the
		/// last read.
		/// </summary>
		public static int CountEntities{get{return MetaDefault.CountEntities;}}

		#region data
		
			/// <summary>
			/// Each instance property indexes the matching static field object with this row's
			/// Index: the field holds the column for all rows, and the instance supplies only its
			/// position.
			/// </summary>
			public string f_name{get{return _f_name[Index];} set{_f_name[Index] = value;}}
			
			public string f_juesename{get{return _f_juesename[Index];} set{_f_juesename[Index] = value;}}
			
			public string f_daojuname{get{return _f_daojuname[Index];} set{_f_daojuname[Index] = value;}}
			
			/// <summary>
			/// The enum column is read as an untyped value and cast to ItemType here; the setter
			/// passes the enum straight to the field's indexer.
			/// </summary>
			public ItemType f_type{get{return (ItemType)_f_type[Index];} set{_f_type[Index] = value;}}
			
			public int f_minqty{get{return _f_minqty[Index];} set{_f_minqty[Index] = value;}}
			
			public int f_maxqty{get{return _f_maxqty[Index];} set{_f_maxqty[Index] = value;}}
			
			/// <summary>
			/// Same cast pattern as f_type, with ItemRare as the target enum.
			/// </summary>
			public ItemRare f_rare{get{return (ItemRare)_f_rare[Index];} set{_f_rare[Index] = value;}}
			
			public float f_chuxianjilv{get{return _f_chuxianjilv[Index];} set{_f_chuxianjilv[Index] = value;}}
			
			/// <summary>
			/// Backing cache for _f_name; every column below pairs a private cache like this with a
			/// public getter.
			/// </summary>
			private static BansheeGz.BGDatabase.BGFieldEntityName _ufle12jhs77_f_name; 
			/// <summary>
			/// Looked up on MetaDefault by a fixed BGId and fetched again when the cached field is
			/// deleted, like MetaDefault itself. The explicit cast throws InvalidCastException if
			/// the field found has another type. The name column is the only one typed
			/// BGFieldEntityName.
			/// </summary>
			public static BansheeGz.BGDatabase.BGFieldEntityName _f_name{get{if(_ufle12jhs77_f_name==null || _ufle12jhs77_f_name.IsDeleted)_ufle12jhs77_f_name=(BansheeGz.BGDatabase.BGFieldEntityName)MetaDefault.GetField( new BansheeGz.BGDatabase.BGId(5189913208974955206ul,10282374967352157088ul), true);return _ufle12jhs77_f_name;}}
			
			private static BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_f_juesename; 
			public static BansheeGz.BGDatabase.BGFieldString _f_juesename{get{if(_ufle12jhs77_f_juesename==null || _ufle12jhs77_f_juesename.IsDeleted)_ufle12jhs77_f_juesename=(BansheeGz.BGDatabase.BGFieldString)MetaDefault.GetField( new BansheeGz.BGDatabase.BGId(5757794339330235151ul,18334438577194579333ul), true);return _ufle12jhs77_f_juesename;}}
			
			private static BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_f_daojuname; 
			public static BansheeGz.BGDatabase.BGFieldString _f_daojuname{get{if(_ufle12jhs77_f_daojuname==null || _ufle12jhs77_f_daojuname.IsDeleted)_ufle12jhs77_f_daojuname=(BansheeGz.BGDatabase.BGFieldString)MetaDefault.GetField( new BansheeGz.BGDatabase.BGId(5254654788070262521ul,14464887011800598423ul), true);return _ufle12jhs77_f_daojuname;}}
			
			private static BansheeGz.BGDatabase.BGFieldEnum _ufle12jhs77_f_type; 
			/// <summary>
			/// Both enum columns use BGFieldEnum; the typed enums appear only in the instance
			/// properties.
			/// </summary>
			public static BansheeGz.BGDatabase.BGFieldEnum _f_type{get{if(_ufle12jhs77_f_type==null || _ufle12jhs77_f_type.IsDeleted)_ufle12jhs77_f_type=(BansheeGz.BGDatabase.BGFieldEnum)MetaDefault.GetField( new BansheeGz.BGDatabase.BGId(5242121479615282913ul,27129986109184934ul), true);return _ufle12jhs77_f_type;}}
			
			private static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_minqty; 
			public static BansheeGz.BGDatabase.BGFieldInt _f_minqty{get{if(_ufle12jhs77_f_minqty==null || _ufle12jhs77_f_minqty.IsDeleted)_ufle12jhs77_f_minqty=(BansheeGz.BGDatabase.BGFieldInt)MetaDefault.GetField( new BansheeGz.BGDatabase.BGId(5198142728832535646ul,3367392592663807398ul), true);return _ufle12jhs77_f_minqty;}}
			
			private static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_maxqty; 
			public static BansheeGz.BGDatabase.BGFieldInt _f_maxqty{get{if(_ufle12jhs77_f_maxqty==null || _ufle12jhs77_f_maxqty.IsDeleted)_ufle12jhs77_f_maxqty=(BansheeGz.BGDatabase.BGFieldInt)MetaDefault.GetField( new BansheeGz.BGDatabase.BGId(5514111468704513769ul,1757714708424502914ul), true);return _ufle12jhs77_f_maxqty;}}
			
			private static BansheeGz.BGDatabase.BGFieldEnum _ufle12jhs77_f_rare; 
			public static BansheeGz.BGDatabase.BGFieldEnum _f_rare{get{if(_ufle12jhs77_f_rare==null || _ufle12jhs77_f_rare.IsDeleted)_ufle12jhs77_f_rare=(BansheeGz.BGDatabase.BGFieldEnum)MetaDefault.GetField( new BansheeGz.BGDatabase.BGId(5493484183764807381ul,18132605334069073837ul), true);return _ufle12jhs77_f_rare;}}
			
			private static BansheeGz.BGDatabase.BGFieldFloat _ufle12jhs77_f_chuxianjilv; 
			/// <summary>
			/// The float column follows the same lazy fetch, and its instance property returns the
			/// stored float with no range applied.
			/// </summary>
			public static BansheeGz.BGDatabase.BGFieldFloat _f_chuxianjilv{get{if(_ufle12jhs77_f_chuxianjilv==null || _ufle12jhs77_f_chuxianjilv.IsDeleted)_ufle12jhs77_f_chuxianjilv=(BansheeGz.BGDatabase.BGFieldFloat)MetaDefault.GetField( new BansheeGz.BGDatabase.BGId(4720032277197788668ul,2807070547862933657ul), true);return _ufle12jhs77_f_chuxianjilv;}}
			
		#endregion
		#region constructors
			/// <summary>
			/// The parameterless and id-only constructors bind to MetaDefault.
			/// </summary>
			private M_Shop():base(MetaDefault){}
			private M_Shop(BansheeGz.BGDatabase.BGId id):base(MetaDefault, id){}
			/// <summary>
			/// These overloads take the table from the caller; Factory uses them.
			/// </summary>
			private M_Shop(BansheeGz.BGDatabase.BGMetaEntity meta):base(meta){}
			private M_Shop(BansheeGz.BGDatabase.BGMetaEntity meta, BansheeGz.BGDatabase.BGId id):base(meta, id){}
		#endregion
		#region manipulation
			/// <summary>
			/// A null filter matches every row, so FindEntity(null) returns whichever row
			/// MetaDefault.FindEntity reaches first. The as cast yields null instead of throwing if
			/// the result is not an M_Shop.
			/// </summary>
			public static M_Shop FindEntity(System.Predicate<M_Shop> filter){
				return MetaDefault.FindEntity(entity=>filter==null || filter((M_Shop)entity)) as M_Shop;
			}
			/// <summary>
			/// Static scratch list reused by every FindEntities call instead of allocating a new
			/// one. Calls must not overlap, for example from several threads or from a filter that
			/// itself calls FindEntities, because each call clears it.
			/// </summary>
			private static readonly System.Collections.Generic.List<BansheeGz.BGDatabase.BGEntity> _find_Entities_Result=new System.Collections.Generic.List<BansheeGz.BGDatabase.BGEntity>();
			public static System.Collections.Generic.List<M_Shop> FindEntities(System.Predicate<M_Shop> filter, System.Collections.Generic.List<M_Shop> result=null, System.Comparison<M_Shop> sort=null){
				// Matches are appended, so a list passed in keeps its existing items; a new list
				// is made only when none is given.
				result= result ?? new System.Collections.Generic.List<M_Shop>();
				_find_Entities_Result.Clear();
				// A null filter or sort is passed on as null, not wrapped. Otherwise each lambda
				// casts BGEntity to M_Shop before calling the typed delegate.
				MetaDefault.FindEntities( filter==null ? (System.Predicate<BansheeGz.BGDatabase.BGEntity>)null : e=> filter((M_Shop)e), _find_Entities_Result, sort==null ? (System.Comparison<BansheeGz.BGDatabase.BGEntity>)null : (BansheeGz.BGDatabase.BGEntity e1,BansheeGz.BGDatabase.BGEntity e2)=>sort((M_Shop)e1,(M_Shop)e2));
				// Copies each match into result with a cast, then clears the scratch list so it
				// holds no row references between calls. Example: 3 matches added to a result that
				// already holds 2 items leaves 5.
				if(_find_Entities_Result.Count!=0){for(var i=0;i<_find_Entities_Result.Count;i++) result.Add((M_Shop)_find_Entities_Result[i]);_find_Entities_Result.Clear();}
				return result;
			}
			public static void ForEachEntity(System.Action<M_Shop> action, System.Predicate<M_Shop> filter=null, System.Comparison<M_Shop> sort=null){
				// The action is always wrapped, so a null action fails as soon as a row is handed
				// to it; filter and sort stay null when they are null.
				MetaDefault.ForEachEntity( entity=>action((M_Shop)entity), filter==null ? (System.Predicate<BansheeGz.BGDatabase.BGEntity>)null : entity=>filter((M_Shop)entity), sort==null ? (System.Comparison<BansheeGz.BGDatabase.BGEntity>)null : (BansheeGz.BGDatabase.BGEntity e1,BansheeGz.BGDatabase.BGEntity e2)=>sort((M_Shop)e1,(M_Shop)e2));
			}
			public static M_Shop GetEntity(BansheeGz.BGDatabase.BGId entityId){
				// A direct cast, so an entity of another type throws InvalidCastException, while a
				// null result comes back as null.
				return (M_Shop)MetaDefault.GetEntity(entityId);
			}
			public static M_Shop GetEntity(int index){
				// Uses the metadata indexer, so index is a row position, not an id.
				return (M_Shop)MetaDefault[index];
			}
			public static M_Shop GetEntity(string entityName){
				// Same cast rules as the id overload, with the row found by its entity name.
				return (M_Shop)MetaDefault.GetEntity(entityName);
			}
			public static M_Shop NewEntity(){
				// Adds a row through the metadata; the cast depends on the metadata building
				// M_Shop instances.
				return (M_Shop)MetaDefault.NewEntity();
			}
		#endregion
		#region factory
			/// <summary>
			/// Lets the library build M_Shop rows through the private constructors; each overload
			/// passes meta, and id where given, straight to them.
			/// </summary>
			public class Factory : BansheeGz.BGDatabase.BGEntity.EntityFactory
			{
				public BansheeGz.BGDatabase.BGEntity NewEntity(BansheeGz.BGDatabase.BGMetaEntity meta){
					return new M_Shop(meta);
				}
				public BansheeGz.BGDatabase.BGEntity NewEntity(BansheeGz.BGDatabase.BGMetaEntity meta, BansheeGz.BGDatabase.BGId id){
					return new M_Shop(meta, id);
				}
			}
			/// <summary>
			/// One factory per entity class, each created once when M_Shop's static fields are
			/// initialized; M_Shop's own Factory is among them.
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

		#endregion
}
