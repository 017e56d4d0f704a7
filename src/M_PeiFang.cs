/*
 * Wraps one BGDatabase catalog as a typed entity class whose rows hold string, int, enum and bool
 * columns. The catalog meta and each column are looked up by fixed BGId on first use, cached in
 * private static fields, and looked up again if the cached object reports IsDeleted. Every field
 * lookup goes through MetaDefault, so the catalog always resolves before its columns. Instance
 * properties read and write one column at this entity's Index. Static query methods wrap the
 * meta's untyped queries and cast the results to M_PeiFang, and the nested Factory builds
 * instances through the private constructors.
 */
using System;

using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BansheeGz.BGDatabase;

public class M_PeiFang : BGEntity {

    #region Metadata
    /// <summary>
    /// Cached catalog meta. It stays null until MetaDefault is first read and is replaced whenever
    /// it reports IsDeleted.
    /// </summary>
    private static BGMetaRow _metaDefault;

    /// <summary>Catalog meta</summary>
    public static BGMetaRow MetaDefault {
        get {
            // Checking IsDeleted as well as null stops a meta that was deleted from the repository
            // from being returned again. Instead it is fetched anew by the same fixed id on the
            // next read.
            if(_metaDefault == null || _metaDefault.IsDeleted) {
                // The two ulong halves form the catalog's fixed BGId. Every other member depends
                // on this id matching a BGMetaRow in the repository.
                _metaDefault = BGRepo.I.GetMeta<BGMetaRow> (new BGId (4843673079593786237UL, 4071066861802856112UL));
            }
            return _metaDefault;
        }
    }

    /// <summary>Repository events. You can register for events here</summary>
    public static BGRepoEvents Events {
        get {
            // Nothing is cached here. Each read goes through BGRepo.I, so it reflects whatever
            // that returns at call time.
            return BGRepo.I.Events;
        }
    }

    /// <summary>Count of entities of catalog type</summary>
    public static int CountEntities {
        get { 
            // Reading MetaDefault here means counting also triggers the catalog lookup if no other
            // member has used it yet.
            return MetaDefault.CountEntities;
        }
    }

    #endregion

    #region Generated getters

