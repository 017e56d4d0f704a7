using BansheeGz.BGDatabase;
using System.Collections.Generic;
using System;

/// <summary>
/// <para>Entity class M_GWuGongDetail used as wrapper above BGEntity</para> 
/// <para>Auto-generated: don't change it, it might get overridden!</para>
/// </summary>
public class M_GWuGongDetail : BGEntity
 {

			/// <summary>
			/// Shared scratch buffer for FindEntities, used by every call on this type. A filter or
			/// sort passed to FindEntities must not itself call FindEntities, because that inner
			/// call would clear this list while the outer search is still filling it.
			/// </summary>
			static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();

//PublicFields 
/*Start search_field GWU_GONG_DETAIL*/
    public string f_name
    {
      get
      {
      	// The value is read from the field column at this entity's row Index, not from a member of
      	// this object. Every property below follows the same pattern.
      	return _f_name[Index];
      }
      set
      {
      	 // Writing goes through the field column, so two wrappers with the same Index see the same
      	 // value.
      	 _f_name[Index] = value;
      }
	}
		    public string f_wugongname
    {
      get
      {
      	return _f_wugongname[Index];
      }
      set
      {
      	 _f_wugongname[Index] = value;
      }
	}
		    public int f_lv
    {
      get
      {
      	return _f_lv[Index];
      }
      set
      {
      	 _f_lv[Index] = value;
      }
	}
		    public int f_xiulianexp
    {
      get
      {
      	return _f_xiulianexp[Index];
      }
      set
      {
      	 _f_xiulianexp[Index] = value;
      }
	}
		    public int f_maxexp
    {
      get
      {
      	return _f_maxexp[Index];
      }
      set
      {
      	 _f_maxexp[Index] = value;
      }
	}
		    public int f_xiulian_lvli
    {
      get
      {
      	return _f_xiulian_lvli[Index];
      }
      set
      {
      	 _f_xiulian_lvli[Index] = value;
      }
	}
		    public int f_xiulian_gengu
    {
      get
      {
      	return _f_xiulian_gengu[Index];
      }
      set
      {
      	 _f_xiulian_gengu[Index] = value;
      }
	}
		    public int f_xiulian_tipo
    {
      get
      {
      	return _f_xiulian_tipo[Index];
      }
      set
      {
      	 _f_xiulian_tipo[Index] = value;
      }
	}
		    public int f_xiulian_shenfa
    {
      get
      {
      	return _f_xiulian_shenfa[Index];
      }
      set
      {
      	 _f_xiulian_shenfa[Index] = value;
      }
	}
		    public int f_xiulian_wuyi
    {
      get
      {
      	return _f_xiulian_wuyi[Index];
      }
      set
      {
      	 _f_xiulian_wuyi[Index] = value;
      }
	}
		    public float f_weili
    {
      get
      {
      	return _f_weili[Index];
      }
      set
      {
      	 _f_weili[Index] = value;
      }
	}
		    public int f_b1value
    {
      get
      {
      	return _f_b1value[Index];
      }
      set
      {
      	 _f_b1value[Index] = value;
      }
	}
		    public int f_b2value
    {
      get
      {
      	return _f_b2value[Index];
      }
      set
      {
      	 _f_b2value[Index] = value;
      }
	}
		    public int f_b3value
    {
      get
      {
      	return _f_b3value[Index];
      }
      set
      {
      	 _f_b3value[Index] = value;
      }
	}
		    public int f_hp
    {
      get
      {
      	return _f_hp[Index];
      }
      set
      {
      	 _f_hp[Index] = value;
      }
	}
		    public float f_zhenqiup
    {
      get
      {
      	return _f_zhenqiup[Index];
      }
      set
      {
      	 _f_zhenqiup[Index] = value;
      }
	}
		#region Meta

		static BGMetaRow _metaDefault;

		/// <summary>
    /// <para>Entity's meta GWU_GONG_DETAIL info</para> 
    /// </summary>
		public static BGMetaRow MetaDefault
		{
			get
			{
			    //not found or was deleted
                if(_metaDefault == null || _metaDefault.IsDeleted)
                {
                    // The meta is looked up by a fixed BGId, so it is found again after the cached
                    // instance is deleted. If no meta with this id exists, every static member
                    // below depends on whatever this returns.
                    _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(4896403868382457829L, 7595280797263182987L));
                }
				return _metaDefault;
			}
		}
		#endregion
		#region Repo

		/// <summary>
    /// <para>Gets entities events</para> 
		/// </summary>
		public static BGRepoEvents Events
		{
			get
			{
			 return BGRepo.I.Events;
			}
		}

			/// <summary>
    		/// <para>Gets entities in GWU_GONG_DETAIL meta count</para> 
			/// </summary>
			public static int CountEntities
			{
			 get
			 {
			 return MetaDefault.CountEntities;
			 }
			}
		#endregion

		#region Fields
