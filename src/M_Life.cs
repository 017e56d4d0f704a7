/*
 * Gives typed access to a three-column BGDatabase table, holding a name, an integer and a string
 * per row. Static accessors fetch the table's meta and each column by fixed BGId pairs, cache
 * them, and fetch again once a cached object reports IsDeleted. Instance properties read and write
 * those columns at base.Index. Query helpers adapt typed filters, sorts and actions to the meta's
 * BGEntity-based methods and cast the results back.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

public class M_Life : BGEntity
{
	/// <summary>
	/// Holds the meta behind MetaDefault. It is empty until first read and replaced after the
	/// cached meta is deleted.
	/// </summary>
	private static BGMetaRow _metaDefault;
	/// <summary>
	/// Column caches filled on demand by the _f_ accessors, each taken from the meta current at
	/// lookup time.
	/// </summary>
	private static BGFieldEntityName _ufle12jhs77_f_name;
	private static BGFieldInt _ufle12jhs77_f_old;
	private static BGFieldString _ufle12jhs77_f_detail;

	public static BGMetaRow MetaDefault
	{
		get
		{
			// The fixed BGId pair identifies the table. Checking IsDeleted first keeps a removed
			// meta from being returned.
			if (_metaDefault == null || _metaDefault.IsDeleted) _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(4946315815769472131uL, 10331068770980460210uL));
			return _metaDefault;
		}
	}

	public static BGRepoEvents Events => BGRepo.I.Events;

	public static int CountEntities => MetaDefault.CountEntities;

	/// <summary>
	/// Reads and writes go to the column at this entity's row index, not to fields stored on the
	/// instance.
	/// </summary>
	public string f_name { get { return _f_name[base.Index]; } set { _f_name[base.Index] = value; } }
	public int f_old { get { return _f_old[base.Index]; } set { _f_old[base.Index] = value; } }
	/// <summary>
	/// Stored in a BGFieldString column, unlike f_old, which uses BGFieldInt.
	/// </summary>
	public string f_detail { get { return _f_detail[base.Index]; } set { _f_detail[base.Index] = value; } }

	public static BGFieldEntityName _f_name
	{
		get
		{
			if (_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted) _ufle12jhs77_f_name = (BGFieldEntityName)MetaDefault.GetField(new BGId(5122072823003128221uL, 6260876767369781134uL), true);
			return _ufle12jhs77_f_name;
		}
	}

	public static BGFieldInt _f_old
	{
		get
		{
			if (_ufle12jhs77_f_old == null || _ufle12jhs77_f_old.IsDeleted) _ufle12jhs77_f_old = (BGFieldInt)MetaDefault.GetField(new BGId(5592198024823252995uL, 4049424832073692825uL), true);
			return _ufle12jhs77_f_old;
		}
	}

	public static BGFieldString _f_detail
	{
		get
		{
			// The direct cast throws InvalidCastException if the field under this id is not a
			// BGFieldString.
			if (_ufle12jhs77_f_detail == null || _ufle12jhs77_f_detail.IsDeleted) _ufle12jhs77_f_detail = (BGFieldString)MetaDefault.GetField(new BGId(5191176622156407092uL, 9819184457951360429uL), true);
			return _ufle12jhs77_f_detail;
		}
	}
	/// <summary>
	/// One static scratch list is shared by every FindEntities call on this class.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
	/// <summary>
	/// Binds to MetaDefault, while the meta-taking constructors let the Factory choose the meta.
	/// </summary>
	private M_Life()
		: base(MetaDefault)
	{
	}

	private M_Life(BGId id)
		: base(MetaDefault, id)
	{
	}

	private M_Life(BGMetaEntity meta)
		: base(meta)
	{
	}

	private M_Life(BGMetaEntity meta, BGId id)
		: base(meta, id)
	{
	}

	public static M_Life FindEntity(Predicate<M_Life> filter)
	{
		// A null filter matches every entity. The as cast yields null when nothing matches or the
		// entity is another type.
		return MetaDefault.FindEntity((BGEntity entity) => filter == null || filter((M_Life)entity)) as M_Life;
	}

	public static List<M_Life> FindEntities(Predicate<M_Life> filter, List<M_Life> result = null, Comparison<M_Life> sort = null)
	{
		// Results are appended after any existing items in a caller's list. A new list is made
		// only when none is passed.
		result = result ?? new List<M_Life>();
		// Emptied first so the scratch list contains only this call's matches.
		_find_Entities_Result.Clear();
		((BGMetaEntity)MetaDefault).FindEntities((filter == null) ? null : new Predicate<BGEntity>(
			(BGEntity e) =>
			{
				return filter((M_Life)e);
			}), _find_Entities_Result, (sort == null) ? null : new Comparison<BGEntity>(
			(BGEntity e1, BGEntity e2) =>
			{
				return sort((M_Life)e1, (M_Life)e2);
			}));
		// Each match is cast while copied. Example: one match found and an empty result list gives
		// a result of one item and an empty scratch list.
		if (_find_Entities_Result.Count > 0)
		{
			for (int i = 0; i < _find_Entities_Result.Count; i++)
			{
				result.Add((M_Life)_find_Entities_Result[i]);
			}
			_find_Entities_Result.Clear();
		}

		return result;
	}

	/// <summary>
	/// Null filter or sort arguments stay null when forwarded. The action wrapper runs for each
	/// entity the meta visits.
	/// </summary>
	public static void ForEachEntity(Action<M_Life> action, Predicate<M_Life> filter = null, Comparison<M_Life> sort = null)
	{
		((BGMetaEntity)MetaDefault).ForEachEntity(delegate(BGEntity entity)
		{
			action((M_Life)entity);
		}, (filter == null) ? ((Predicate<BGEntity>)null) : delegate(BGEntity entity)
		{
			return filter((M_Life)entity);
		}, (sort == null) ? ((Comparison<BGEntity>)null) : delegate(BGEntity e1, BGEntity e2)
		{
			return sort((M_Life)e1, (M_Life)e2);
		});
	}

	public static M_Life GetEntity(BGId entityId)
	{
		// Hard cast: another entity type throws, and a null lookup result passes through as null.
		return (M_Life)MetaDefault.GetEntity(entityId);
	}

	public static M_Life GetEntity(int index)
	{
		// Uses the meta's positional indexer with the same cast rules as the id overload.
		return (M_Life)((BGMetaEntity)MetaDefault)[index];
	}

	public static M_Life GetEntity(string entityName)
	{
		return (M_Life)MetaDefault.GetEntity(entityName);
	}

	public static M_Life NewEntity()
	{
		// The meta creates the row, and the entity it returns is cast to M_Life.
		return (M_Life)MetaDefault.NewEntity();
	}

	/// <summary>
	/// Forty-four readonly static factories, one per listed entity type, constructed during this
	/// class's static initialization.
	/// </summary>
	private static readonly BGEntity.EntityFactory _factory0_PFS = new M_ZhuJue.Factory();

	private static readonly BGEntity.EntityFactory _factory1_PFS = new M_XingNang.Factory();

	private static readonly BGEntity.EntityFactory _factory2_PFS = new M_ShangBing.Factory();

	private static readonly BGEntity.EntityFactory _factory3_PFS = new M_JSWugong.Factory();

	private static readonly BGEntity.EntityFactory _factory4_PFS = new M_GWuGong.Factory();

	private static readonly BGEntity.EntityFactory _factory5_PFS = new M_GWuGongDetail.Factory();

	private static readonly BGEntity.EntityFactory _factory6_PFS = new M_GItem.Factory();

	private static readonly BGEntity.EntityFactory _factory7_PFS = new M_GArea.Factory();

	private static readonly BGEntity.EntityFactory _factory8_PFS = new M_GNpc.Factory();

	private static readonly BGEntity.EntityFactory _factory9_PFS = new M_GNpcJiaRuTiaoJian.Factory();

	private static readonly BGEntity.EntityFactory _factory10_PFS = new M_GNpcAttribute.Factory();

	private static readonly BGEntity.EntityFactory _factory11_PFS = new M_GNpcWuGong.Factory();

	private static readonly BGEntity.EntityFactory _factory12_PFS = new M_GNpcXieDai.Factory();

	private static readonly BGEntity.EntityFactory _factory13_PFS = new M_RenWu.Factory();

	private static readonly BGEntity.EntityFactory _factory14_PFS = new M_Area.Factory();

	private static readonly BGEntity.EntityFactory _factory15_PFS = new M_QingYuan.Factory();

	private static readonly BGEntity.EntityFactory _factory16_PFS = new M_Npc.Factory();

	private static readonly BGEntity.EntityFactory _factory17_PFS = new M_JiGou.Factory();

	private static readonly BGEntity.EntityFactory _factory18_PFS = new M_Life.Factory();

	private static readonly BGEntity.EntityFactory _factory19_PFS = new M_GLianSuo.Factory();

	private static readonly BGEntity.EntityFactory _factory20_PFS = new M_GShangBing.Factory();

	private static readonly BGEntity.EntityFactory _factory21_PFS = new M_PeiFang.Factory();

	private static readonly BGEntity.EntityFactory _factory22_PFS = new M_GYaoQing.Factory();

	private static readonly BGEntity.EntityFactory _factory23_PFS = new M_JiaoXue.Factory();

	private static readonly BGEntity.EntityFactory _factory24_PFS = new M_CaiJi.Factory();

	private static readonly BGEntity.EntityFactory _factory25_PFS = new M_AttackArea.Factory();

	private static readonly BGEntity.EntityFactory _factory26_PFS = new M_Xing.Factory();

	private static readonly BGEntity.EntityFactory _factory27_PFS = new M_Ming.Factory();

	private static readonly BGEntity.EntityFactory _factory28_PFS = new M_ChuanShou.Factory();

	private static readonly BGEntity.EntityFactory _factory29_PFS = new M_Shop.Factory();

	private static readonly BGEntity.EntityFactory _factory30_PFS = new M_GWeiLi.Factory();

	private static readonly BGEntity.EntityFactory _factory31_PFS = new M_GQingJiaoPeiFang.Factory();

	private static readonly BGEntity.EntityFactory _factory32_PFS = new M_MingZi.Factory();

	private static readonly BGEntity.EntityFactory _factory33_PFS = new M_TouXiang.Factory();

	private static readonly BGEntity.EntityFactory _factory34_PFS = new M_JingMai.Factory();

	private static readonly BGEntity.EntityFactory _factory35_PFS = new M_GNPCWuGongType.Factory();

	private static readonly BGEntity.EntityFactory _factory36_PFS = new M_MuBiao.Factory();

	private static readonly BGEntity.EntityFactory _factory37_PFS = new M_ChengHao.Factory();

	private static readonly BGEntity.EntityFactory _factory38_PFS = new M_NpcGongLi.Factory();

	private static readonly BGEntity.EntityFactory _factory39_PFS = new M_XiaKeDao.Factory();

	private static readonly BGEntity.EntityFactory _factory40_PFS = new M_MenPaiInfo.Factory();

	private static readonly BGEntity.EntityFactory _factory41_PFS = new M_Ads.Factory();

	private static readonly BGEntity.EntityFactory _factory42_PFS = new M_QYTemp.Factory();

	private static readonly BGEntity.EntityFactory _factory43_PFS = new M_GCdKey.Factory();

	/// <summary>
	/// Constructs M_Life for the meta it is given, optionally with a fixed id, through the private
	/// meta-taking constructors.
	/// </summary>
	public class Factory : BGEntity.EntityFactory
	{
		public BGEntity NewEntity(BGMetaEntity meta)
		{
			return new M_Life(meta);
		}

		public BGEntity NewEntity(BGMetaEntity meta, BGId id)
		{
			return new M_Life(meta, id);
		}
	}
}