    /// <summary>
    /// Each instance property works with one column. The static field accessor resolves the column,
    /// and this entity's Index picks its row, so all entities share the field objects but each
    /// reads its own value.
    /// </summary>
    public string f_name { // name
        get {
            return _f_name[Index];
        } set {
            _f_name[Index] = value;
        }
    }
    public string f_chanwuname { // 产物名称
        get {
            return _f_chanwuname[Index];
        } set {
            _f_chanwuname[Index] = value;
        }
    }
    public ItemType f_chanwutype { // 物品类型
        get {
            // The field's indexer does not return ItemType, so the explicit cast converts the
            // stored value here. The setter passes the enum to the field as it is.
            return (ItemType)_f_chanwutype[Index];
        } set {
            _f_chanwutype[Index] = value;
        }
    }
    public int f_chanwuqty { // 产物数量  要取整数
        get {
            return _f_chanwuqty[Index];
        } set {
            _f_chanwuqty[Index] = value;
        }
    }
    public ItemRare f_chanwurare { // 产物稀有度
        get {
            // Same pattern as f_chanwutype, with ItemRare as the cast target.
            return (ItemRare)_f_chanwurare[Index];
        } set {
            _f_chanwurare[Index] = value;
        }
    }
    public string f_cailiao1 { // 材料1
        get {
            return _f_cailiao1[Index];
        } set {
            _f_cailiao1[Index] = value;
        }
    }
    public int f_cailiao1qty { // 材料1数量
        get {
            return _f_cailiao1qty[Index];
        } set {
            _f_cailiao1qty[Index] = value;
        }
    }
    public string f_cailiao2 { // 材料2
        get {
            return _f_cailiao2[Index];
        } set {
            _f_cailiao2[Index] = value;
        }
    }
    public int f_cailiao2qty { // 材料2数量
        get {
            return _f_cailiao2qty[Index];
        } set {
            _f_cailiao2qty[Index] = value;
        }
    }
    public int f_zhushuxingmin { // 主属性 最小
        get {
            return _f_zhushuxingmin[Index];
        } set {
            _f_zhushuxingmin[Index] = value;
        }
    }
    public int f_zhushuxingmax { // 主属性 最大
        get {
            return _f_zhushuxingmax[Index];
        } set {
            _f_zhushuxingmax[Index] = value;
        }
    }
    public int f_fujiaqtymin { // 附加属性数量 min
        get {
            return _f_fujiaqtymin[Index];
        } set {
            _f_fujiaqtymin[Index] = value;
        }
    }
    public int f_fujiaqtymax { // 附加属性数量 max
        get {
            return _f_fujiaqtymax[Index];
        } set {
            _f_fujiaqtymax[Index] = value;
        }
    }
    public int f_fujiavaluemin { // 附加属性值 min
        get {
            return _f_fujiavaluemin[Index];
        } set {
            _f_fujiavaluemin[Index] = value;
        }
    }
    public int f_fujiavaluemax { // 附加属性值 max
        get {
            return _f_fujiavaluemax[Index];
        } set {
            _f_fujiavaluemax[Index] = value;
        }
    }
    /// <summary>
    /// Bool columns need no cast. This one and the next three f_guding_ flags are independent
    /// columns, so setting one leaves the others unchanged.
    /// </summary>
    public bool f_guding_lv { // 固定属性-力量
        get {
            return _f_guding_lv[Index];
        } set {
            _f_guding_lv[Index] = value;
        }
    }
    public bool f_guding_gengu { // 固定属性-根骨
        get {
            return _f_guding_gengu[Index];
        } set {
            _f_guding_gengu[Index] = value;
        }
    }
    public bool f_guding_tipo { // 固定属性-体魄
        get {
            return _f_guding_tipo[Index];
        } set {
            _f_guding_tipo[Index] = value;
        }
    }
    public bool f_guding_shenfa { // 固定属性-身法
        get {
            return _f_guding_shenfa[Index];
        } set {
            _f_guding_shenfa[Index] = value;
        }
    }
    public bool f_islearned { // 是否已学习
        get {
            return _f_islearned[Index];
        } set {
            _f_islearned[Index] = value;
        }
    }
    public int f_needlv { // 需求 等级
        get {
            return _f_needlv[Index];
        } set {
            _f_needlv[Index] = value;
        }
    }
    public bool f_isbasic { // 是否基本配方
        get {
            return _f_isbasic[Index];
        } set {
            _f_isbasic[Index] = value;
        }
    }
    #endregion

