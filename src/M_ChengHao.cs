/*
 * Gives typed access to the rows of one BGDatabase table whose entries each hold a name, two enum
 * values, an int and a bool. Static getters look up the table and its field handles through
 * BGRepo.I by fixed BGId and cache them. Instance properties read and write this row's cell in
 * each cached field. Static helpers wrap the table's search, iteration, lookup and creation calls,
 * casting each BGEntity to M_ChengHao. The nested Factory is the only code shown that calls the
 * non-default private constructors.
 */
using BansheeGz.BGDatabase;

#pragma warning disable 1591

public class M_ChengHao : BGEntity
{

  /// <summary>
  /// Cache slots for the lazy getters below. Each stays null until first access and is fetched
  /// again whenever the cached object reports IsDeleted.
  /// </summary>
  static BGMetaRow _metaDefault;
  static BGFieldEntityName _ufle12jhs77_f_name;
  static BGFieldEnum _ufle12jhs77_f_rare;
  static BGFieldEnum _ufle12jhs77_f_shuxingtype;
  static BGFieldInt _ufle12jhs77_f_value;
  static BGFieldBool _ufle12jhs77_f_isget;

  public static BGMetaRow MetaDefault
  {
    get
    {
      // Because of the null-or-deleted check, a table that was removed or reloaded is looked up
      // again on the next access instead of being held stale. Every static helper and field getter
      // depends on this property.
      if (ReferenceEquals(_metaDefault, null) || _metaDefault.IsDeleted) _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(4975787157824370159UL, 12117323244276482716UL));
      return _metaDefault;
    }
  }

  public static BGRepoEvents Events
  {
    get { return BGRepo.I.Events; }
  }

  public static int CountEntities
  {
    // Delegates to the table, so the count reflects the repository at call time.
    get { return MetaDefault.CountEntities; }
  }

  // Fields

  /// <summary>
  /// Name
  /// </summary>
  public string f_name
  {
    // Each instance property reads or writes the cell at this entity's row, Index, through the
    // shared static field handle. The value lives in the field's storage, not in this object.
    get { return _f_name[Index]; }
    set { _f_name[Index] = value; }
  }
  /// <summary>
  /// ChengHaoRare
  /// </summary>
  public ChengHaoRare f_rare
  {
    // The stored enum value is cast to ChengHaoRare on read. On write it is handed to the field as
    // given.
    get { return (ChengHaoRare) _f_rare[Index]; }
    set { _f_rare[Index] = value; }
  }
  /// <summary>
  /// ShuXingType
  /// </summary>
  public ShuXingType f_shuxingtype
  {
    get { return (ShuXingType) _f_shuxingtype[Index]; }
    set { _f_shuxingtype[Index] = value; }
  }
  /// <summary>
  /// Value
  /// </summary>
  public int f_value
  {
    get { return _f_value[Index]; }
    set { _f_value[Index] = value; }
  }
  /// <summary>
  /// IsGet
  /// </summary>
  public bool f_isget
  {
    get { return _f_isget[Index]; }
    set { _f_isget[Index] = value; }
  }

  public static BGFieldEntityName _f_name
  {
    get
    {
      // Same lazy pattern as MetaDefault, keyed by this field's BGId within that table. The direct
      // cast throws InvalidCastException if the field found has a different type.
      if (ReferenceEquals(_ufle12jhs77_f_name, null) || _ufle12jhs77_f_name.IsDeleted) _ufle12jhs77_f_name = (BGFieldEntityName) MetaDefault.GetField(new BGId(5742841411010641322L, 1686053802236880299L), true);
      return _ufle12jhs77_f_name;
    }
  }

  public static BGFieldEnum _f_rare
  {
    get
    {
      if (ReferenceEquals(_ufle12jhs77_f_rare, null) || _ufle12jhs77_f_rare.IsDeleted) _ufle12jhs77_f_rare = (BGFieldEnum) MetaDefault.GetField(new BGId(5146419537069285278L, 1240487498701649854L), true);
      return _ufle12jhs77_f_rare;
    }
  }

  public static BGFieldEnum _f_shuxingtype
  {
    get
    {
      if (ReferenceEquals(_ufle12jhs77_f_shuxingtype, null) || _ufle12jhs77_f_shuxingtype.IsDeleted) _ufle12jhs77_f_shuxingtype = (BGFieldEnum) MetaDefault.GetField(new BGId(5182429456123040346L, 4674555428250407315L), true);
      return _ufle12jhs77_f_shuxingtype;
    }
  }

  public static BGFieldInt _f_value
  {
    get
    {
      if (ReferenceEquals(_ufle12jhs77_f_value, null) || _ufle12jhs77_f_value.IsDeleted) _ufle12jhs77_f_value = (BGFieldInt) MetaDefault.GetField(new BGId(5552947108634359613UL, 9419800485059340219UL), true);
      return _ufle12jhs77_f_value;
    }
  }

  public static BGFieldBool _f_isget
  {
    get
    {
      if (ReferenceEquals(_ufle12jhs77_f_isget, null) || _ufle12jhs77_f_isget.IsDeleted) _ufle12jhs77_f_isget = (BGFieldBool) MetaDefault.GetField(new BGId(5322893598316719247L, 495521492980682400L), true);
      return _ufle12jhs77_f_isget;
    }
  }

  /// <summary>
  /// The parameterless and id-only constructors bind to MetaDefault. The meta overloads accept any
  /// table and are the ones Factory uses.
  /// </summary>
  private M_ChengHao() : base(MetaDefault) {
  }

  private M_ChengHao(BGId id) : base(MetaDefault, id) {
  }

  private M_ChengHao(BGMetaEntity meta) : base(meta) {
  }

  private M_ChengHao(BGMetaEntity meta, BGId id) : base(meta, id) {
  }

  public static M_ChengHao FindEntity(System.Predicate<M_ChengHao> filter)
  {
    // A null filter matches every row, so the table's FindEntity result is returned as is. The
    // as-cast yields null when nothing is found.
    return MetaDefault.FindEntity(entity => filter==null || filter((M_ChengHao)entity)) as M_ChengHao;
  }

  /// <summary>
  /// Shared scratch list that receives the untyped matches. It is cleared before each search and
  /// after the copy, so it is empty between calls.
  /// </summary>
  static readonly System.Collections.Generic.List<BGEntity> _find_Entities_Result = new System.Collections.Generic.List<BGEntity>();
  public static System.Collections.Generic.List<M_ChengHao> FindEntities(System.Predicate<M_ChengHao> filter, System.Collections.Generic.List<M_ChengHao> result = null, System.Comparison<M_ChengHao> sort = null)
  {
    // When the caller passes a list, matches are appended, not replaced. For example, a list
    // already holding 2 items plus 3 matches returns 5 items.
    result = result ?? new System.Collections.Generic.List<M_ChengHao>();
    _find_Entities_Result.Clear();
    // Null filter or sort stay null rather than being wrapped, leaving the table's own default in
    // place. Otherwise each lambda casts the BGEntity arguments before calling the typed delegate.
    MetaDefault.FindEntities(filter==null?(System.Predicate<BGEntity>)null:e => filter((M_ChengHao)e), _find_Entities_Result, sort==null?(System.Comparison<BGEntity>)null:(e1,e2) => sort((M_ChengHao)e1,(M_ChengHao)e2));
    if (_find_Entities_Result.Count > 0) {
      // Copies in the table's order, which already reflects sort when one was given.
      for (int i = 0; i < _find_Entities_Result.Count; i++) result.Add((M_ChengHao)_find_Entities_Result[i]);
      _find_Entities_Result.Clear();
    }
    return result;
  }

  public static void ForEachEntity(System.Action<M_ChengHao> action, System.Predicate<M_ChengHao> filter = null, System.Comparison<M_ChengHao> sort = null)
  {
    // Only filter and sort are null-checked. Action is invoked for each visited entity, so it must
    // be non-null whenever any row passes the filter.
    MetaDefault.ForEachEntity(entity => action((M_ChengHao)entity), filter==null?(System.Predicate<BGEntity>)null:entity => filter((M_ChengHao)entity), sort==null?(System.Comparison<BGEntity>)null:(e1,e2) => sort((M_ChengHao)e1,(M_ChengHao)e2));
  }

  public static M_ChengHao GetEntity(BGId entityId)
  {
    // A null result passes through the cast. An entity of another class would throw
    // InvalidCastException.
    return (M_ChengHao) MetaDefault.GetEntity(entityId);
  }

  public static M_ChengHao GetEntity(int index)
  {
    // Index addresses the table's indexer, the same row position that instance properties use as
    // Index.
    return (M_ChengHao) MetaDefault[index];
  }

  public static M_ChengHao GetEntity(string entityName)
  {
    return (M_ChengHao) MetaDefault.GetEntity(entityName);
  }

  public static M_ChengHao NewEntity()
  {
    // The new row is created by the table, which returns it as BGEntity. The cast assumes it was
    // built as M_ChengHao.
    return (M_ChengHao) MetaDefault.NewEntity();
  }

  /// <summary>
  /// One Factory instance per listed entity class, including M_ChengHao itself, all created when
  /// this type is first initialized.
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

  public class Factory : BGEntity.EntityFactory
  {
    /// <summary>
    /// Builds an entity for the given table. The private constructors are reachable here because
    /// Factory is nested inside M_ChengHao.
    /// </summary>
    public BGEntity NewEntity(BGMetaEntity meta)
    {
      return new M_ChengHao(meta);
    }

    public BGEntity NewEntity(BGMetaEntity meta, BGId id)
    {
      return new M_ChengHao(meta,id);
    }
  }

}
#pragma warning restore 1591