/*Start block fields GWU_GONG_DETAIL*/
		
			static BGFieldEntityName _ufle12jhs77_f_name;

			/// <summary>
			/// <para>Field f_name, data type EntityName</para> 
			/// </summary>
			public static BGFieldEntityName _f_name
			{
				get
				{
                    // Each field is cached and re-resolved when null or deleted, the same way as
                    // MetaDefault. The cast throws InvalidCastException if the field with this id
                    // has a different type than expected.
                    if(_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted)
                     {
				          _ufle12jhs77_f_name = (BGFieldEntityName)MetaDefault.GetField(new BGId(5278455262657259598L, 5032991418523192240L), true);
                     } 
				return _ufle12jhs77_f_name;
				}
			}
		
			static BGFieldString _ufle12jhs77_f_wugongname;

			/// <summary>
			/// <para>Field f_wugongname, data type String</para> 
			/// </summary>
			public static BGFieldString _f_wugongname
			{
				get
				{
                    if(_ufle12jhs77_f_wugongname == null || _ufle12jhs77_f_wugongname.IsDeleted)
                     {
				          // The UL suffix selects the unsigned BGId constructor, which is needed
				          // where a half exceeds long.MaxValue. For example, 9857963098855884930
				          // is greater than 9223372036854775807.
				          _ufle12jhs77_f_wugongname = (BGFieldString)MetaDefault.GetField(new BGId(5344184041123615714UL, 9857963098855884930UL), true);
                     } 
				return _ufle12jhs77_f_wugongname;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_lv;

			/// <summary>
			/// <para>Field f_lv, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_lv
			{
				get
				{
                    if(_ufle12jhs77_f_lv == null || _ufle12jhs77_f_lv.IsDeleted)
                     {
				          _ufle12jhs77_f_lv = (BGFieldInt)MetaDefault.GetField(new BGId(5339922641033543643L, 1550048182119662724L), true);
                     } 
				return _ufle12jhs77_f_lv;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_xiulianexp;

			/// <summary>
			/// <para>Field f_xiulianexp, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_xiulianexp
			{
				get
				{
                    if(_ufle12jhs77_f_xiulianexp == null || _ufle12jhs77_f_xiulianexp.IsDeleted)
                     {
				          _ufle12jhs77_f_xiulianexp = (BGFieldInt)MetaDefault.GetField(new BGId(5090753201214434313L, 9143341187526902967L), true);
                     } 
				return _ufle12jhs77_f_xiulianexp;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_maxexp;

			/// <summary>
			/// <para>Field f_maxexp, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_maxexp
			{
				get
				{
                    if(_ufle12jhs77_f_maxexp == null || _ufle12jhs77_f_maxexp.IsDeleted)
                     {
				          _ufle12jhs77_f_maxexp = (BGFieldInt)MetaDefault.GetField(new BGId(4751218902814024737L, 4417251114540725164L), true);
                     } 
				return _ufle12jhs77_f_maxexp;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_xiulian_lvli;

			/// <summary>
			/// <para>Field f_xiulian_lvli, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_xiulian_lvli
			{
				get
				{
                    if(_ufle12jhs77_f_xiulian_lvli == null || _ufle12jhs77_f_xiulian_lvli.IsDeleted)
                     {
				          _ufle12jhs77_f_xiulian_lvli = (BGFieldInt)MetaDefault.GetField(new BGId(4846580040859966871L, 624500504175988395L), true);
                     } 
				return _ufle12jhs77_f_xiulian_lvli;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_xiulian_gengu;

			/// <summary>
			/// <para>Field f_xiulian_gengu, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_xiulian_gengu
			{
				get
				{
                    if(_ufle12jhs77_f_xiulian_gengu == null || _ufle12jhs77_f_xiulian_gengu.IsDeleted)
                     {
				          _ufle12jhs77_f_xiulian_gengu = (BGFieldInt)MetaDefault.GetField(new BGId(5710680215891734935UL, 12709737893197742736UL), true);
                     } 
				return _ufle12jhs77_f_xiulian_gengu;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_xiulian_tipo;

			/// <summary>
			/// <para>Field f_xiulian_tipo, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_xiulian_tipo
			{
				get
				{
                    if(_ufle12jhs77_f_xiulian_tipo == null || _ufle12jhs77_f_xiulian_tipo.IsDeleted)
                     {
				          _ufle12jhs77_f_xiulian_tipo = (BGFieldInt)MetaDefault.GetField(new BGId(5214797014519200379UL, 9611437861116289682UL), true);
                     } 
				return _ufle12jhs77_f_xiulian_tipo;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_xiulian_shenfa;

			/// <summary>
			/// <para>Field f_xiulian_shenfa, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_xiulian_shenfa
			{
				get
				{
                    if(_ufle12jhs77_f_xiulian_shenfa == null || _ufle12jhs77_f_xiulian_shenfa.IsDeleted)
                     {
				          _ufle12jhs77_f_xiulian_shenfa = (BGFieldInt)MetaDefault.GetField(new BGId(4895264598879600690UL, 15924551261229654461UL), true);
                     } 
				return _ufle12jhs77_f_xiulian_shenfa;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_xiulian_wuyi;

			/// <summary>
			/// <para>Field f_xiulian_wuyi, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_xiulian_wuyi
			{
				get
				{
                    if(_ufle12jhs77_f_xiulian_wuyi == null || _ufle12jhs77_f_xiulian_wuyi.IsDeleted)
                     {
				          _ufle12jhs77_f_xiulian_wuyi = (BGFieldInt)MetaDefault.GetField(new BGId(5162673165897294594L, 3797797639063935367L), true);
                     } 
				return _ufle12jhs77_f_xiulian_wuyi;
				}
			}
		
			static BGFieldFloat _ufle12jhs77_f_weili;

			/// <summary>
			/// <para>Field f_weili, data type Float</para> 
			/// </summary>
			public static BGFieldFloat _f_weili
			{
				get
				{
                    if(_ufle12jhs77_f_weili == null || _ufle12jhs77_f_weili.IsDeleted)
                     {
				          // f_weili and f_zhenqiup are the only Float fields. Their properties
				          // return float, while the other numeric properties return int.
				          _ufle12jhs77_f_weili = (BGFieldFloat)MetaDefault.GetField(new BGId(5629372095889501063UL, 9417418292723738503UL), true);
                     } 
				return _ufle12jhs77_f_weili;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_b1value;

			/// <summary>
			/// <para>Field f_b1value, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_b1value
			{
				get
				{
                    if(_ufle12jhs77_f_b1value == null || _ufle12jhs77_f_b1value.IsDeleted)
                     {
				          _ufle12jhs77_f_b1value = (BGFieldInt)MetaDefault.GetField(new BGId(5700057560340993701UL, 18286191186725771421UL), true);
                     } 
				return _ufle12jhs77_f_b1value;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_b2value;

			/// <summary>
			/// <para>Field f_b2value, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_b2value
			{
				get
				{
                    if(_ufle12jhs77_f_b2value == null || _ufle12jhs77_f_b2value.IsDeleted)
                     {
				          _ufle12jhs77_f_b2value = (BGFieldInt)MetaDefault.GetField(new BGId(4841806893750838873L, 2223957694839209133L), true);
                     } 
				return _ufle12jhs77_f_b2value;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_b3value;

			/// <summary>
			/// <para>Field f_b3value, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_b3value
			{
				get
				{
                    if(_ufle12jhs77_f_b3value == null || _ufle12jhs77_f_b3value.IsDeleted)
                     {
				          _ufle12jhs77_f_b3value = (BGFieldInt)MetaDefault.GetField(new BGId(5000917157680157395UL, 9280282314495956885UL), true);
                     } 
				return _ufle12jhs77_f_b3value;
				}
			}
		
			static BGFieldInt _ufle12jhs77_f_hp;

			/// <summary>
			/// <para>Field f_hp, data type Int</para> 
			/// </summary>
			public static BGFieldInt _f_hp
			{
				get
				{
                    if(_ufle12jhs77_f_hp == null || _ufle12jhs77_f_hp.IsDeleted)
                     {
				          _ufle12jhs77_f_hp = (BGFieldInt)MetaDefault.GetField(new BGId(5125316175755582180L, 7822137288822844299L), true);
                     } 
				return _ufle12jhs77_f_hp;
				}
			}
		
			static BGFieldFloat _ufle12jhs77_f_zhenqiup;

			/// <summary>
			/// <para>Field f_zhenqiup, data type Float</para> 
			/// </summary>
			public static BGFieldFloat _f_zhenqiup
			{
				get
				{
                    if(_ufle12jhs77_f_zhenqiup == null || _ufle12jhs77_f_zhenqiup.IsDeleted)
                     {
				          _ufle12jhs77_f_zhenqiup = (BGFieldFloat)MetaDefault.GetField(new BGId(5617344571704040457UL, 14891680977044851352UL), true);
                     } 
				return _ufle12jhs77_f_zhenqiup;
				}
			}
		#endregion


		#region Constructors
		/// <summary>
		/// The constructors are private, so entities are created only through NewEntity or the
		/// nested Factory. The first two always bind to MetaDefault.
		/// </summary>
		private M_GWuGongDetail() : base(MetaDefault) {} //default constructor

		private M_GWuGongDetail(BGId id):base(MetaDefault, id) {}//used to construct entities that already exist

        /// <summary>
        /// This overload and the next one take the meta as an argument instead of MetaDefault. They
        /// are the only ones that Factory calls.
        /// </summary>
        private M_GWuGongDetail(BGMetaEntity meta):base(meta) {} //for subclassing - construct new entity in a specific meta

		private M_GWuGongDetail(BGMetaEntity meta, BGId id):base(meta, id) {} //for subclassing - wraps existing entity(with a specifc meta and id)

		/// <summary>
		/// <para>Used by Bansheegz - don't use it in your code</para> 
		/// </summary>
	  public class Factory: EntityFactory
	  {
	      public BGEntity NewEntity(BGMetaEntity meta)
	      {
	      // Each new instance from this factory wraps a row of the given meta, which need not be
	      // MetaDefault.
	      return new M_GWuGongDetail(meta);
	      }

	      public BGEntity NewEntity(BGMetaEntity meta, BGId id)
	      {
	      return new M_GWuGongDetail(meta, id);
	      }
	  }
		#endregion
		#region GetEntities

		/// <summary>
    /// <para>Find entity in GWU_GONG_DETAIL meta by predicate that operates with entities</para> 
		/// </summary>
		/// <param name="filter">search predicate, find all if null;</param>
		/// <returns>
    /// <para>first found entity or null</para> 
    /// </returns>
		public static M_GWuGongDetail FindEntity(Predicate<M_GWuGongDetail> filter)
		{
		     // With a null filter, every entity matches, so the first entity in the meta is
		     // returned. The `as` cast yields null both when nothing matches and when the found
		     // entity is not this type.
		     return MetaDefault.FindEntity(entity=> filter==null || filter((M_GWuGongDetail)entity)) as M_GWuGongDetail;
		}

		/// <summary>
    /// <para>Find all entities in GWU_GONG_DETAIL meta by predicate that operates with entities</para> 
		/// </summary>
		/// <param name="filter">search predicate; find all if null;</param>
		/// <param name="result">output list of entities, can be null</param>
		/// <param name="sort">unsorted if null; otherwise - result sort by this comparison</param>
		/// <returns>
    /// <para>all entities in GWU_GONG_DETAIL meta with specified filtration+sorting</para> 
    /// </returns>
		///<remark>
		/// ! Result can be the same instance as parameter result - don't cleanup it;
		///</remark>
		public static List<M_GWuGongDetail> FindEntities(Predicate<M_GWuGongDetail> filter, List <M_GWuGongDetail> result = null, Comparison<M_GWuGongDetail> sort = null)
		{
		     // The caller's list is appended to and never cleared, so existing items stay in it.
		     // The same instance is returned, which is why the caller must not discard it.
		     result = result ?? new List<M_GWuGongDetail>();
		     // The buffer is cleared first so that rows left behind by an earlier call that threw
		     // cannot leak into this result.
		     _find_Entities_Result.Clear();
		     // Null filter and sort are passed through as null rather than wrapped, so the meta
		     // sees "match all" and "unsorted". Each wrapper casts, so it throws if the meta holds
		     // an entity of another type.
		     MetaDefault.FindEntities(filter==null? null: entity=> filter((M_GWuGongDetail)entity), _find_Entities_Result,  sort == null? null: (entity1, entity2) => sort((M_GWuGongDetail)entity1, (M_GWuGongDetail)entity2));
		     // With no matches, the result list is returned unchanged; it is empty only if it was
		     // empty when passed in.
		     if(_find_Entities_Result.Count != 0)
		     {
		        for(var i=0;i<_find_Entities_Result.Count;i++)
		        {
                    result.Add((M_GWuGongDetail)_find_Entities_Result[i]);
		        }
                // The buffer is cleared after copying so the static list does not keep references
                // to the entities between calls.
                _find_Entities_Result.Clear();
             }
             return result;
		}

		/// <summary>
		/// <para><![CDATA[Perform action for each entity in GWU_GONG_DETAIL meta with|without filter, with|without sort.]]></para>
		///<example>
		/// <para><![CDATA[Immediate delete of filtered entities:]]></para>
        /// <para><![CDATA[M_GWuGongDetail.ForEachEntity( e => e.Delete(), e => ..., null);]]></para>
		///</example>
		/// </summary>
		/// <param name="action">required action</param>
		/// <param name="filter">search predicate, no filtarion if null;</param>
		/// <param name="sort">no sorting if null</param>
		///<remark>
		/// ! Don't use it to fill some collection with found values - reenterable calls to this method will lead your collection to incorrect state;
		/// ! Use FindEntities(...) methods instead! 
		///</remark>
		public static void ForEachEntity(Action<M_GWuGongDetail> action, Predicate<M_GWuGongDetail> filter=null, Comparison<M_GWuGongDetail> sort = null)
		{
		     // Null filter and sort are again passed as null. The action itself is always wrapped,
		     // so a null action throws only when the first entity is reached, not at the call.
		     MetaDefault.ForEachEntity(
			    entity=> action((M_GWuGongDetail)entity), 
		     filter==null? null : entity=> filter((M_GWuGongDetail)entity),
             sort == null? null : (entity1, entity2) => sort((M_GWuGongDetail)entity1, (M_GWuGongDetail)entity2)
		     );
		}

		/// <summary>
    /// <para>Gets GWU_GONG_DETAIL entity by id. Could return null</para> 
		/// </summary>
		public static M_GWuGongDetail GetEntity(BGId entityId)
        {
           // This is a hard cast, unlike FindEntity: an entity of another type throws instead of
           // giving null. A missing id gives null.
           return (M_GWuGongDetail)MetaDefault.GetEntity(entityId);
        }

		/// <summary>
    /// <para>Gets GWU_GONG_DETAIL entity by row index. Could return null</para> 
		/// </summary>
		public static M_GWuGongDetail GetEntity(int index)
        {
           // index is a row position within this meta, not a BGId. The result follows the meta's
           // row order, which changes as rows are added or deleted.
           return (M_GWuGongDetail)MetaDefault[index];
        }

		/// <summary>
    /// <para>Gets GWU_GONG_DETAIL entity by row name. Don't use it in runtime - it's search in O(n). Using BGId is prefered. Could return null</para>
		/// </summary>
		public static M_GWuGongDetail GetEntity(string entityName)
        {
           // The search is linear in the number of rows. Duplicate names resolve to whichever row
           // the meta finds first.
           return (M_GWuGongDetail)MetaDefault.GetEntity(entityName);
        }

		/// <summary>
    /// <para>Creates new entity in GWU_GONG_DETAIL meta</para> 
		/// </summary>
		public static M_GWuGongDetail NewEntity()
        {
          // The new row is added to MetaDefault. Its field values are whatever the fields hold for
          // a fresh row until they are set.
          return (M_GWuGongDetail)MetaDefault.NewEntity();
        }
		#endregion

		#region Factories
		/// <summary>
		/// One factory instance per entity type in the repository, this type included
		/// (_factory5_PFS). Adding an entity type means adding a line here in every generated file.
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
		#endregion
}