    #region Field info        
    /// <summary>
    /// Field accessors follow the same lazy pattern as MetaDefault. The private cache is filled on
    /// first read and refreshed when it reports IsDeleted, and because each lookup calls
    /// MetaDefault, the catalog is resolved before any field.
    /// </summary>
    public static BGFieldEntityName _f_name {
        get {
            if(_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted) {
                // GetField returns a general field reference. The explicit cast throws
                // InvalidCastException if the field with this id has another type in the
                // repository.
                _ufle12jhs77_f_name = (BGFieldEntityName)MetaDefault.GetField (new BGId(4789755853631283707UL,17735331239073257868UL), true);
            }
            return _ufle12jhs77_f_name;
        }
    }
    public static BGFieldString _f_chanwuname {
        get {
            if(_ufle12jhs77_f_chanwuname == null || _ufle12jhs77_f_chanwuname.IsDeleted) {
                _ufle12jhs77_f_chanwuname = (BGFieldString)MetaDefault.GetField (new BGId(5326121706145505715UL,596790613911735968UL), true);
            }
            return _ufle12jhs77_f_chanwuname;
        }
    }
    public static BGFieldEnum _f_chanwutype {
        get {
            if(_ufle12jhs77_f_chanwutype == null || _ufle12jhs77_f_chanwutype.IsDeleted) {
                // Both enum columns are plain BGFieldEnum. The concrete enum types are applied
                // only by the casts in the instance properties.
                _ufle12jhs77_f_chanwutype = (BGFieldEnum)MetaDefault.GetField (new BGId(4660744774824218214UL,15217281653008144305UL), true);
            }
            return _ufle12jhs77_f_chanwutype;
        }
    }
    public static BGFieldInt _f_chanwuqty {
        get {
            if(_ufle12jhs77_f_chanwuqty == null || _ufle12jhs77_f_chanwuqty.IsDeleted) {
                _ufle12jhs77_f_chanwuqty = (BGFieldInt)MetaDefault.GetField (new BGId(5205030014057241496UL,13649225816313706935UL), true);
            }
            return _ufle12jhs77_f_chanwuqty;
        }
    }
    public static BGFieldEnum _f_chanwurare {
        get {
            if(_ufle12jhs77_f_chanwurare == null || _ufle12jhs77_f_chanwurare.IsDeleted) {
                _ufle12jhs77_f_chanwurare = (BGFieldEnum)MetaDefault.GetField (new BGId(5499607129612995394UL,5625479197247933611UL), true);
            }
            return _ufle12jhs77_f_chanwurare;
        }
    }
    public static BGFieldString _f_cailiao1 {
        get {
            if(_ufle12jhs77_f_cailiao1 == null || _ufle12jhs77_f_cailiao1.IsDeleted) {
                _ufle12jhs77_f_cailiao1 = (BGFieldString)MetaDefault.GetField (new BGId(4775596165973361027UL,10152986133262661788UL), true);
            }
            return _ufle12jhs77_f_cailiao1;
        }
    }
    public static BGFieldInt _f_cailiao1qty {
        get {
            if(_ufle12jhs77_f_cailiao1qty == null || _ufle12jhs77_f_cailiao1qty.IsDeleted) {
                _ufle12jhs77_f_cailiao1qty = (BGFieldInt)MetaDefault.GetField (new BGId(5300648189543432997UL,744924634186645947UL), true);
            }
            return _ufle12jhs77_f_cailiao1qty;
        }
    }
    public static BGFieldString _f_cailiao2 {
        get {
            if(_ufle12jhs77_f_cailiao2 == null || _ufle12jhs77_f_cailiao2.IsDeleted) {
                _ufle12jhs77_f_cailiao2 = (BGFieldString)MetaDefault.GetField (new BGId(5716448852937654939UL,11641660435683574972UL), true);
            }
            return _ufle12jhs77_f_cailiao2;
        }
    }
    public static BGFieldInt _f_cailiao2qty {
        get {
            if(_ufle12jhs77_f_cailiao2qty == null || _ufle12jhs77_f_cailiao2qty.IsDeleted) {
                _ufle12jhs77_f_cailiao2qty = (BGFieldInt)MetaDefault.GetField (new BGId(5505340647641352992UL,5339245111595435400UL), true);
            }
            return _ufle12jhs77_f_cailiao2qty;
        }
    }
    public static BGFieldInt _f_zhushuxingmin {
        get {
            if(_ufle12jhs77_f_zhushuxingmin == null || _ufle12jhs77_f_zhushuxingmin.IsDeleted) {
                _ufle12jhs77_f_zhushuxingmin = (BGFieldInt)MetaDefault.GetField (new BGId(4955820491273835464UL,8280301575145817985UL), true);
            }
            return _ufle12jhs77_f_zhushuxingmin;
        }
    }
    public static BGFieldInt _f_zhushuxingmax {
        get {
            if(_ufle12jhs77_f_zhushuxingmax == null || _ufle12jhs77_f_zhushuxingmax.IsDeleted) {
                _ufle12jhs77_f_zhushuxingmax = (BGFieldInt)MetaDefault.GetField (new BGId(5615228034080191319UL,2295183900761558932UL), true);
            }
            return _ufle12jhs77_f_zhushuxingmax;
        }
    }
    public static BGFieldInt _f_fujiaqtymin {
        get {
            if(_ufle12jhs77_f_fujiaqtymin == null || _ufle12jhs77_f_fujiaqtymin.IsDeleted) {
                _ufle12jhs77_f_fujiaqtymin = (BGFieldInt)MetaDefault.GetField (new BGId(5742142714641865963UL,17626520108332682638UL), true);
            }
            return _ufle12jhs77_f_fujiaqtymin;
        }
    }
    public static BGFieldInt _f_fujiaqtymax {
        get {
            if(_ufle12jhs77_f_fujiaqtymax == null || _ufle12jhs77_f_fujiaqtymax.IsDeleted) {
                _ufle12jhs77_f_fujiaqtymax = (BGFieldInt)MetaDefault.GetField (new BGId(5433179479155565119UL,1870192099430704830UL), true);
            }
            return _ufle12jhs77_f_fujiaqtymax;
        }
    }
    public static BGFieldInt _f_fujiavaluemin {
        get {
            if(_ufle12jhs77_f_fujiavaluemin == null || _ufle12jhs77_f_fujiavaluemin.IsDeleted) {
                _ufle12jhs77_f_fujiavaluemin = (BGFieldInt)MetaDefault.GetField (new BGId(5709241308779951289UL,15607739406995647406UL), true);
            }
            return _ufle12jhs77_f_fujiavaluemin;
        }
    }
    public static BGFieldInt _f_fujiavaluemax {
        get {
            if(_ufle12jhs77_f_fujiavaluemax == null || _ufle12jhs77_f_fujiavaluemax.IsDeleted) {
                _ufle12jhs77_f_fujiavaluemax = (BGFieldInt)MetaDefault.GetField (new BGId(5096500081772991632UL,6615633978342748334UL), true);
            }
            return _ufle12jhs77_f_fujiavaluemax;
        }
    }
    public static BGFieldBool _f_guding_lv {
        get {
            if(_ufle12jhs77_f_guding_lv == null || _ufle12jhs77_f_guding_lv.IsDeleted) {
                _ufle12jhs77_f_guding_lv = (BGFieldBool)MetaDefault.GetField (new BGId(4697354639179776540UL,14268195186539326398UL), true);
            }
            return _ufle12jhs77_f_guding_lv;
        }
    }
    public static BGFieldBool _f_guding_gengu {
        get {
            if(_ufle12jhs77_f_guding_gengu == null || _ufle12jhs77_f_guding_gengu.IsDeleted) {
                _ufle12jhs77_f_guding_gengu = (BGFieldBool)MetaDefault.GetField (new BGId(4837871929193743105UL,7506020619043294390UL), true);
            }
            return _ufle12jhs77_f_guding_gengu;
        }
    }
    public static BGFieldBool _f_guding_tipo {
        get {
            if(_ufle12jhs77_f_guding_tipo == null || _ufle12jhs77_f_guding_tipo.IsDeleted) {
                _ufle12jhs77_f_guding_tipo = (BGFieldBool)MetaDefault.GetField (new BGId(4995793516473494060UL,6308897331198470019UL), true);
            }
            return _ufle12jhs77_f_guding_tipo;
        }
    }
    public static BGFieldBool _f_guding_shenfa {
        get {
            if(_ufle12jhs77_f_guding_shenfa == null || _ufle12jhs77_f_guding_shenfa.IsDeleted) {
                _ufle12jhs77_f_guding_shenfa = (BGFieldBool)MetaDefault.GetField (new BGId(5123870919154147886UL,12598114015689682877UL), true);
            }
            return _ufle12jhs77_f_guding_shenfa;
        }
    }
    public static BGFieldBool _f_islearned {
        get {
            if(_ufle12jhs77_f_islearned == null || _ufle12jhs77_f_islearned.IsDeleted) {
                _ufle12jhs77_f_islearned = (BGFieldBool)MetaDefault.GetField (new BGId(4774425922791654601UL,3584887172693936016UL), true);
            }
            return _ufle12jhs77_f_islearned;
        }
    }
    public static BGFieldInt _f_needlv {
        get {
            if(_ufle12jhs77_f_needlv == null || _ufle12jhs77_f_needlv.IsDeleted) {
                _ufle12jhs77_f_needlv = (BGFieldInt)MetaDefault.GetField (new BGId(4644825120960240374UL,3279893248831280030UL), true);
            }
            return _ufle12jhs77_f_needlv;
        }
    }
    public static BGFieldBool _f_isbasic {
        get {
            if(_ufle12jhs77_f_isbasic == null || _ufle12jhs77_f_isbasic.IsDeleted) {
                _ufle12jhs77_f_isbasic = (BGFieldBool)MetaDefault.GetField (new BGId(5264553237352215025UL,7632326025354234256UL), true);
            }
            return _ufle12jhs77_f_isbasic;
        }
    }

