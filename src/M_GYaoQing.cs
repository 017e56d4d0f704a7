/*
 * Wraps one BGDatabase table whose rows hold a name, a juesename string, a YaoQingType enum, an
 * int value and a string value, giving them typed access. The table's metadata is looked up from
 * the repository singleton by a fixed id and cached in a static field, and each column's field
 * metadata is cached the same way. Either cache is looked up again when it is null or its object
 * is marked deleted. Static query methods hand the work to that metadata and cast the returned
 * base entities back to M_GYaoQing. Instance properties read and write this row's column values
 * through the cached field objects, using the entity's Index.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

/// <summary>
/// DO not modify this file!!! Generated automatically!!!
/// </summary>
	public class M_GYaoQing:BGEntity
	{
		/// <summary>
		/// Shared scratch list for FindEntities, reused across calls instead of allocating a new
		/// list each time; it is cleared before each query and after its contents are copied out.
		/// </summary>
		static readonly List<BGEntity> _find_Entities_Result=new List<BGEntity>();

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

		static BGMetaRow _metaDefault;
		/// <summary>
		/// Meta data for M_GYaoQing
		/// </summary>
		public static BGMetaRow MetaDefault
		{
			// Checking IsDeleted as well as null means a table removed from the repository is not
			// served from the cache; the next access looks it up again by id.
			get{if(_metaDefault==null||_metaDefault.IsDeleted){_metaDefault=BGRepo.I.GetMeta<BGMetaRow>(new BGId(5369696048076264169,16575605306783911573));}return _metaDefault;}
			}
		/// <summary>
		/// Sign up for Repository events
		/// </summary>
		public static BGRepoEvents Events
		{
			get {return BGRepo.I.Events;}
		}

		/// <summary>
		/// Factory for M_GYaoQing
		/// </summary>
		public class Factory:EntityFactory
		{
			/// <summary>
			/// Create appropriate instance
			/// </summary>
			public BGEntity NewEntity(BGMetaEntity meta)
			{
				return new M_GYaoQing(meta); 
			}
																	
			/// <summary>
			/// Create appropriate instance
			/// </summary>
			public BGEntity NewEntity(BGMetaEntity meta,BGId id)
			{
				return new M_GYaoQing(meta,id); 
			}
																	

		}

		#region Access to a whole set of entities
		
		/// <summary>
		/// Number of entities (rows)
		/// </summary>
		public static int CountEntities
		{
			get {return MetaDefault.CountEntities;}
		}
		
		/// <summary>
		/// Find entity by filter.
		/// </summary>
		public static M_GYaoQing FindEntity(Predicate<M_GYaoQing> filter)
		{
			// A null filter matches every entity. The `as` cast gives null when the result is null
			// or is not an M_GYaoQing, so callers must handle null.
			return MetaDefault.FindEntity (e=>filter==null||filter ((M_GYaoQing)e)) as M_GYaoQing;
		}
		
		/// <summary>
		/// Find entities by filter and order by sort
		/// </summary>
		public static List<M_GYaoQing> FindEntities(Predicate<M_GYaoQing> filter,List<M_GYaoQing> result=null,Comparison<M_GYaoQing> sort=null)
		{
			// A caller can pass its own list to reuse it; matches are appended, so anything
			// already in that list stays ahead of the new results.
			result = result ?? new List<M_GYaoQing>();
			_find_Entities_Result.Clear();
			
			// A null filter or sort is passed on as a null delegate rather than wrapped in a
			// lambda, because a lambda wrapping a null delegate would throw NullReferenceException
			// when invoked. The casts inside the lambdas rely on the metadata holding only
			// M_GYaoQing instances.
			MetaDefault.FindEntities(filter==null?(Predicate<BGEntity>)null:e=>filter((M_GYaoQing)e),_find_Entities_Result,sort==null?(Comparison<BGEntity>)null:(e1,e2)=>sort((M_GYaoQing)e1,(M_GYaoQing)e2));
			
			// Copying into the typed list and then clearing the scratch list means the static list
			// does not keep references to rows between calls.
			if(_find_Entities_Result.Count!=0)
			{
				for(var i=0;i<_find_Entities_Result.Count;i++)
				{
					result.Add((M_GYaoQing)_find_Entities_Result[i]);
				}
				_find_Entities_Result.Clear();
			}
			return result;
		}
		
		/// <summary>
		/// Do action on each element. Optionally filter may be defined, optionally order with sort
		/// </summary>
		public static void ForEachEntity(Action<M_GYaoQing> action, Predicate<M_GYaoQing> filter=null,Comparison<M_GYaoQing> sort=null)
		{
			// Same null handling as FindEntities: the filter and sort are wrapped only when
			// present, and the action is called once for each entity the metadata's ForEachEntity
			// visits.
			MetaDefault.ForEachEntity(entity=>action((M_GYaoQing)entity),filter==null?(Predicate<BGEntity>)null:entity=>filter((M_GYaoQing)entity),sort==null?(Comparison<BGEntity>)null:(e1,e2)=>sort((M_GYaoQing)e1,(M_GYaoQing)e2));
		}			
		
		/// <summary>
		/// Find entity by Id (returns null if not found)
		/// </summary>
		public static M_GYaoQing GetEntity(BGId entityId)
		{
			// A plain cast of a null result gives null, so a missing id returns null rather than
			// throwing.
			return (M_GYaoQing)MetaDefault.GetEntity (entityId);
		}

		/// <summary>
		/// Get entity by index (throws exception if not found)
		/// </summary>
		public static M_GYaoQing GetEntity(int index)
		{
			// Uses the metadata's integer indexer, so the index is a row position within this
			// table, valid from 0 to CountEntities minus 1.
			return (M_GYaoQing) MetaDefault[index];
		}
		/// <summary>
		/// Find entity by name (return first found or null if not found)
		/// </summary>
		public static M_GYaoQing GetEntity(string entityName)
		{
			return (M_GYaoQing)MetaDefault.GetEntity (entityName);
		}
		
		/// <summary>
		/// Create new instance of entity
		/// </summary>
		public static M_GYaoQing NewEntity()
		{
			// The row is created by the metadata; the cast assumes it builds the instance as an
			// M_GYaoQing, which is what Factory.NewEntity returns.
			return (M_GYaoQing) MetaDefault.NewEntity();
		}
		#endregion

		/// <summary>
		/// The parameterless and id-only constructors bind the row to MetaDefault. The two
		/// constructors taking a BGMetaEntity, which Factory calls, use the metadata they are
		/// given.
		/// </summary>
		private M_GYaoQing():base(MetaDefault)
		{
		}
		private M_GYaoQing(BGId id):base(MetaDefault,id)
		{
		}
		private M_GYaoQing(BGMetaEntity meta):base(meta)
		{
		}
		private M_GYaoQing(BGMetaEntity meta,BGId id):base(meta,id)
		{
		}

		/// <summary>
		/// Static per-column caches, filled lazily by the matching underscore-prefixed properties
		/// below; all rows of the table share them.
		/// </summary>
		static BGFieldEntityName _ufle12jhs77_f_name;
		static BGFieldString _ufle12jhs77_f_juesename;
		static BGFieldEnum _ufle12jhs77_f_yaoqingtype;
		static BGFieldInt _ufle12jhs77_f_intvalue;
		static BGFieldString _ufle12jhs77_f_stringvalue;
		/// <summary>
		/// Access to field name.
		/// </summary>
		public string f_name 
		{
			// Index is this row's position, used to select its value from the column held by the
			// field object.
			get{return _f_name[Index];}
			set{_f_name[Index]=value;}
		}
		/// <summary>
		/// Field name metadata
		/// </summary>
		public static BGFieldEntityName _f_name
		{
			get
			{
				if (_ufle12jhs77_f_name==null||_ufle12jhs77_f_name.IsDeleted)
				{
					// Same lazy lookup pattern as MetaDefault: the field is found on the table
					// metadata by its fixed id and cast to the expected field type. The cast
					// throws InvalidCastException if the stored field has a different type.
					_ufle12jhs77_f_name=(BGFieldEntityName)MetaDefault.GetField(new BGId(5638716444974387729ul,11476320960387087021ul),true);	
				}
				return _ufle12jhs77_f_name;
			}
		}
		/// <summary>
		/// Access to field juesename.
		/// </summary>
		public string f_juesename 
		{
			get{return _f_juesename[Index];}
			set{_f_juesename[Index]=value;}
		}
		/// <summary>
		/// Field juesename metadata
		/// </summary>
		public static BGFieldString _f_juesename
		{
			get
			{
				if (_ufle12jhs77_f_juesename==null||_ufle12jhs77_f_juesename.IsDeleted)
				{
					_ufle12jhs77_f_juesename=(BGFieldString)MetaDefault.GetField(new BGId(4957333032760096847,8856133483219537810),true);	
				}
				return _ufle12jhs77_f_juesename;
			}
		}
		/// <summary>
		/// Access to field yaoqingtype.
		/// </summary>
		public YaoQingType f_yaoqingtype 
		{
			// The field stores a boxed System.Enum, which is unboxed here to YaoQingType. A stored
			// value of another enum type throws InvalidCastException, and a null value throws
			// NullReferenceException.
			get{return (YaoQingType)(object)_f_yaoqingtype[Index];}
			// The value is boxed as Enum because that is the type BGFieldEnum's indexer works
			// with.
			set{_f_yaoqingtype[Index]=(Enum)value;}
		}
		/// <summary>
		/// Field yaoqingtype metadata
		/// </summary>
		public static BGFieldEnum _f_yaoqingtype
		{
			get
			{
				if (_ufle12jhs77_f_yaoqingtype==null||_ufle12jhs77_f_yaoqingtype.IsDeleted)
				{
					_ufle12jhs77_f_yaoqingtype=(BGFieldEnum)MetaDefault.GetField(new BGId(4992639142105108431,18335594574406099869),true);	
				}
				return _ufle12jhs77_f_yaoqingtype;
			}
		}
		/// <summary>
		/// Access to field intvalue.
		/// </summary>
		public int f_intvalue 
		{
			// Reads and writes go straight through to the int column for this row, with no range
			// checks here.
			get{return _f_intvalue[Index];}
			set{_f_intvalue[Index]=value;}
		}
		/// <summary>
		/// Field intvalue metadata
		/// </summary>
		public static BGFieldInt _f_intvalue
		{
			get
			{
				if (_ufle12jhs77_f_intvalue==null||_ufle12jhs77_f_intvalue.IsDeleted)
				{
					_ufle12jhs77_f_intvalue=(BGFieldInt)MetaDefault.GetField(new BGId(4729237551750452622,4880749336967667900),true);	
				}
				return _ufle12jhs77_f_intvalue;
			}
		}
		/// <summary>
		/// Access to field stringvalue.
		/// </summary>
		public string f_stringvalue 
		{
			// Like f_juesename, this reads and writes this row's entry in a string column, each
			// column with its own cached field.
			get{return _f_stringvalue[Index];}
			set{_f_stringvalue[Index]=value;}
		}
		/// <summary>
		/// Field stringvalue metadata
		/// </summary>
		public static BGFieldString _f_stringvalue
		{
			get
			{
				if (_ufle12jhs77_f_stringvalue==null||_ufle12jhs77_f_stringvalue.IsDeleted)
				{
					_ufle12jhs77_f_stringvalue=(BGFieldString)MetaDefault.GetField(new BGId(4648160473085532838,3426028172844565167),true);	
				}
				return _ufle12jhs77_f_stringvalue;
			}
		}
	}
