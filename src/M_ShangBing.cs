/*
 * Gives typed access to one BGDatabase table and its rows. Static getters find the table meta and
 * each column field by a fixed BGId, cache them, and look them up again once the cached object
 * reports IsDeleted. Each instance property reads or writes its column at the row's Index. The
 * find helpers pass casting lambdas to the meta and copy the results back as M_ShangBing. The
 * nested Factory builds instances from a given meta, so row objects can be created while the
 * constructors stay private.
 */
using System;
using BansheeGz.BGDatabase;
using System.Collections.Generic;

public class M_ShangBing : BGEntity
{
    #region -------------  Meta fields & properties

    private static BGMetaRow _metaDefault;
    public static BGMetaRow MetaDefault
    {
        get
        {
            // The cache is refreshed when it is empty or when the cached meta has been deleted, so
            // a lookup after the repository reloads points at the new meta rather than a stale
            // one.
            if (_metaDefault == null || _metaDefault.IsDeleted)
            {
                _metaDefault   = BGRepo.I.GetMeta<BGMetaRow>(new BGId(4786560249399613328u, 1282462320047406269u));
            }
            return _metaDefault;
        }
    }
    /// <summary>
    /// Passes straight through to the repository's event hub and is not limited to this table.
    /// </summary>
    public static BGRepoEvents Events => BGRepo.I.Events;
    
    /// <summary>
    /// Reads MetaDefault on each access, so the count follows the current meta after a reload.
    /// </summary>
    public static int CountEntities => MetaDefault.CountEntities;
    
    #endregion
    
    #region -------------  Fields and properties

    
    /// <summary>
    /// Values are stored per column, not per object: this reads and writes slot Index of the
    /// _f_name field, so two wrappers with the same Index see the same value.
    /// </summary>
    public string f_name
    {
        set => _f_name[Index] = value;
        get => _f_name[Index];
    }

    public string f_mingcheng
    {
        set => _f_mingcheng[Index] = value;
        get => _f_mingcheng[Index];
    }

    public int f_nianxian
    {
        set => _f_nianxian[Index] = value;
        get => _f_nianxian[Index];
    }

    /// <summary>
    /// The getter casts the stored value back to ShangBingType. The setter hands the enum to the
    /// field as it is.
    /// </summary>
    public ShangBingType f_type
    {
        set => _f_type[Index] = value;
        get => (ShangBingType) _f_type[Index];
    }

    /// <summary>
    /// Reads and writes the boolean column at this row's Index, like the other properties.
    /// </summary>
    public bool f_iscure
    {
        set => _f_iscure[Index] = value;
        get => _f_iscure[Index];
    }

    /// <summary>
    /// Stored in an enum field and cast back to ShangBingBuWei on read.
    /// </summary>
    public ShangBingBuWei f_buwei
    {
        set => _f_buwei[Index] = value;
        get => (ShangBingBuWei) _f_buwei[Index];
    }

    /// <summary>
    /// Stored in an enum field and cast back to ShangBingChengDu on read.
    /// </summary>
    public ShangBingChengDu f_chengdu
    {
        set => _f_chengdu[Index] = value;
        get => (ShangBingChengDu) _f_chengdu[Index];
    }

    public int f_value1
    {
        set => _f_value1[Index] = value;
        get => _f_value1[Index];
    }

    public int f_value2
    {
        set => _f_value2[Index] = value;
        get => _f_value2[Index];
    }

    /// <summary>
    /// Each column getter below follows the same pattern: cache the field object, and fetch it
    /// again from MetaDefault by its fixed BGId when the cache is null or deleted. This cache is
    /// checked on its own, apart from the meta cache.
    /// </summary>
    private static BGFieldEntityName _ufle12jhs77_f_name;
    /// <summary>
    /// Typed as BGFieldEntityName, so this column holds the entity name that GetEntity(string)
    /// looks up.
    /// </summary>
    public static BGFieldEntityName _f_name
    {get
    {
        if (_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted)
        {
            _ufle12jhs77_f_name = (BGFieldEntityName) MetaDefault.GetField(new BGId(5758070277806058144u,11128001998419421607u), true); //f_name
        }
        return _ufle12jhs77_f_name;
    }}