    /// <summary>
    /// Backing caches for the field accessors above. Each starts null and is set by the first read
    /// of its matching accessor.
    /// </summary>
    private static BGFieldEntityName _ufle12jhs77_f_name;
    private static BGFieldString _ufle12jhs77_f_chanwuname;
    private static BGFieldEnum _ufle12jhs77_f_chanwutype;
    private static BGFieldInt _ufle12jhs77_f_chanwuqty;
    private static BGFieldEnum _ufle12jhs77_f_chanwurare;
    private static BGFieldString _ufle12jhs77_f_cailiao1;
    private static BGFieldInt _ufle12jhs77_f_cailiao1qty;
    private static BGFieldString _ufle12jhs77_f_cailiao2;
    private static BGFieldInt _ufle12jhs77_f_cailiao2qty;
    private static BGFieldInt _ufle12jhs77_f_zhushuxingmin;
    private static BGFieldInt _ufle12jhs77_f_zhushuxingmax;
    private static BGFieldInt _ufle12jhs77_f_fujiaqtymin;
    private static BGFieldInt _ufle12jhs77_f_fujiaqtymax;
    private static BGFieldInt _ufle12jhs77_f_fujiavaluemin;
    private static BGFieldInt _ufle12jhs77_f_fujiavaluemax;
    private static BGFieldBool _ufle12jhs77_f_guding_lv;
    private static BGFieldBool _ufle12jhs77_f_guding_gengu;
    private static BGFieldBool _ufle12jhs77_f_guding_tipo;
    private static BGFieldBool _ufle12jhs77_f_guding_shenfa;
    private static BGFieldBool _ufle12jhs77_f_islearned;
    private static BGFieldInt _ufle12jhs77_f_needlv;
    private static BGFieldBool _ufle12jhs77_f_isbasic;
    #endregion

