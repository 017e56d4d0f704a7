/// <summary>
/// Wraps one BGDatabase meta in a typed class: static members find the meta and its five field
/// descriptors by fixed ids, and each instance reads and writes its own row through those fields at
/// base.Index. The meta and field references are cached in static fields and looked up again from
/// BGRepo.I whenever a cached value is null or reports IsDeleted, and every static accessor goes
/// through MetaDefault first. The query helpers wrap caller predicates and comparisons typed to
/// this class into BGEntity delegates, hand them to the meta, and cast the results back. The nested
/// Factory builds instances through the private constructors, which nothing outside the class can
/// call directly.
/// </summary>
public class M_GNpcWuGong : BansheeGz.BGDatabase.BGEntity {
    private static BansheeGz.BGDatabase.BGMetaRow _metaDefault;
    private static BansheeGz.BGDatabase.BGFieldEntityName _ufle12jhs77_f_name;
    private static BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_f_juesename;
    private static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_lv;
    private static BansheeGz.BGDatabase.BGFieldString _ufle12jhs77_f_wugongname;
    private static BansheeGz.BGDatabase.BGFieldInt _ufle12jhs77_f_wugonglv;
    public static BansheeGz.BGDatabase.BGMetaRow MetaDefault {
        get {
            // A cached meta is reused until it is null or reports IsDeleted, then fetched again by
            // its fixed id, so a deleted definition is never handed out from the cache.
            if ((object)_metaDefault == null || ((BansheeGz.BGDatabase.BGMetaEntity)_metaDefault).IsDeleted) {
                _metaDefault = BansheeGz.BGDatabase.BGRepo.I.GetMeta<BansheeGz.BGDatabase.BGMetaRow>(new BansheeGz.BGDatabase.BGId(4659721888228085187L, 5795346903934973364L));
            }
            return _metaDefault;
        }
    }
    public static BansheeGz.BGDatabase.BGRepoEvents Events {
        get {
            // This returns the repository's own event object unchanged, so subscribers see
            // whatever BGRepo.I raises, not only events tied to this meta.
            return BansheeGz.BGDatabase.BGRepo.I.Events;
        }
    }
    public static int CountEntities {
        get {
            // Because this reads through MetaDefault, getting the count also refreshes a stale
            // cached meta.
            return ((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).CountEntities;
        }
    }
    public string f_name {
        get {
            // The entity holds no value itself: the field object stores values by entity index and
            // base.Index selects this row, so get and set act on storage shared by every wrapper
            // of the same row.
            return ((BansheeGz.BGDatabase.BGField<string>)_f_name)[base.Index];
        }
        set {
            ((BansheeGz.BGDatabase.BGField<string>)_f_name)[base.Index] = value;
        }
    }
    public string f_juesename {
        get {
            return ((BansheeGz.BGDatabase.BGField<string>)_f_juesename)[base.Index];
        }
        set {
            ((BansheeGz.BGDatabase.BGField<string>)_f_juesename)[base.Index] = value;
        }
    }
    public int f_lv {
        get {
            // This uses the same index-based access as f_name, but through the int field; the set
            // accessor writes straight into the field with no range check here.
            return ((BansheeGz.BGDatabase.BGField<int>)_f_lv)[base.Index];
        }
        set {
            ((BansheeGz.BGDatabase.BGField<int>)_f_lv)[base.Index] = value;
        }
    }
    public string f_wugongname {
        get {
            return ((BansheeGz.BGDatabase.BGField<string>)_f_wugongname)[base.Index];
        }
        set {
            ((BansheeGz.BGDatabase.BGField<string>)_f_wugongname)[base.Index] = value;
        }
    }
    public int f_wugonglv {
        get {
            return ((BansheeGz.BGDatabase.BGField<int>)_f_wugonglv)[base.Index];
        }
        set {
            ((BansheeGz.BGDatabase.BGField<int>)_f_wugonglv)[base.Index] = value;
        }
    }
    public static BansheeGz.BGDatabase.BGFieldEntityName _f_name {
        get {
            // This uses the same lazy refresh rule as MetaDefault. The cast goes through object,
            // so a field of another type under this id throws InvalidCastException instead of
            // yielding null.
            if ((object)_ufle12jhs77_f_name == null || ((BansheeGz.BGDatabase.BGMetaObject)_ufle12jhs77_f_name).IsDeleted) {
                _ufle12jhs77_f_name = (BansheeGz.BGDatabase.BGFieldEntityName)(object)((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).GetField(new BansheeGz.BGDatabase.BGId(5488881798184158955ul, 13963809906428145798ul), true);
            }
            return _ufle12jhs77_f_name;
        }
    }
    public static BansheeGz.BGDatabase.BGFieldString _f_juesename {
        get {
            // Each descriptor is cached on its own, so when one reports IsDeleted only that one is
            // looked up again.
            if ((object)_ufle12jhs77_f_juesename == null || ((BansheeGz.BGDatabase.BGMetaObject)_ufle12jhs77_f_juesename).IsDeleted) {
                _ufle12jhs77_f_juesename = (BansheeGz.BGDatabase.BGFieldString)(object)((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).GetField(new BansheeGz.BGDatabase.BGId(5379987840670174945ul, 10950419369502198975ul), true);
            }
            return _ufle12jhs77_f_juesename;
        }
    }
    public static BansheeGz.BGDatabase.BGFieldInt _f_lv {
        get {
            if ((object)_ufle12jhs77_f_lv == null || ((BansheeGz.BGDatabase.BGMetaObject)_ufle12jhs77_f_lv).IsDeleted) {
                _ufle12jhs77_f_lv = (BansheeGz.BGDatabase.BGFieldInt)(object)((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).GetField(new BansheeGz.BGDatabase.BGId(4823996630967570457L, 2653855075318099897L), true);
            }
            return _ufle12jhs77_f_lv;
        }
    }
    public static BansheeGz.BGDatabase.BGFieldString _f_wugongname {
        get {
            if ((object)_ufle12jhs77_f_wugongname == null || ((BansheeGz.BGDatabase.BGMetaObject)_ufle12jhs77_f_wugongname).IsDeleted) {
                _ufle12jhs77_f_wugongname = (BansheeGz.BGDatabase.BGFieldString)(object)((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).GetField(new BansheeGz.BGDatabase.BGId(4706356720524938448ul, 16163681612656750509ul), true);
            }
            return _ufle12jhs77_f_wugongname;
        }
    }
    public static BansheeGz.BGDatabase.BGFieldInt _f_wugonglv {
        get {
            if ((object)_ufle12jhs77_f_wugonglv == null || ((BansheeGz.BGDatabase.BGMetaObject)_ufle12jhs77_f_wugonglv).IsDeleted) {
                _ufle12jhs77_f_wugonglv = (BansheeGz.BGDatabase.BGFieldInt)(object)((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).GetField(new BansheeGz.BGDatabase.BGId(5543925007545895134L, 6729357264255555754L), true);
            }
            return _ufle12jhs77_f_wugonglv;
        }
    }
    /// <summary>
    /// Callers create rows through NewEntity and the library through Factory. These first two
    /// constructors bind to MetaDefault, while the other two use whatever meta is passed in.
    /// </summary>
    private M_GNpcWuGong() : base((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault) {
    }
    private M_GNpcWuGong(BansheeGz.BGDatabase.BGId id) : base((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault, id) {
    }
    private M_GNpcWuGong(BansheeGz.BGDatabase.BGMetaEntity meta) : base(meta) {
    }
    private M_GNpcWuGong(BansheeGz.BGDatabase.BGMetaEntity meta, BansheeGz.BGDatabase.BGId id) : base(meta, id) {
    }
    public static M_GNpcWuGong FindEntity(System.Predicate<M_GNpcWuGong> filter) {
        return (object)((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).FindEntity(new System.Predicate<BansheeGz.BGDatabase.BGEntity>((BansheeGz.BGDatabase.BGEntity entity) => {
            // A null filter makes the wrapper return true for every entity, so any entity the meta
            // tests is accepted. The final as cast turns a null result into null instead of
            // throwing.
            return (object)filter == null || filter.Invoke((M_GNpcWuGong)(object)entity);
        } )) as M_GNpcWuGong;
    }
    public static System.Collections.Generic.List<M_GNpcWuGong> FindEntities(System.Predicate<M_GNpcWuGong> filter, System.Collections.Generic.List<M_GNpcWuGong> result = null, System.Comparison<M_GNpcWuGong> sort = null) {
        // A list supplied by the caller is appended to, not cleared: pass a list holding 2 items
        // when 3 entities match, and a list of 5 comes back.
        result = result ?? new System.Collections.Generic.List<M_GNpcWuGong>();
        // _find_Entities_Result is one static buffer shared by every call. Clearing it first keeps
        // leftovers out of this result, and it is cleared again after copying so it holds no
        // entity references between calls.
        _find_Entities_Result.Clear();
        ((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).FindEntities((object)filter == null ? null : new System.Predicate<BansheeGz.BGDatabase.BGEntity>((BansheeGz.BGDatabase.BGEntity e) => {
            // A null filter or sort is passed on as null rather than wrapped, which leaves the
            // meta's own handling of null in charge.
            return filter.Invoke((M_GNpcWuGong)(object)e);
        } ), _find_Entities_Result, (object)sort == null ? null : new System.Comparison<BansheeGz.BGDatabase.BGEntity>((BansheeGz.BGDatabase.BGEntity e1, BansheeGz.BGDatabase.BGEntity e2) => {
            return sort.Invoke((M_GNpcWuGong)(object)e1, (M_GNpcWuGong)(object)e2);
        } ));
        if (_find_Entities_Result.Count != 0) {
            // Entities are copied in the order the meta filled the buffer, each cast directly to
            // this class.
            for (int i = 0; i < _find_Entities_Result.Count; i++) {
                result.Add((M_GNpcWuGong)(object)_find_Entities_Result[i]);
            }
            _find_Entities_Result.Clear();
        }
        return result;
    }
    public static void ForEachEntity(System.Action<M_GNpcWuGong> action, System.Predicate<M_GNpcWuGong> filter = null, System.Comparison<M_GNpcWuGong> sort = null) {
        ((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).ForEachEntity(new System.Action<BansheeGz.BGDatabase.BGEntity>((BansheeGz.BGDatabase.BGEntity entity) => {
            // The action is wrapped as given and runs once per visited entity; if no entity is
            // visited, it is never invoked. Filter and sort are passed on as null, exactly as in
            // FindEntities.
            action.Invoke((M_GNpcWuGong)(object)entity);
            return;
        } ), (object)filter == null ? null : new System.Predicate<BansheeGz.BGDatabase.BGEntity>((BansheeGz.BGDatabase.BGEntity entity) => {
            return filter.Invoke((M_GNpcWuGong)(object)entity);
        } ), (object)sort == null ? null : new System.Comparison<BansheeGz.BGDatabase.BGEntity>((BansheeGz.BGDatabase.BGEntity e1, BansheeGz.BGDatabase.BGEntity e2) => {
            return sort.Invoke((M_GNpcWuGong)(object)e1, (M_GNpcWuGong)(object)e2);
        } ));
    }
    public static M_GNpcWuGong GetEntity(BansheeGz.BGDatabase.BGId entityId) {
        // This is a direct cast rather than as: a null lookup result stays null, but an entity of
        // another class throws InvalidCastException.
        return (M_GNpcWuGong)(object)((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).GetEntity(entityId);
    }
    public static M_GNpcWuGong GetEntity(int index) {
        // This reads through the meta's indexer, so index is a position from 0 to CountEntities -
        // 1; for example, GetEntity(0) returns the first stored row.
        return (M_GNpcWuGong)(object)((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault)[index];
    }
    public static M_GNpcWuGong GetEntity(string entityName) {
        // This looks up by the entity's name string through the meta, with the same cast rules as
        // the id overload.
        return (M_GNpcWuGong)(object)((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).GetEntity(entityName);
    }
    public static M_GNpcWuGong NewEntity() {
        // The new row comes from the meta's NewEntity and is cast directly to this class.
        return (M_GNpcWuGong)(object)((BansheeGz.BGDatabase.BGMetaEntity)MetaDefault).NewEntity();
    }
    private static readonly System.Collections.Generic.List<BansheeGz.BGDatabase.BGEntity> _find_Entities_Result = new System.Collections.Generic.List<BansheeGz.BGDatabase.BGEntity>();
    /// <summary>
    /// There are forty-four factory instances, one for each listed entity class including this one.
    /// Each is created once, when the static fields of this class initialize.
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
    /// This gives the library a way to build instances through the private constructors. Both
    /// overloads take the meta from the caller instead of MetaDefault, so an instance binds to
    /// whichever meta builds it.
    /// </summary>
    public class Factory : BansheeGz.BGDatabase.BGEntity.EntityFactory {
        public BansheeGz.BGDatabase.BGEntity NewEntity(BansheeGz.BGDatabase.BGMetaEntity meta) {
            return new M_GNpcWuGong(meta);
        }
        public BansheeGz.BGDatabase.BGEntity NewEntity(BansheeGz.BGDatabase.BGMetaEntity meta, BansheeGz.BGDatabase.BGId id) {
            // This passes an existing BGId through to the base constructor, so the built entity
            // takes that id instead of one assigned elsewhere.
            return new M_GNpcWuGong(meta, id);
        }
    }
}