    private static BGFieldString _ufle12jhs77_f_mingcheng;
    public static BGFieldString _f_mingcheng
    {get
    {
        if (_ufle12jhs77_f_mingcheng == null || _ufle12jhs77_f_mingcheng.IsDeleted)
        {
            _ufle12jhs77_f_mingcheng = (BGFieldString) MetaDefault.GetField(new BGId(4677761471569169202u,2181753910183584897u), true); //f_mingcheng
        }
        return _ufle12jhs77_f_mingcheng;
    }}


    private static BGFieldInt _ufle12jhs77_f_nianxian;
    public static BGFieldInt _f_nianxian
    {get
    {
        if (_ufle12jhs77_f_nianxian == null || _ufle12jhs77_f_nianxian.IsDeleted)
        {
            _ufle12jhs77_f_nianxian = (BGFieldInt) MetaDefault.GetField(new BGId(5085790709599177261u,2628725890757095837u), true); //f_nianxian
        }
        return _ufle12jhs77_f_nianxian;
    }}


    private static BGFieldEnum _ufle12jhs77_f_type;
    /// <summary>
    /// The field is held as a plain BGFieldEntity-typed BGFieldEnum, so f_type must cast each value
    /// it reads.
    /// </summary>
    public static BGFieldEnum _f_type
    {get
    {
        if (_ufle12jhs77_f_type == null || _ufle12jhs77_f_type.IsDeleted)
        {
            _ufle12jhs77_f_type = (BGFieldEnum) MetaDefault.GetField(new BGId(5252269721285490118u,16614148544941256081u), true); //f_type
        }
        return _ufle12jhs77_f_type;
    }}


    private static BGFieldBool _ufle12jhs77_f_iscure;
    public static BGFieldBool _f_iscure
    {get
    {
        if (_ufle12jhs77_f_iscure == null || _ufle12jhs77_f_iscure.IsDeleted)
        {
            _ufle12jhs77_f_iscure = (BGFieldBool) MetaDefault.GetField(new BGId(5109604864673504114u,10598628066237885851u), true); //f_iscure
        }
        return _ufle12jhs77_f_iscure;
    }}


    private static BGFieldEnum _ufle12jhs77_f_buwei;
    public static BGFieldEnum _f_buwei
    {get
    {
        if (_ufle12jhs77_f_buwei == null || _ufle12jhs77_f_buwei.IsDeleted)
        {
            _ufle12jhs77_f_buwei = (BGFieldEnum) MetaDefault.GetField(new BGId(5260593347121036173u,8133893911194046885u), true); //f_buwei
        }
        return _ufle12jhs77_f_buwei;
    }}


    private static BGFieldEnum _ufle12jhs77_f_chengdu;
    public static BGFieldEnum _f_chengdu
    {get
    {
        if (_ufle12jhs77_f_chengdu == null || _ufle12jhs77_f_chengdu.IsDeleted)
        {
            _ufle12jhs77_f_chengdu = (BGFieldEnum) MetaDefault.GetField(new BGId(4909716836446905450u,9827389222470279821u), true); //f_chengdu
        }
        return _ufle12jhs77_f_chengdu;
    }}


    private static BGFieldInt _ufle12jhs77_f_value1;
    /// <summary>
    /// Same lazy lookup for the first integer value column.
    /// </summary>
    public static BGFieldInt _f_value1
    {get
    {
        if (_ufle12jhs77_f_value1 == null || _ufle12jhs77_f_value1.IsDeleted)
        {
            _ufle12jhs77_f_value1 = (BGFieldInt) MetaDefault.GetField(new BGId(5629476023199859824u,780639809875797138u), true); //f_value1
        }
        return _ufle12jhs77_f_value1;
    }}


    private static BGFieldInt _ufle12jhs77_f_value2;
    /// <summary>
    /// Same lazy lookup for the second integer value column.
    /// </summary>
    public static BGFieldInt _f_value2
    {get
    {
        if (_ufle12jhs77_f_value2 == null || _ufle12jhs77_f_value2.IsDeleted)
        {
            _ufle12jhs77_f_value2 = (BGFieldInt) MetaDefault.GetField(new BGId(5648687135454444280u,5250511863458138796u), true); //f_value2
        }
        return _ufle12jhs77_f_value2;
    }}

    #endregion
    
    #region -------------  Constructors

    /// <summary>
    /// Every constructor is private, so rows are made through NewEntity or the nested Factory.
    /// These two bind to MetaDefault.
    /// </summary>
    private M_ShangBing() : base(MetaDefault)
    {
    }