    #region Instance

    /// <summary>Normal constructor for code "new Entity()"</summary>
    private M_PeiFang () : 
        base (MetaDefault) {
    }
    
    /// <summary>Normal constructor for code "new Entity(id)"</summary>
    private M_PeiFang (BGId id) : 
        base (MetaDefault ,id ) {
    }

    /// <summary>For inherited classes, when have custom meta</summary>
    private M_PeiFang (BGMetaEntity meta) : 
        base (meta) {
    }

    /// <summary>For inherited classes, when have custom meta</summary>
    private M_PeiFang (BGMetaEntity meta, BGId id) : 
        base (meta, id) {
    }

    #endregion

    #region Queries

    /// <summary>Filter for criteria</summary>
    public static M_PeiFang FindEntity (Predicate<M_PeiFang> filter) {
        // A null filter matches any entity, so the call then returns whichever entity the meta
        // finds first. The `as` cast yields null when nothing is found.
        return MetaDefault.FindEntity(entity => filter == null || filter((M_PeiFang)entity)) as M_PeiFang;
    }
    
    /// <summary>Filter for criteria</summary>
    public static List<M_PeiFang> FindEntities (Predicate<M_PeiFang> filter, List<M_PeiFang> result = null,Comparison<M_PeiFang> sort = null) {
        // A list passed in is appended to, not cleared. For example, a list holding 2 entities
        // plus 3 matches comes back with 5 items. A null list is replaced with a new one.
        result = result ?? new List<M_PeiFang>();
        // The static buffer is shared by every call, so it is cleared before use and again after
        // copying. Calls must not overlap, including calls made from inside filter or sort, or
        // they would clear each other's results.
        _find_Entities_Result.Clear();
        // Null filter and sort are passed on as null rather than wrapped, since a wrapper around a
        // null delegate would throw NullReferenceException when invoked. Non-null ones are wrapped
        // so they receive entities cast from BGEntity to M_PeiFang.
        MetaDefault.FindEntities (filter == null ? (Predicate<BGEntity>)null : (e)=> filter((M_PeiFang)e), _find_Entities_Result,sort == null ? (Comparison<BGEntity>)null : (e1,e2)=> sort((M_PeiFang)e1,(M_PeiFang)e2));
        // With zero matches, the copy and the second Clear are both skipped, and the buffer is
        // already empty from the first Clear.
        if(_find_Entities_Result.Count != 0) {
            for (int i = 0; i < _find_Entities_Result.Count; i++) {
                result.Add((M_PeiFang)_find_Entities_Result[i]);
            }
            _find_Entities_Result.Clear();
        }
        return result;
    }

