/*
 * Wraps one table of a BGDatabase repository as a typed entity with four columns: an entity name,
 * a second string, and two enum columns read as MenPai and DiWei. The table meta and each column
 * object are found by fixed ids on first use, cached in statics, and fetched again once the cached
 * object reports IsDeleted. Instance properties read and write the column stores at the entity's
 * Index. Static helpers wrap the untyped meta queries by casting predicates, comparisons and
 * results to M_ChuanShou. The nested Factory lets the repository build instances through the
 * private constructors.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

	//This class is auto-generated, don't modify it.
	public class M_ChuanShou : BGEntity
	{

		#region Data

		static BGMetaRow _metaDefault;
		public static BGMetaRow MetaDefault
		{
			get {
				// The lookup is repeated when the cached meta is null or deleted, so a meta
				// removed or replaced in the repository is not returned again.
				if(_metaDefault==null || _metaDefault.IsDeleted) _metaDefault=  BGRepo.I.GetMeta<BGMetaRow>(new BGId(5087731508981480885, 17250600510941751733));
				return _metaDefault;
			}

		}

		/// <summary>
		/// Exposes the same event hub as BGRepo.I; subscribing here is the same as subscribing on
		/// the repository.
		/// </summary>
		public static BGRepoEvents Events => BGRepo.I.Events;
		public static int CountEntities => MetaDefault.CountEntities;

		public string f_name
		{
			// Column values live in the field object, not in the entity, so each accessor indexes
			// the shared column store by this entity's row Index.
			get => _f_name[Index];
			set => _f_name[Index] = value;
		}

		public string f_mijiname
		{
			get => _f_mijiname[Index];
			set => _f_mijiname[Index] = value;
		}

		public MenPai f_menpai
		{
			// The enum field stores a general Enum, so the getter casts to MenPai; a stored value
			// of another enum type would fail this cast.
			get => (MenPai)_f_menpai[Index];
			set => _f_menpai[Index] = value;
		}

		public DiWei f_diwei
		{
			get => (DiWei)_f_diwei[Index];
			set => _f_diwei[Index] = value;
		}

		/// <summary>
		/// Scratch list shared by every FindEntities call; it is cleared before the meta query and
		/// again after copying, so it holds no entities between calls.
		/// </summary>
		static readonly List<BGEntity> _find_Entities_Result= new List<BGEntity>();

		/// <summary>
		/// Same caching rule as MetaDefault: the field is fetched by id from the meta on first use
		/// and again whenever the cached field is deleted, and the result is cast to the expected
		/// field type.
		/// </summary>
		public static BGFieldEntityName _f_name=> _ufle12jhs77_f_name!=null && !_ufle12jhs77_f_name.IsDeleted ? _ufle12jhs77_f_name: _ufle12jhs77_f_name=(BGFieldEntityName)MetaDefault.GetField(new BGId(5484164386635535446,512127851627355801), true);
		static BGFieldEntityName _ufle12jhs77_f_name;

		public static BGFieldString _f_mijiname=> _ufle12jhs77_f_mijiname!=null && !_ufle12jhs77_f_mijiname.IsDeleted ? _ufle12jhs77_f_mijiname: _ufle12jhs77_f_mijiname=(BGFieldString)MetaDefault.GetField(new BGId(5115848690114567343,2278196014620550789), true);
		static BGFieldString _ufle12jhs77_f_mijiname;

		public static BGFieldEnum _f_menpai=> _ufle12jhs77_f_menpai!=null && !_ufle12jhs77_f_menpai.IsDeleted ? _ufle12jhs77_f_menpai: _ufle12jhs77_f_menpai=(BGFieldEnum)MetaDefault.GetField(new BGId(4964741430018233887,9080032473684236210), true);
		static BGFieldEnum _ufle12jhs77_f_menpai;

		public static BGFieldEnum _f_diwei=> _ufle12jhs77_f_diwei!=null && !_ufle12jhs77_f_diwei.IsDeleted ? _ufle12jhs77_f_diwei: _ufle12jhs77_f_diwei=(BGFieldEnum)MetaDefault.GetField(new BGId(4903892627471073202,5983854757282718346), true);
		static BGFieldEnum _ufle12jhs77_f_diwei;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructors are private, so outside code gets instances through NewEntity or the nested
		/// Factory.
		/// </summary>
		M_ChuanShou():base(MetaDefault){}
		M_ChuanShou(BGId id):base(MetaDefault,id){}
		M_ChuanShou(BGMetaEntity meta):base(meta){}
		M_ChuanShou(BGMetaEntity meta, BGId id):base(meta,id){}


		#endregion
		#region Static

		public static M_ChuanShou FindEntity(Predicate<M_ChuanShou> filter)
		{
			// A null filter is turned into a predicate that accepts every entity; the as-cast
			// yields null when nothing matches.
			return MetaDefault.FindEntity(entity => filter==null || filter((M_ChuanShou)entity)) as M_ChuanShou;
		}

		public static List<M_ChuanShou> FindEntities(Predicate<M_ChuanShou> filter, List<M_ChuanShou> result=null, Comparison<M_ChuanShou> sort = null)
		{
			// Results are appended, not replaced: a caller list holding 2 entries with 3 matches
			// comes back with 5.
			if(result==null) result=new List<M_ChuanShou>();
			_find_Entities_Result.Clear();

			// Null filter or sort are passed on as null rather than wrapped, leaving the choice of
			// unfiltered or unsorted behaviour to the meta.
			MetaDefault.FindEntities(filter==null? (Predicate<BGEntity>)null: e => filter((M_ChuanShou)e), _find_Entities_Result, sort==null? (Comparison<BGEntity>)null: (e1, e2) => sort((M_ChuanShou)e1, (M_ChuanShou)e2) );

			if(_find_Entities_Result.Count>0)
			{
				for(var i=0;i<_find_Entities_Result.Count;i++)result.Add((M_ChuanShou)(_find_Entities_Result[i]));
				_find_Entities_Result.Clear();
			}

			return result;
		}

		public static void ForEachEntity(Action<M_ChuanShou> action, Predicate<M_ChuanShou> filter=null, Comparison<M_ChuanShou> sort = null)
		{
			  // The action is wrapped without a null check, so it must be non-null whenever any
			  // entity is visited.
			  MetaDefault.ForEachEntity(entity => action((M_ChuanShou)entity), filter==null? (Predicate<BGEntity>)null: entity => filter((M_ChuanShou)entity), sort==null? (Comparison<BGEntity>)null: (e1, e2) => sort((M_ChuanShou)e1, (M_ChuanShou)e2) );
		}

		public static M_ChuanShou GetEntity(BGId entityId)
		{
			// A direct cast, so an entity of another class would throw, while a null result stays
			// null.
			return (M_ChuanShou)MetaDefault.GetEntity(entityId);
		}

		public static M_ChuanShou GetEntity(int index)
		{
			return (M_ChuanShou)MetaDefault[index];
		}

		public static M_ChuanShou GetEntity(string entityName)
		{
			return (M_ChuanShou)MetaDefault.GetEntity(entityName);
		}

		public static M_ChuanShou NewEntity()
		{
			// The cast holds only when the meta creates M_ChuanShou objects, such as those built
			// by the nested Factory.
			return (M_ChuanShou)MetaDefault.NewEntity();
		}
		#endregion
		#region Factory

		//A factory for new entities
		public class Factory : EntityFactory
		{ 
			public BGEntity NewEntity(BGMetaEntity meta)
			{
				// Used when the repository builds a row without a given id; the overload below
				// keeps an existing BGId.
				return new M_ChuanShou(meta);
			}

			public BGEntity NewEntity(BGMetaEntity meta, BGId id)
			{
				return new M_ChuanShou(meta, id);
			}
		}
		#endregion

		/// <summary>
		/// Each of these static fields creates one factory instance of a listed entity class when
		/// this class's static fields are initialised.
		/// </summary>
		static readonly M_ZhuJue.Factory _factory0_PFS= new M_ZhuJue.Factory();

		static readonly M_XingNang.Factory _factory1_PFS= new M_XingNang.Factory();

		static readonly M_ShangBing.Factory _factory2_PFS= new M_ShangBing.Factory();

		static readonly M_JSWugong.Factory _factory3_PFS= new M_JSWugong.Factory();

		static readonly M_GWuGong.Factory _factory4_PFS= new M_GWuGong.Factory();

		static readonly M_GWuGongDetail.Factory _factory5_PFS= new M_GWuGongDetail.Factory();

		static readonly M_GItem.Factory _factory6_PFS= new M_GItem.Factory();

		static readonly M_GArea.Factory _factory7_PFS= new M_GArea.Factory();

		static readonly M_GNpc.Factory _factory8_PFS= new M_GNpc.Factory();

		static readonly M_GNpcJiaRuTiaoJian.Factory _factory9_PFS= new M_GNpcJiaRuTiaoJian.Factory();

		static readonly M_GNpcAttribute.Factory _factory10_PFS= new M_GNpcAttribute.Factory();

		static readonly M_GNpcWuGong.Factory _factory11_PFS= new M_GNpcWuGong.Factory();

		static readonly M_GNpcXieDai.Factory _factory12_PFS= new M_GNpcXieDai.Factory();

		static readonly M_RenWu.Factory _factory13_PFS= new M_RenWu.Factory();

		static readonly M_Area.Factory _factory14_PFS= new M_Area.Factory();

		static readonly M_QingYuan.Factory _factory15_PFS= new M_QingYuan.Factory();

		static readonly M_Npc.Factory _factory16_PFS= new M_Npc.Factory();

		static readonly M_JiGou.Factory _factory17_PFS= new M_JiGou.Factory();

		static readonly M_Life.Factory _factory18_PFS= new M_Life.Factory();

		static readonly M_GLianSuo.Factory _factory19_PFS= new M_GLianSuo.Factory();

		static readonly M_GShangBing.Factory _factory20_PFS= new M_GShangBing.Factory();

		static readonly M_PeiFang.Factory _factory21_PFS= new M_PeiFang.Factory();

		static readonly M_GYaoQing.Factory _factory22_PFS= new M_GYaoQing.Factory();

		static readonly M_JiaoXue.Factory _factory23_PFS= new M_JiaoXue.Factory();

		static readonly M_CaiJi.Factory _factory24_PFS= new M_CaiJi.Factory();

		static readonly M_AttackArea.Factory _factory25_PFS= new M_AttackArea.Factory();

		static readonly M_Xing.Factory _factory26_PFS= new M_Xing.Factory();

		static readonly M_Ming.Factory _factory27_PFS= new M_Ming.Factory();

		static readonly M_ChuanShou.Factory _factory28_PFS= new M_ChuanShou.Factory();

		static readonly M_Shop.Factory _factory29_PFS= new M_Shop.Factory();

		static readonly M_GWeiLi.Factory _factory30_PFS= new M_GWeiLi.Factory();

		static readonly M_GQingJiaoPeiFang.Factory _factory31_PFS= new M_GQingJiaoPeiFang.Factory();

		static readonly M_MingZi.Factory _factory32_PFS= new M_MingZi.Factory();

		static readonly M_TouXiang.Factory _factory33_PFS= new M_TouXiang.Factory();

		static readonly M_JingMai.Factory _factory34_PFS= new M_JingMai.Factory();

		static readonly M_GNPCWuGongType.Factory _factory35_PFS= new M_GNPCWuGongType.Factory();

		static readonly M_MuBiao.Factory _factory36_PFS= new M_MuBiao.Factory();

		static readonly M_ChengHao.Factory _factory37_PFS= new M_ChengHao.Factory();

		static readonly M_NpcGongLi.Factory _factory38_PFS= new M_NpcGongLi.Factory();

		static readonly M_XiaKeDao.Factory _factory39_PFS= new M_XiaKeDao.Factory();

		static readonly M_MenPaiInfo.Factory _factory40_PFS= new M_MenPaiInfo.Factory();

		static readonly M_Ads.Factory _factory41_PFS= new M_Ads.Factory();

		static readonly M_QYTemp.Factory _factory42_PFS= new M_QYTemp.Factory();

		static readonly M_GCdKey.Factory _factory43_PFS= new M_GCdKey.Factory();
	}
