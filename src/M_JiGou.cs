/*
 * Wraps one BGDatabase table as a typed entity class. Static accessors lazily look up the table's
 * meta and its seven columns by fixed BGId pairs, and each instance property reads or writes its
 * column at the entity's own row index. The static query helpers forward to the meta's find,
 * iterate and get methods: they wrap typed predicates and comparisons as BGEntity delegates and
 * cast the results back. Every lookup is cached in a static field and fetched again once the
 * cached object reports IsDeleted, so no set-up call is needed before first use.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

public class M_JiGou : BGEntity
{
	/// <summary>
	/// Cache behind MetaDefault. It is null until first access and is replaced whenever the cached
	/// meta has been deleted.
	/// </summary>
	private static BGMetaRow _metaDefault;
	/// <summary>
	/// Per-column caches, each filled by the matching _f_ accessor below. Each field is fetched
	/// from MetaDefault, so it belongs to whichever meta was current when it was looked up.
	/// </summary>
	private static BGFieldEntityName _ufle12jhs77_f_name;
	private static BGFieldInt _ufle12jhs77_f_liushanmenlv;
	private static BGFieldInt _ufle12jhs77_f_liushanmenexp;
	private static BGFieldInt _ufle12jhs77_f_zhuihungelv;
	private static BGFieldInt _ufle12jhs77_f_zhuihungeexp;
	private static BGFieldInt _ufle12jhs77_f_biaojulv;
	private static BGFieldInt _ufle12jhs77_f_biaojuexp;

	public static BGMetaRow MetaDefault
	{
		get
		{
			// Re-fetching when IsDeleted is set stops a meta the repository has dropped from being
			// used again. The BGId pair is a fixed key and must match the id the table is stored
			// under.
			if (_metaDefault == null || _metaDefault.IsDeleted) _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(4733238848755368294uL, 5390943560621917606uL));
			return _metaDefault;
		}
	}

	public static BGRepoEvents Events => BGRepo.I.Events;

	public static int CountEntities => MetaDefault.CountEntities;

	/// <summary>
	/// Values live in the column objects, not in this instance. Each property indexes its static
	/// column accessor with base.Index, and that accessor may re-fetch the field before the read or
	/// write happens.
	/// </summary>
	public string f_name { get { return _f_name[base.Index]; } set { _f_name[base.Index] = value; } }
	public int f_liushanmenlv { get { return _f_liushanmenlv[base.Index]; } set { _f_liushanmenlv[base.Index] = value; } }
	public int f_liushanmenexp { get { return _f_liushanmenexp[base.Index]; } set { _f_liushanmenexp[base.Index] = value; } }
	public int f_zhuihungelv { get { return _f_zhuihungelv[base.Index]; } set { _f_zhuihungelv[base.Index] = value; } }
	public int f_zhuihungeexp { get { return _f_zhuihungeexp[base.Index]; } set { _f_zhuihungeexp[base.Index] = value; } }
	public int f_biaojulv { get { return _f_biaojulv[base.Index]; } set { _f_biaojulv[base.Index] = value; } }
	public int f_biaojuexp { get { return _f_biaojuexp[base.Index]; } set { _f_biaojuexp[base.Index] = value; } }

	public static BGFieldEntityName _f_name
	{
		get
		{
			// GetField is called with true as its second argument, and the result is cast to the
			// expected field type. A field of another type stored under this id therefore makes
			// the cast throw InvalidCastException, while a null result stays null.
			if (_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted) _ufle12jhs77_f_name = (BGFieldEntityName)MetaDefault.GetField(new BGId(5035895434148485878uL, 12625300136127210388uL), true);
			return _ufle12jhs77_f_name;
		}
	}

	public static BGFieldInt _f_liushanmenlv
	{
		get
		{
			if (_ufle12jhs77_f_liushanmenlv == null || _ufle12jhs77_f_liushanmenlv.IsDeleted) _ufle12jhs77_f_liushanmenlv = (BGFieldInt)MetaDefault.GetField(new BGId(5063130827974716523L, 3254156048242844817L), true);
			return _ufle12jhs77_f_liushanmenlv;
		}
	}

	public static BGFieldInt _f_liushanmenexp
	{
		get
		{
			if (_ufle12jhs77_f_liushanmenexp == null || _ufle12jhs77_f_liushanmenexp.IsDeleted) _ufle12jhs77_f_liushanmenexp = (BGFieldInt)MetaDefault.GetField(new BGId(4763309161676056671L, 7730358247363048127L), true);
			return _ufle12jhs77_f_liushanmenexp;
		}
	}

	public static BGFieldInt _f_zhuihungelv
	{
		get
		{
			if (_ufle12jhs77_f_zhuihungelv == null || _ufle12jhs77_f_zhuihungelv.IsDeleted) _ufle12jhs77_f_zhuihungelv = (BGFieldInt)MetaDefault.GetField(new BGId(5211515254163165475uL, 18429530744624224654uL), true);
			return _ufle12jhs77_f_zhuihungelv;
		}
	}

	public static BGFieldInt _f_zhuihungeexp
	{
		get
		{
			if (_ufle12jhs77_f_zhuihungeexp == null || _ufle12jhs77_f_zhuihungeexp.IsDeleted) _ufle12jhs77_f_zhuihungeexp = (BGFieldInt)MetaDefault.GetField(new BGId(4640103628025251968uL, 14731150766316485292uL), true);
			return _ufle12jhs77_f_zhuihungeexp;
		}
	}

	public static BGFieldInt _f_biaojulv
	{
		get
		{
			if (_ufle12jhs77_f_biaojulv == null || _ufle12jhs77_f_biaojulv.IsDeleted) _ufle12jhs77_f_biaojulv = (BGFieldInt)MetaDefault.GetField(new BGId(4802445698144603206uL, 15013616894719336620uL), true);
			return _ufle12jhs77_f_biaojulv;
		}
	}

	public static BGFieldInt _f_biaojuexp
	{
		get
		{
			// Same lazy pattern as the other columns. Renaming the property alone leaves the
			// stored field id, and so the data it reaches, unchanged.
			if (_ufle12jhs77_f_biaojuexp == null || _ufle12jhs77_f_biaojuexp.IsDeleted) _ufle12jhs77_f_biaojuexp = (BGFieldInt)MetaDefault.GetField(new BGId(5137541973158904398uL, 10416958549233200785uL), true);
			return _ufle12jhs77_f_biaojuexp;
		}
	}
	/// <summary>
	/// Scratch list for FindEntities. It is static, so every call on this class reuses the same
	/// instance.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
	/// <summary>
	/// The parameterless and id-only constructors bind to MetaDefault. The two meta-taking forms
	/// are the ones the nested Factory calls.
	/// </summary>
	private M_JiGou()
		: base(MetaDefault)
	{
	}

	private M_JiGou(BGId id)
		: base(MetaDefault, id)
	{
	}

	private M_JiGou(BGMetaEntity meta)
		: base(meta)
	{
	}

	private M_JiGou(BGMetaEntity meta, BGId id)
		: base(meta, id)
	{
	}

	public static M_JiGou FindEntity(Predicate<M_JiGou> filter)
	{
		// A null filter makes the wrapped predicate return true, so any entity matches. The as
		// cast turns a no-match null, or an entity of another type, into null instead of throwing.
		return MetaDefault.FindEntity((BGEntity entity) => filter == null || filter((M_JiGou)entity)) as M_JiGou;
	}

	public static List<M_JiGou> FindEntities(Predicate<M_JiGou> filter, List<M_JiGou> result = null, Comparison<M_JiGou> sort = null)
	{
		// Matches are appended to a caller-supplied list, so items already in it stay. Without a
		// list, a new one is created and returned.
		result = result ?? new List<M_JiGou>();
		// Clearing first makes the scratch list hold only this call's matches.
		_find_Entities_Result.Clear();
		((BGMetaEntity)MetaDefault).FindEntities((filter == null) ? null : new Predicate<BGEntity>(
			(BGEntity e) =>
			{
				return filter((M_JiGou)e);
			}), _find_Entities_Result, (sort == null) ? null : new Comparison<BGEntity>(
			(BGEntity e1, BGEntity e2) =>
			{
				return sort((M_JiGou)e1, (M_JiGou)e2);
			}));
		// Copies each match with a cast, then clears the scratch list so it keeps no references
		// between calls. Example: with two items already in result and three matches, result ends
		// with five items and the scratch list ends empty.
		if (_find_Entities_Result.Count > 0)
		{
			for (int i = 0; i < _find_Entities_Result.Count; i++)
			{
				result.Add((M_JiGou)_find_Entities_Result[i]);
			}
			_find_Entities_Result.Clear();
		}

		return result;
	}

	/// <summary>
	/// Filter and sort are wrapped only when non-null, so a null passes straight through to the
	/// meta's ForEachEntity. The action is always wrapped and runs once for each entity the meta
	/// visits.
	/// </summary>
	public static void ForEachEntity(Action<M_JiGou> action, Predicate<M_JiGou> filter = null, Comparison<M_JiGou> sort = null)
	{
		((BGMetaEntity)MetaDefault).ForEachEntity(delegate(BGEntity entity)
		{
			action((M_JiGou)entity);
		}, (filter == null) ? ((Predicate<BGEntity>)null) : delegate(BGEntity entity)
		{
			return filter((M_JiGou)entity);
		}, (sort == null) ? ((Comparison<BGEntity>)null) : delegate(BGEntity e1, BGEntity e2)
		{
			return sort((M_JiGou)e1, (M_JiGou)e2);
		});
	}

	public static M_JiGou GetEntity(BGId entityId)
	{
		// Direct cast: a non-null entity of another type throws, while a null result stays null.
		return (M_JiGou)MetaDefault.GetEntity(entityId);
	}

	public static M_JiGou GetEntity(int index)
	{
		// Positional lookup through the meta's indexer, with the same direct cast as the id
		// overload.
		return (M_JiGou)((BGMetaEntity)MetaDefault)[index];
	}

	public static M_JiGou GetEntity(string entityName)
	{
		return (M_JiGou)MetaDefault.GetEntity(entityName);
	}

	public static M_JiGou NewEntity()
	{
		// The row is created by the meta rather than by a constructor here, and the returned
		// entity is cast to this type.
		return (M_JiGou)MetaDefault.NewEntity();
	}

	/// <summary>
	/// Each of these 44 readonly static fields constructs a factory for one entity type when this
	/// class's static fields are initialized.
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
	/// Builds M_JiGou instances for whatever meta it is handed, so the meta argument, not
	/// MetaDefault, decides which meta the new entity is bound to.
	/// </summary>
	public class Factory : BGEntity.EntityFactory
	{
		public BGEntity NewEntity(BGMetaEntity meta)
		{
			return new M_JiGou(meta);
		}

		public BGEntity NewEntity(BGMetaEntity meta, BGId id)
		{
			return new M_JiGou(meta, id);
		}
	}
}