    /// <summary>Execute action for each entity that matches criteria</summary>
    public static void ForEachEntity (Action<M_PeiFang> action,Predicate<M_PeiFang> filter = null,Comparison<M_PeiFang> sort = null) {
        // Filter and sort get the same null handling as in FindEntities. Action is always wrapped,
        // so a null action throws NullReferenceException at the first entity visited, and does
        // nothing if no entity is visited.
        MetaDefault.ForEachEntity (entity=> action((M_PeiFang)entity), filter ==null ? (Predicate<BGEntity>)null : entity=> filter((M_PeiFang)entity), sort == null ? (Comparison<BGEntity>)null : (e1,e2)=> sort((M_PeiFang)e1,(M_PeiFang)e2));
    }

    /// <summary>Find entity by id</summary>
    new public static M_PeiFang GetEntity (BGId entityId) {
        // The `new` modifier hides BGEntity's GetEntity with the same signature. The direct cast
        // passes null through unchanged but throws InvalidCastException if the entity found is not
        // an M_PeiFang.
        return (M_PeiFang)MetaDefault.GetEntity(entityId);
    }

    /// <summary>Find entity by index</summary>
    public static M_PeiFang GetEntity (int index) {
        // This uses the meta's indexer, so index is a position in the catalog, not an id. Changing
        // the catalog's rows can shift which entity a given index returns.
        return (M_PeiFang)MetaDefault[index];
    }

    /// <summary>Find entity by name</summary>
    new public static M_PeiFang GetEntity (string entityName) {
        // This is a lookup by entity name, with the same cast behavior as the id overload.
        return (M_PeiFang)MetaDefault.GetEntity(entityName);
    }

    /// <summary>Create an entity in a catalog with autogenerated id</summary>
    public static M_PeiFang NewEntity () {
        // The meta creates and registers the entity. The cast assumes the meta builds M_PeiFang
        // instances, as the nested Factory does.
        return (M_PeiFang)MetaDefault.NewEntity();
    }

    #endregion

    #region Factory

    #region Filed query factories

    /// <summary>
    /// Scratch list reused by FindEntities so that each query does not allocate an intermediate
    /// list. Its contents are only valid during a single call.
    /// </summary>
    static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();

