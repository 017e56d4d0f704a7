/*
 * Wraps one row type of a BGDatabase table as a typed entity class with three fields, reached
 * through static accessors that look up the table meta and each field in BGRepo.I by fixed BGId
 * values and cache them. Instance properties read and write field storage at the entity's Index,
 * so a row's values live in the field objects rather than in the instance. Static query helpers
 * forward to MetaDefault and cast each BGEntity result to M_GNPCWuGongType. The nested Factory
 * creates instances through the private constructors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

public class M_GNPCWuGongType : BGEntity
{
	//--------------- Default

	static BGMetaRow _metaDefault;
	/// <summary>
	/// Looked up on first use, and again whenever the cached meta is null or reports IsDeleted, so
	/// a removed or reloaded table is found afresh by _metaDefaultId instead of being served stale.
	/// </summary>
	public static new BGMetaRow MetaDefault => _metaDefault!=null && !_metaDefault.IsDeleted ? _metaDefault : (_metaDefault = BGRepo.I.GetMeta<BGMetaRow>(_metaDefaultId));

	/// <summary>
	/// Forwards to the repository-wide event hub, so it is not limited to this table.
	/// </summary>
	public static BGRepoEvents Events => BGRepo.I.Events;
	
	/// <summary>
	/// Hides the base member and counts the rows of MetaDefault as currently resolved.
	/// </summary>
	public static new int CountEntities => MetaDefault.CountEntities;

	public string f_name
	{
		// Index is this entity's row position in its meta, and the value is read from the field's
		// storage at that position.
		get => _f_name[Index];
		set => _f_name[Index] = value;
	}

	public NPC_WuGongType f_type
	{
		// The field stores an enum value, and the cast turns it into NPC_WuGongType on read, while
		// the setter passes the typed value straight through.
		get => (NPC_WuGongType)_f_type[Index];
		set => _f_type[Index] = value;
	}

	public string f_wugongname
	{
		get => _f_wugongname[Index];
		set => _f_wugongname[Index] = value;
	}

	/// <summary>
	/// Follows the same lazy pattern as MetaDefault: the field is fetched from the meta by its
	/// BGId, cast, cached, and fetched again if the cached one was deleted. The explicit cast
	/// throws if the field found has a different type.
	/// </summary>
	public static BGFieldEntityName _f_name => _ufle12jhs77_f_name!=null && !_ufle12jhs77_f_name.IsDeleted ? _ufle12jhs77_f_name :(_ufle12jhs77_f_name = (BGFieldEntityName)MetaDefault.GetField(_ufle12jhs77_f_name_typeId, true));
	static BGFieldEntityName _ufle12jhs77_f_name;
	static BGId _ufle12jhs77_f_name_typeId = new BGId(5189248714863867499ul, 16486851236421948076ul);

	public static BGFieldEnum _f_type => _ufle12jhs77_f_type!=null && !_ufle12jhs77_f_type.IsDeleted ? _ufle12jhs77_f_type :(_ufle12jhs77_f_type = (BGFieldEnum)MetaDefault.GetField(_ufle12jhs77_f_type_typeId, true));
	static BGFieldEnum _ufle12jhs77_f_type;
	static BGId _ufle12jhs77_f_type_typeId = new BGId(4927192746358594364ul, 4394124335537588384ul);

	public static BGFieldString _f_wugongname => _ufle12jhs77_f_wugongname!=null && !_ufle12jhs77_f_wugongname.IsDeleted ? _ufle12jhs77_f_wugongname :(_ufle12jhs77_f_wugongname = (BGFieldString)MetaDefault.GetField(_ufle12jhs77_f_wugongname_typeId, true));
	static BGFieldString _ufle12jhs77_f_wugongname;
	static BGId _ufle12jhs77_f_wugongname_typeId = new BGId(5753760033206007504ul, 14549023813429692074ul);

	/// <summary>
	/// The constructors are private, so outside code gets entities through NewEntity or the Factory
	/// below. The forms without a meta bind to MetaDefault.
	/// </summary>
	private M_GNPCWuGongType() : base(MetaDefault) {}
	private M_GNPCWuGongType(BGId id) : base(MetaDefault, id) {}
	private M_GNPCWuGongType(BGMetaEntity meta) : base(meta) {}
	private M_GNPCWuGongType(BGMetaEntity meta, BGId id) : base(meta, id) {}

    #region IEnumerable
    public new static M_GNPCWuGongType FindEntity(Predicate<M_GNPCWuGongType> filter)
    {
        // A null filter matches every entity, and the as cast yields null when nothing matches.
        return MetaDefault.FindEntity(entity => filter == null || filter((M_GNPCWuGongType)entity)) as M_GNPCWuGongType;
    }

    /// <summary>search entity. it is slow. </summary>
    public static List<M_GNPCWuGongType> FindEntities(Predicate<M_GNPCWuGongType> filter, List<M_GNPCWuGongType> result = null, Comparison<M_GNPCWuGongType> sort = null)
    {
        // Matches are appended to the list the caller passes in, which is not cleared first, or to
        // a new list when none is given.
        result = result ?? new List<M_GNPCWuGongType>();
        // The shared static buffer is cleared before use and again after copying, so it keeps no
        // entity references between calls. With zero matches it stays empty and result comes back
        // unchanged.
        _find_Entities_Result.Clear();
        MetaDefault.FindEntities(filter==null ? null : e=>filter((M_GNPCWuGongType)e), _find_Entities_Result, sort == null ? (Comparison<BGEntity>)null : (e1, e2) => sort((M_GNPCWuGongType)e1, (M_GNPCWuGongType)e2));
        var count = _find_Entities_Result.Count;
        if (count != 0)
        {
            for (var i = 0; i < count; i++)
                result.Add((M_GNPCWuGongType)_find_Entities_Result[i]);
            _find_Entities_Result.Clear();
        }
        return result;
    }

    /// <summary>
    /// enumerate over all entities that match filter criteria. Both action, filter and sort are optional
    /// <para/> can be seen as replacement of: IEnumerable.OrderBy().Where().ForEach() // but probably faster and does not allocate memory
    /// </summary>
    public static void ForEachEntity(Action<M_GNPCWuGongType> action, Predicate<M_GNPCWuGongType> filter = null, Comparison<M_GNPCWuGongType> sort = null)
    {
        // Filter and sort are wrapped only when they are given; otherwise null is passed through
        // to the meta.
        MetaDefault.ForEachEntity(entity=>action((M_GNPCWuGongType)entity), filter==null ? (Predicate<BGEntity>)null : entity=>filter((M_GNPCWuGongType)entity), sort==null?(Comparison<BGEntity>)null: (e1, e2)=>sort((M_GNPCWuGongType)e1, (M_GNPCWuGongType)e2));
    }

    /// <summary> 
    /// basically, MetaDefault.GetEntity(id)
    /// <para/> entity should exists
    /// </summary>
    public static M_GNPCWuGongType GetEntity(BGId entityId)
    {
        return (M_GNPCWuGongType)MetaDefault.GetEntity(entityId);
    }	
    /// <summary>(it is slow!): iterates over whole collection to find entity with specified index. 
    /// <para/>ineffective, if you need it often, do something like this:
    /// <para/>var entities = MetaClassName.Entities.ToArray();
    /// <para/>var myEntity = entities[index];
    /// </summary>
    public static M_GNPCWuGongType GetEntity(int index)
    {
        return (M_GNPCWuGongType)MetaDefault[index];
    }
    /// <summary>
    /// Get entity by name. <para/>Name is a value of field of type BGFieldEntityName with UniqueValues and NonEmptyValue modifiers set. <para/>
    /// Basically, this code is equal to MetaDefaul.GetEntity(fieldNameValue) <para/>
    /// if modifiers are not set or no such field exists - return null
    /// </summary>
    public static M_GNPCWuGongType GetEntity(string entityName)
    {
        return (M_GNPCWuGongType)MetaDefault.GetEntity(entityName);
    }
    /// <summary> Create new entity with default id
    /// </summary>
    public static M_GNPCWuGongType NewEntity()
    {
        return (M_GNPCWuGongType)MetaDefault.NewEntity();
    }
	/// <summary>
	/// Scratch list reused by FindEntities so that no BGEntity list is allocated on each call.
	/// </summary>
	static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();

    #endregion	

	/// <summary>
	/// These static fields each construct the Factory of a listed entity class, this class's own at
	/// _factory35_PFS, when this class's static fields are initialized.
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
	/// Implements EntityFactory by calling the private constructors, which lets instances of this
	/// class be created for a given meta, with or without a given id.
	/// </summary>
	public class Factory : EntityFactory {
		public BGEntity NewEntity(BGMetaEntity meta) {
			return new M_GNPCWuGongType(meta);
		}
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) {
			return new M_GNPCWuGongType(meta, id);
		}
	}
	/// <summary>
	/// Fixed identifier of the table meta this class wraps. MetaDefault reads it only on access, so
	/// declaring it after the other static fields is harmless, because the factory fields above
	/// never touch MetaDefault.
	/// </summary>
	static BGId _metaDefaultId = new BGId(4735736237765326028ul, 6322319665717573011ul);

}
