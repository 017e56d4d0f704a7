/*
 * Gives typed access to one table of a BGDatabase repository: each M_GArea instance is a row, and
 * its seven properties read and write that row's cells through static field objects indexed by the
 * row's Index. The table's meta and each field are looked up by a fixed BGId on first use and
 * cached in static fields, and they are fetched again whenever the cached reference is null or
 * reports IsDeleted. The static finder methods wrap the meta's own search and iteration calls and
 * cast BGEntity results to M_GArea. The nested Factory lets the repository build rows through the
 * private constructors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BansheeGz.BGDatabase;


public class M_GArea : BGEntity {
    
    /// <summary>
    /// Cached table meta; read it only through MetaDefault, which refills it when needed.
    /// </summary>
    static BGMetaRow _metaDefault;

    /// <summary>
    /// Cached field objects, one per column. Read each one through its public static accessor
    /// below, which looks it up again when the cache is empty or stale.
    /// </summary>
    static BGFieldEntityName _ufle12jhs77_f_name;

    static BGFieldString _ufle12jhs77_f_chnname;

    static BGFieldEnum _ufle12jhs77_f_didian;

    static BGFieldBool _ufle12jhs77_f_islock;

    static BGFieldEnum _ufle12jhs77_f_unlocktype;

    static BGFieldInt _ufle12jhs77_f_unlockvalue;

    static BGFieldBool _ufle12jhs77_f_isdefault;

    /// <summary>
    /// Scratch list shared by every FindEntities call. It is cleared before each search and after
    /// copying, so it holds no rows between calls.
    /// </summary>
    static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();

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
    /// Every static and instance member of this class reaches the table through this getter. A
    /// reference that reports IsDeleted is replaced by whatever the repository now returns for the
    /// same id, so a rebuilt repository is picked up without a restart.
    /// </summary>
    public static BGMetaRow MetaDefault {
        get {
            if (((_metaDefault == null) 
                        || _metaDefault.IsDeleted)) {
                _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5092587864463565608UL, 15366285847404238232UL));
            }
            return _metaDefault;
        }
    }
    
    /// <summary>
    /// Passes through the repository-wide event hub; it is not filtered to this table.
    /// </summary>
    public static BGRepoEvents Events {
        get {
            return BGRepo.I.Events;
        }
    }
    
    /// <summary>
    /// Reads the row count from the live meta on each call, so it reflects rows added or removed
    /// since the last read.
    /// </summary>
    public static int CountEntities {
        get {
            return MetaDefault.CountEntities;
        }
    }
    
    /// <summary>
    /// The entity stores no value of its own. Both accessors index the shared column object by this
    /// row's Index, so the row at Index 3 reads and writes cell 3 of the name column.
    /// </summary>
    public string f_name {
        get {
            return _f_name[Index];
        }
        set {
            _f_name[Index] = value;
        }
    }
    
    public string f_chnname {
        get {
            return _f_chnname[Index];
        }
        set {
            _f_chnname[Index] = value;
        }
    }
    
    /// <summary>
    /// The column stores an enum value, which the getter casts back to DiDian. The setter hands the
    /// enum straight to the field.
    /// </summary>
    public DiDian f_didian {
        get {
            return ((DiDian)(_f_didian[Index]));
        }
        set {
            _f_didian[Index] = value;
        }
    }
    
    public bool f_islock {
        get {
            return _f_islock[Index];
        }
        set {
            _f_islock[Index] = value;
        }
    }
    
    /// <summary>
    /// Same cast pattern as f_didian, here with UnlockDiQuType.
    /// </summary>
    public UnlockDiQuType f_unlocktype {
        get {
            return ((UnlockDiQuType)(_f_unlocktype[Index]));
        }
        set {
            _f_unlocktype[Index] = value;
        }
    }
    
    public int f_unlockvalue {
        get {
            return _f_unlockvalue[Index];
        }
        set {
            _f_unlockvalue[Index] = value;
        }
    }
    
    public bool f_isdefault {
        get {
            return _f_isdefault[Index];
        }
        set {
            _f_isdefault[Index] = value;
        }
    }
    
    /// <summary>
    /// Lazy column lookup by fixed id on the current MetaDefault. The cast assumes the column has
    /// this field type, and a mismatch throws InvalidCastException on the first read.
    /// </summary>
    public static BGFieldEntityName _f_name {
        get {
            if (((_ufle12jhs77_f_name == null) 
                        || _ufle12jhs77_f_name.IsDeleted)) {
                _ufle12jhs77_f_name = ((BGFieldEntityName)(MetaDefault.GetField(new BGId(5730915403469968408UL, 16874296123456319629UL), true)));
            }
            return _ufle12jhs77_f_name;
        }
    }
    
    public static BGFieldString _f_chnname {
        get {
            if (((_ufle12jhs77_f_chnname == null) 
                        || _ufle12jhs77_f_chnname.IsDeleted)) {
                _ufle12jhs77_f_chnname = ((BGFieldString)(MetaDefault.GetField(new BGId(5527563151456848577UL, 10592588677572379296UL), true)));
            }
            return _ufle12jhs77_f_chnname;
        }
    }
    
    public static BGFieldEnum _f_didian {
        get {
            if (((_ufle12jhs77_f_didian == null) 
                        || _ufle12jhs77_f_didian.IsDeleted)) {
                _ufle12jhs77_f_didian = ((BGFieldEnum)(MetaDefault.GetField(new BGId(4800316984260229773UL, 9564972895141652652UL), true)));
            }
            return _ufle12jhs77_f_didian;
        }
    }
    
    public static BGFieldBool _f_islock {
        get {
            if (((_ufle12jhs77_f_islock == null) 
                        || _ufle12jhs77_f_islock.IsDeleted)) {
                _ufle12jhs77_f_islock = ((BGFieldBool)(MetaDefault.GetField(new BGId(5249808166396025011UL, 15657828521424608389UL), true)));
            }
            return _ufle12jhs77_f_islock;
        }
    }
    
    public static BGFieldEnum _f_unlocktype {
        get {
            if (((_ufle12jhs77_f_unlocktype == null) 
                        || _ufle12jhs77_f_unlocktype.IsDeleted)) {
                _ufle12jhs77_f_unlocktype = ((BGFieldEnum)(MetaDefault.GetField(new BGId(5016314531010377928UL, 16871855480882269343UL), true)));
            }
            return _ufle12jhs77_f_unlocktype;
        }
    }
    
    public static BGFieldInt _f_unlockvalue {
        get {
            if (((_ufle12jhs77_f_unlockvalue == null) 
                        || _ufle12jhs77_f_unlockvalue.IsDeleted)) {
                _ufle12jhs77_f_unlockvalue = ((BGFieldInt)(MetaDefault.GetField(new BGId(5027494472660787231L, 3421751732667528608L), true)));
            }
            return _ufle12jhs77_f_unlockvalue;
        }
    }
    
    public static BGFieldBool _f_isdefault {
        get {
            if (((_ufle12jhs77_f_isdefault == null) 
                        || _ufle12jhs77_f_isdefault.IsDeleted)) {
                _ufle12jhs77_f_isdefault = ((BGFieldBool)(MetaDefault.GetField(new BGId(5445781086860921540L, 362487447991988671L), true)));
            }
            return _ufle12jhs77_f_isdefault;
        }
    }
    
    /// <summary>
    /// Constructors are private, so code outside this class makes rows through NewEntity or the
    /// nested Factory. The two overloads without a meta bind to MetaDefault.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    M_GArea() : 
            base(MetaDefault) {
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    M_GArea(BGId id) : 
            base(MetaDefault, id) {
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    M_GArea(BGMetaEntity meta) : 
            base(meta) {
    }
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    M_GArea(BGMetaEntity meta, BGId id) : 
            base(meta, id) {
    }
    
    /// <summary>
    /// A null filter matches every entity, so the call returns whichever entity the meta's search
    /// yields first. The "as" cast returns null when nothing matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static M_GArea FindEntity(Predicate<M_GArea> filter) {
        return (MetaDefault.FindEntity(delegate (BGEntity entity) {
            return ((filter == null) 
                        || filter(((M_GArea)(entity))));
        }) as M_GArea);
    }
    
    /// <summary>
    /// The caller's list is appended to, not cleared. If it already holds 2 rows and 3 rows match,
    /// it comes back with 5, and the same list instance is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static List<M_GArea> FindEntities(Predicate<M_GArea> filter, List<M_GArea> result = null, Comparison<M_GArea> sort = null) {
        result = (result ?? new List<M_GArea>());
        // Clears anything left in the shared buffer before the meta fills it.
        _find_Entities_Result.Clear();
        // The filter and sort are wrapped only when given, so a null passes through to the meta
        // unchanged. The casts inside the wrappers assume that every entity in this meta is an
        // M_GArea.
        MetaDefault.FindEntities(((filter == null) ? null : new Predicate<BGEntity>(delegate (BGEntity e) {
                    return filter(((M_GArea)(e)));
                })), _find_Entities_Result, ((sort == null) ? null : new Comparison<BGEntity>(delegate (BGEntity e1, BGEntity e2) {
                    return sort(((M_GArea)(e1)), ((M_GArea)(e2)));
                })));
        // Copies matches in the buffer's order, which is the sorted order when a sort was given.
        // The buffer is cleared only when it had entries, since it is already empty otherwise.
        if ((_find_Entities_Result.Count != 0)) {
            for (int i=0; (i < _find_Entities_Result.Count); i++) {
                result.Add(((M_GArea)(_find_Entities_Result[i])));
            }
            _find_Entities_Result.Clear();
        }
        return result;
    }
    
    /// <summary>
    /// Only the filter and sort are null-checked here. The action is always wrapped and is called
    /// once for each entity that passes the filter, in sort order when a sort is given.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static void ForEachEntity(Action<M_GArea> action, Predicate<M_GArea> filter = null, Comparison<M_GArea> sort = null) {
        MetaDefault.ForEachEntity(delegate (BGEntity entity) {
            action(((M_GArea)(entity)));
        }, ((filter == null) ? null : new Predicate<BGEntity>(delegate (BGEntity entity) {
                    return filter(((M_GArea)(entity)));
                })), ((sort == null) ? null : new Comparison<BGEntity>(delegate (BGEntity e1, BGEntity e2) {
                    return sort(((M_GArea)(e1)), ((M_GArea)(e2)));
                })));
    }
    
    /// <summary>
    /// The direct casts in these GetEntity overloads throw InvalidCastException on a wrong type,
    /// unlike FindEntity's "as". A null result casts to null.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static M_GArea GetEntity(BGId entityId) {
        return ((M_GArea)(MetaDefault.GetEntity(entityId)));
    }
    
    /// <summary>
    /// Positional lookup through the meta's indexer, so the valid range depends on CountEntities.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static M_GArea GetEntity(int index) {
        return ((M_GArea)(MetaDefault[index]));
    }
    
    /// <summary>
    /// Looks up a row by its entity name, the value that f_name reads and writes.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static M_GArea GetEntity(string entityName) {
        return ((M_GArea)(MetaDefault.GetEntity(entityName)));
    }
    
    /// <summary>
    /// Creates the row through the meta rather than a constructor, so the repository builds it,
    /// typically through the Factory below, and the cast expects that result.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static M_GArea NewEntity() {
        return ((M_GArea)(MetaDefault.NewEntity()));
    }
    
    /// <summary>
    /// Lets the repository create M_GArea rows for a given meta, with or without a preset id. The
    /// nested class can reach the private constructors that outside code cannot.
    /// </summary>
    public class Factory : EntityFactory {
        
        public BGEntity NewEntity(BGMetaEntity meta) {
            return new M_GArea(meta);
        }
        
        public BGEntity NewEntity(BGMetaEntity meta, BGId id) {
            return new M_GArea(meta, id);
        }
    }
}