    private M_ShangBing(BGId id) : base(MetaDefault,id)
    {
    }

    /// <summary>
    /// These two take the meta from the caller. The Factory uses them.
    /// </summary>
    private M_ShangBing(BGMetaEntity meta) : base(meta)
    {}

    private M_ShangBing(BGMetaEntity meta,BGId id) : base(meta, id)
    {}

    #endregion
    
    #region -------------  Find & get

    /// <summary>
    /// One static buffer is shared by all FindEntities calls. It is cleared before the query and
    /// again after the copy, so no entities are left in it between calls.
    /// </summary>
    private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
    /// <summary>
    /// A null filter counts as a match for every entity (the ?? true), so FindEntity(null) returns
    /// the first entity the meta yields. If nothing matches, the as cast gives null.
    /// </summary>
    public static M_ShangBing FindEntity(Predicate<M_ShangBing> filter) => MetaDefault.FindEntity(entity => filter?.Invoke((M_ShangBing)entity) ?? true) as M_ShangBing;
    /// <summary>
    /// Matches are appended to result, which is never cleared: passing a list that already holds 2
    /// rows, with 3 matches, returns the same list with 5 rows. A null result gets a new list.
    /// </summary>
    public static List<M_ShangBing> FindEntities(Predicate<M_ShangBing> filter, List<M_ShangBing> result = null, Comparison<M_ShangBing> sort = null)
    {
        result =  result ?? new List<M_ShangBing>();
        _find_Entities_Result.Clear();
        // A null filter or sort is passed on as null, not wrapped, so the meta's own default is
        // used for that argument.
        MetaDefault.FindEntities(filter ==null ? (Predicate<BGEntity>)null : e => filter((M_ShangBing)e),_find_Entities_Result,
                                        sort == null ? (Comparison<BGEntity>)null : (e1,e2)=>sort((M_ShangBing)e1, (M_ShangBing)e2));
        // The copy and the second Clear run only when something matched. If the query found
        // nothing, the buffer is already empty.
        if (_find_Entities_Result.Count != 0)
        {
            for (int i = 0; i < _find_Entities_Result.Count; i++) result.Add((M_ShangBing)_find_Entities_Result[i]);
            _find_Entities_Result.Clear();
        }
        return result;
    }

    /// <summary>
    /// Each callback is wrapped in a lambda that casts the BGEntity to M_ShangBing. A null filter
    /// or sort is passed through as null.
    /// </summary>
    public static void ForEachEntity(Action<M_ShangBing> action, Predicate<M_ShangBing> filter = null, Comparison<M_ShangBing> sort = null) =>
        MetaDefault.ForEachEntity(entity => action((M_ShangBing) entity), 
            filter==null ? (Predicate<BGEntity>)null : entity => filter((M_ShangBing) entity),
            sort == null ? (Comparison<BGEntity>)null : (e1,e2)=>sort((M_ShangBing)e1, (M_ShangBing)e2));

    public static M_ShangBing             GetEntity(BGId          entityId)     => (M_ShangBing)MetaDefault.GetEntity(entityId);
    /// <summary>
    /// Looks up by position through the meta indexer. The int is a row position, not a BGId.
    /// </summary>
    public static M_ShangBing             GetEntity(int           index)        => (M_ShangBing)MetaDefault[index];
    /// <summary>
    /// Looks up by the value stored in the f_name entity-name column.
    /// </summary>
    public static M_ShangBing             GetEntity(string        entityName)   => (M_ShangBing)MetaDefault.GetEntity(entityName);

    #endregion
    
    #region -------------  New

    /// <summary>
    /// The meta creates the row, and the result is cast to this type.
    /// </summary>
    public static M_ShangBing NewEntity() => (M_ShangBing)MetaDefault.NewEntity();
    #endregion
    
    #region -------------  Factory
    /// <summary>
    /// These 44 static fields each create one factory instance for a table class when M_ShangBing's
    /// static fields are initialized.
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
    /// <summary>
    /// Implements EntityFactory so a meta can create M_ShangBing objects through the private
    /// constructors. Both overloads keep the meta they are given instead of switching to
    /// MetaDefault.
    /// </summary>
    public class Factory : EntityFactory
    {
        public BGEntity NewEntity(BGMetaEntity meta) => new M_ShangBing(meta);
        public BGEntity NewEntity(BGMetaEntity meta, BGId id) => new M_ShangBing(meta, id);
    }
    #endregion
}