    /// <summary>
    /// These static readonly fields hold one Factory instance for each listed entity class, created
    /// when M_PeiFang's static fields initialize. _factory21_PFS is this class's own Factory.
    /// </summary>
    private static readonly M_ZhuJue.Factory _factory0_PFS = new ();
    private static readonly M_XingNang.Factory _factory1_PFS = new ();
    private static readonly M_ShangBing.Factory _factory2_PFS = new ();
    private static readonly M_JSWugong.Factory _factory3_PFS = new ();
    private static readonly M_GWuGong.Factory _factory4_PFS = new ();
    private static readonly M_GWuGongDetail.Factory _factory5_PFS = new ();
    private static readonly M_GItem.Factory _factory6_PFS = new ();
    private static readonly M_GArea.Factory _factory7_PFS = new ();
    private static readonly M_GNpc.Factory _factory8_PFS = new ();
    private static readonly M_GNpcJiaRuTiaoJian.Factory _factory9_PFS = new ();
    private static readonly M_GNpcAttribute.Factory _factory10_PFS = new ();
    private static readonly M_GNpcWuGong.Factory _factory11_PFS = new ();
    private static readonly M_GNpcXieDai.Factory _factory12_PFS = new ();
    private static readonly M_RenWu.Factory _factory13_PFS = new ();
    private static readonly M_Area.Factory _factory14_PFS = new ();
    private static readonly M_QingYuan.Factory _factory15_PFS = new ();
    private static readonly M_Npc.Factory _factory16_PFS = new ();
    private static readonly M_JiGou.Factory _factory17_PFS = new ();
    private static readonly M_Life.Factory _factory18_PFS = new ();
    private static readonly M_GLianSuo.Factory _factory19_PFS = new ();
    private static readonly M_GShangBing.Factory _factory20_PFS = new ();
    private static readonly M_PeiFang.Factory _factory21_PFS = new ();
    private static readonly M_GYaoQing.Factory _factory22_PFS = new ();
    private static readonly M_JiaoXue.Factory _factory23_PFS = new ();
    private static readonly M_CaiJi.Factory _factory24_PFS = new ();
    private static readonly M_AttackArea.Factory _factory25_PFS = new ();
    private static readonly M_Xing.Factory _factory26_PFS = new ();
    private static readonly M_Ming.Factory _factory27_PFS = new ();
    private static readonly M_ChuanShou.Factory _factory28_PFS = new ();
    private static readonly M_Shop.Factory _factory29_PFS = new ();
    private static readonly M_GWeiLi.Factory _factory30_PFS = new ();
    private static readonly M_GQingJiaoPeiFang.Factory _factory31_PFS = new ();
    private static readonly M_MingZi.Factory _factory32_PFS = new ();
    private static readonly M_TouXiang.Factory _factory33_PFS = new ();
    private static readonly M_JingMai.Factory _factory34_PFS = new ();
    private static readonly M_GNPCWuGongType.Factory _factory35_PFS = new ();
    private static readonly M_MuBiao.Factory _factory36_PFS = new ();
    private static readonly M_ChengHao.Factory _factory37_PFS = new ();
    private static readonly M_NpcGongLi.Factory _factory38_PFS = new ();
    private static readonly M_XiaKeDao.Factory _factory39_PFS = new ();
    private static readonly M_MenPaiInfo.Factory _factory40_PFS = new ();
    private static readonly M_Ads.Factory _factory41_PFS = new ();
    private static readonly M_QYTemp.Factory _factory42_PFS = new ();
    private static readonly M_GCdKey.Factory _factory43_PFS = new ();

    #endregion

    /// <summary>
    /// For custom inherited by code
    /// </summary>
    public class Factory : BGEntity.EntityFactory {

        /// <summary>
        /// Because Factory is nested in M_PeiFang, it can call the private constructors, which
        /// outside code cannot call directly. This overload lets the base constructor assign the
        /// entity's id.
        /// </summary>
        public BGEntity NewEntity (BGMetaEntity meta) {
            return new M_PeiFang(meta);
        }

        /// <summary>
        /// This variant keeps a caller-supplied id instead of leaving the id to the base
        /// constructor.
        /// </summary>
        public BGEntity NewEntity (BGMetaEntity meta, BGId id) {
            return new M_PeiFang(meta,id);
        }
    }

    #endregion
}
