/*
 * Gives typed access to the rows of one BGDatabase table, which is located in the repository by a
 * fixed meta id. The static MetaDefault property and the static field accessors look up their
 * database objects on first use, cache them in static fields, and look them up again if the cached
 * object has been deleted. Each instance property reads or writes one column by indexing a cached
 * field object with the entity's own Index. The static find, iterate and get helpers pass their
 * work to the cached meta and cast each BGEntity result back to M_JiaoXue.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

/// <summary>
/// All constructors are private, so outside code gets instances through Factory, NewEntity or the
/// lookup helpers. The casts in those helpers assume the meta builds its rows as M_JiaoXue objects.
/// </summary>
public class M_JiaoXue : BGEntity
{
	#region ---------------- Constructors
	//References to factories, needed if you want to use PFS (put file per class)
	private static readonly M_ZhuJue.Factory _factory0_PFS = new M_ZhuJue.Factory();
	/// <summary>
	/// Each of these initializers is part of this class's static field initialization, so it runs
	/// before any static field here is first used. That builds one factory for every entity type
	/// listed, 44 in all, including this class's own factory on the _factory23 line.
	/// </summary>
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
	//factory for entities of this type
	public class Factory : BGEntity.EntityFactory
	{
		/// <summary>
		/// Creates a row object bound to the given meta. The repository assigns the identity, since
		/// no id is passed.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta)
		{
			return new M_JiaoXue(meta);
		}

		/// <summary>
		/// Passes an existing BGId through, so the new object keeps that identity instead of
		/// getting a new one.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id)
		{
			return new M_JiaoXue(meta, id);
		}
	}
	//constructors
	private M_JiaoXue() : base(MetaDefault) {}
    /// <summary>
    /// Binds the row to MetaDefault, so using this constructor resolves the default meta first.
    /// </summary>
    private M_JiaoXue(BGId id) : base(MetaDefault,id) {}
    /// <summary>
    /// Keeps whatever meta the caller gives. Factory uses this overload, so rows can belong to a
    /// meta other than MetaDefault.
    /// </summary>
    private M_JiaoXue(BGMetaEntity meta) : base(meta) { }
    private M_JiaoXue(BGMetaEntity meta,BGId id) : base(meta, id) { }
	#endregion

	#region ---------------- Default meta
	/// <summary>
	/// Cached meta. It stays null until MetaDefault is first read and is replaced whenever the
	/// cached object reports IsDeleted.
	/// </summary>
	private static BGMetaRow _metaDefault;
	/// <summary>
	/// A live cached meta is returned directly. Otherwise the assignment expression stores the
	/// repository lookup and returns it in one step, so later reads skip the lookup until that meta
	/// is deleted.
	/// </summary>
	public static BGMetaRow MetaDefault  => _metaDefault != null && !_metaDefault.IsDeleted ? _metaDefault 
	                                    : _metaDefault = BGRepo.I.GetMeta<BGMetaRow> (new BGId (4933491701133034446ul, 13901244948306816152ul)); //defaultMeta for entity type


	#endregion

	#region ---------------- Additional static Find methods
	/// <summary>
	/// Scratch list shared by every FindEntities call. It is cleared before the query and again
	/// after copying, so it holds no entities between calls.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
	/// <summary>
	/// A null filter is wrapped as a predicate that matches every entity, so the call yields
	/// whichever entity the meta finds first. The as-cast turns a null result into null instead of
	/// throwing.
	/// </summary>
	public static M_JiaoXue FindEntity(Predicate<M_JiaoXue> filter) => MetaDefault.FindEntity (new Predicate<BGEntity>(entity => filter == null || filter((M_JiaoXue)entity))) as M_JiaoXue;
	/// <summary>
	/// Appends matches to result and does not clear it first. For example, a caller list that
	/// already holds 2 rows, with 3 matching rows found, comes back with 5 items.
	/// </summary>
	public static List<M_JiaoXue> FindEntities (Predicate<M_JiaoXue> filter, List<M_JiaoXue> result = null, Comparison<M_JiaoXue> sort = null)
	{
		// A null result list is replaced by a new empty list. The shared buffer is emptied so the
		// meta writes into a clean list.
		result = result ?? new List<M_JiaoXue>(); _find_Entities_Result.Clear();
		// A null filter or null sort is passed on as null instead of being wrapped, which leaves
		// the meta's own handling of an absent filter or order in effect. When given, they are
		// adapted by casting each BGEntity to M_JiaoXue.
		MetaDefault.FindEntities (filter == null ? null : new Predicate<BGEntity> (e => filter ((M_JiaoXue) e)), _find_Entities_Result, sort == null ? null : new Comparison<BGEntity>((e1,e2) => sort ((M_JiaoXue)e1,(M_JiaoXue)e2)));
		// The copy keeps the meta's order, so any sort applied above carries into result. A row
		// that is not an M_JiaoXue makes the cast throw partway through the copy.
		if (_find_Entities_Result.Count > 0) {
			for (int n = 0; n < _find_Entities_Result.Count; n++) result.Add ((M_JiaoXue) _find_Entities_Result[n]);
			_find_Entities_Result.Clear();
		}
		return result;
	}
	/// <summary>
	/// The action is always wrapped, so a null action throws NullReferenceException when the first
	/// entity is visited. Filter and sort follow the same null-passthrough rule as FindEntities.
	/// </summary>
	public static void ForEachEntity (Action<M_JiaoXue> action, Predicate<M_JiaoXue> filter = null, Comparison<M_JiaoXue> sort = null) => MetaDefault.ForEachEntity (entity => action((M_JiaoXue)entity), filter == null ? null : new Predicate<BGEntity>( entity => filter((M_JiaoXue) entity)), sort == null ? null : new Comparison<BGEntity>((e1,e2) => sort ((M_JiaoXue)e1,(M_JiaoXue)e2)));
	#endregion

	#region ---------------- Events
	/// <summary>
	/// Returns the repository-wide event hub, so handlers registered here are not limited to this
	/// entity type.
	/// </summary>
	public static BGRepoEvents Events => BGRepo.I.Events; 
	#endregion

	#region ---------------- Utility methods
	/// <summary>
	/// The cast throws InvalidCastException if the id resolves to an entity of another class. A
	/// null lookup result casts to null.
	/// </summary>
	public static M_JiaoXue GetEntity (BGId entityId) => (M_JiaoXue)MetaDefault.GetEntity (entityId);
	/// <summary>
	/// Uses the meta's positional indexer, so the index is the row's position in the table and not
	/// an id.
	/// </summary>
	public static M_JiaoXue GetEntity (int    index   ) => (M_JiaoXue)MetaDefault[index];
    /// <summary>
    /// Looks a row up by its entity name, the value stored in the name column.
    /// </summary>
    public static M_JiaoXue GetEntity(string entityName  ) => (M_JiaoXue)MetaDefault.GetEntity (entityName);
    /// <summary>
    /// Adds a new row to the default meta. The cast relies on that meta creating its rows as
    /// M_JiaoXue.
    /// </summary>
    public static M_JiaoXue NewEntity()                    => (M_JiaoXue)MetaDefault.NewEntity();
	#endregion

	#region ---------------- Default Meta, fields and typed values

	/// <summary>
	/// Counts the rows of the default meta only, so rows bound to another meta through Factory are
	/// not included.
	/// </summary>
	public static int CountEntities => MetaDefault.CountEntities;

	//--- field accessors
	public static BGFieldEntityName 	_f_name      => _ufle12jhs77_f_name != null && !_ufle12jhs77_f_name.IsDeleted ? _ufle12jhs77_f_name : _ufle12jhs77_f_name = (BGFieldEntityName)         MetaDefault.GetField (new BGId (4892990858351964310ul, 16931533763820734886ul), true); //entity name (string)
	/// <summary>
	/// Every accessor in this block uses the MetaDefault caching pattern. It returns the cached
	/// field unless it is null or deleted, and otherwise fetches the field from MetaDefault by its
	/// fixed BGId and stores it. The cast to the declared field type throws if the meta's field has
	/// a different type.
	/// </summary>
	public static BGFieldString 		_f_mijiname  => _ufle12jhs77_f_mijiname != null && !_ufle12jhs77_f_mijiname.IsDeleted ? _ufle12jhs77_f_mijiname : _ufle12jhs77_f_mijiname = (BGFieldString)         MetaDefault.GetField (new BGId (5254426868708051474ul, 16619835812447877552ul), true);
	/// <summary>
	/// The matching typed property casts the stored value to ItemRare, so this column must hold
	/// values of that enum.
	/// </summary>
	public static BGFieldEnum 		    _f_mijirare  => _ufle12jhs77_f_mijirare != null && !_ufle12jhs77_f_mijirare.IsDeleted ? _ufle12jhs77_f_mijirare : _ufle12jhs77_f_mijirare = (BGFieldEnum)           MetaDefault.GetField (new BGId (5122569527230630386ul, 7051089092996122043ul), true);
	/// <summary>
	/// Read back as BingQiType by f_mijitype, so stored values must belong to that enum.
	/// </summary>
	public static BGFieldEnum           _f_mijitype  => _ufle12jhs77_f_mijitype != null && !_ufle12jhs77_f_mijitype.IsDeleted ? _ufle12jhs77_f_mijitype : _ufle12jhs77_f_mijitype = (BGFieldEnum)           MetaDefault.GetField (new BGId (5371717085297572680ul, 8157192967214517694ul), true);
	public static BGFieldString 		_f_juesename => _ufle12jhs77_f_juesename != null && !_ufle12jhs77_f_juesename.IsDeleted ? _ufle12jhs77_f_juesename : _ufle12jhs77_f_juesename = (BGFieldString)         MetaDefault.GetField (new BGId (5352262681589238482ul, 14974249224059109260ul), true);
	public static BGFieldInt 			_f_jindu     => _ufle12jhs77_f_jindu != null && !_ufle12jhs77_f_jindu.IsDeleted ? _ufle12jhs77_f_jindu : _ufle12jhs77_f_jindu = (BGFieldInt)             MetaDefault.GetField (new BGId (5461953435353515307ul, 13490895184341926054ul), true);
	public static BGFieldInt 			_f_lvli      => _ufle12jhs77_f_lvli != null && !_ufle12jhs77_f_lvli.IsDeleted ? _ufle12jhs77_f_lvli : _ufle12jhs77_f_lvli = (BGFieldInt)               MetaDefault.GetField (new BGId (5553518383397572384ul, 17262804394730922881ul), true);
	public static BGFieldInt 			_f_gengu     => _ufle12jhs77_f_gengu != null && !_ufle12jhs77_f_gengu.IsDeleted ? _ufle12jhs77_f_gengu : _ufle12jhs77_f_gengu = (BGFieldInt)               MetaDefault.GetField (new BGId (4952899492342186592ul, 12496047467948183993ul), true);
	public static BGFieldInt 			_f_tipo      => _ufle12jhs77_f_tipo != null && !_ufle12jhs77_f_tipo.IsDeleted ? _ufle12jhs77_f_tipo : _ufle12jhs77_f_tipo = (BGFieldInt)                 MetaDefault.GetField (new BGId (4681336576981046071ul, 14813979380675167639ul), true);
	public static BGFieldInt 			_f_shenfa    => _ufle12jhs77_f_shenfa != null && !_ufle12jhs77_f_shenfa.IsDeleted ? _ufle12jhs77_f_shenfa : _ufle12jhs77_f_shenfa = (BGFieldInt)             MetaDefault.GetField (new BGId (4768257481541262110ul, 12268610176711606660ul), true);
	public static BGFieldInt 			_f_wuyi      => _ufle12jhs77_f_wuyi != null && !_ufle12jhs77_f_wuyi.IsDeleted ? _ufle12jhs77_f_wuyi : _ufle12jhs77_f_wuyi = (BGFieldInt)                 MetaDefault.GetField (new BGId (4830394143246492624ul, 8022208416257064858ul), true);
	/// <summary>
	/// Backs the bool property f_islearn. Unlike the string columns, its summary does not mark null
	/// as allowed.
	/// </summary>
	public static BGFieldBool 			_f_islearn   => _ufle12jhs77_f_islearn != null && !_ufle12jhs77_f_islearn.IsDeleted ? _ufle12jhs77_f_islearn : _ufle12jhs77_f_islearn = (BGFieldBool)             MetaDefault.GetField (new BGId (4624730606105359269ul, 15100116235349303198ul), true);
	public static BGFieldInt 			_f_jigoulv   => _ufle12jhs77_f_jigoulv != null && !_ufle12jhs77_f_jigoulv.IsDeleted ? _ufle12jhs77_f_jigoulv : _ufle12jhs77_f_jigoulv = (BGFieldInt)             MetaDefault.GetField (new BGId (5028586695657322569ul, 10619400809661520809ul), true);
	public static BGFieldInt 			_f_cost      => _ufle12jhs77_f_cost != null && !_ufle12jhs77_f_cost.IsDeleted ? _ufle12jhs77_f_cost : _ufle12jhs77_f_cost = (BGFieldInt)                 MetaDefault.GetField (new BGId (4859591112556651801ul, 2246631173905959841ul), true);
	public static BGFieldString 		_f_qianzhi   => _ufle12jhs77_f_qianzhi != null && !_ufle12jhs77_f_qianzhi.IsDeleted ? _ufle12jhs77_f_qianzhi : _ufle12jhs77_f_qianzhi = (BGFieldString)           MetaDefault.GetField (new BGId (5115297604477967161ul, 4959134101824688313ul), true);

	//--- typed values
		///<summary>Gets or sets value of 'name' for this entity  Null value is allowed</summary>
		public string f_name { get => _f_name[Index]; set => _f_name[Index] = value; }
		///<summary>Gets or sets value of 'mijiname' for this entity  Null value is allowed</summary>
		public string f_mijiname { get => _f_mijiname[Index]; set => _f_mijiname[Index] = value; }
		///<summary>Gets or sets value of 'mijirare' for this entity</summary>
		public ItemRare f_mijirare { get => (ItemRare)_f_mijirare[Index]; set => _f_mijirare[Index] = value; }
		///<summary>Gets or sets value of 'mijitype' for this entity</summary>
		public BingQiType f_mijitype { get => (BingQiType)_f_mijitype[Index]; set => _f_mijitype[Index] = value; }
		///<summary>Gets or sets value of 'juesename' for this entity  Null value is allowed</summary>
		public string f_juesename { get => _f_juesename[Index]; set => _f_juesename[Index] = value; }
		///<summary>Gets or sets value of 'jindu' for this entity</summary>
		public int f_jindu { get => _f_jindu[Index]; set => _f_jindu[Index] = value; }
		///<summary>Gets or sets value of 'lvli' for this entity</summary>
		public int f_lvli { get => _f_lvli[Index]; set => _f_lvli[Index] = value; }
		///<summary>Gets or sets value of 'gengu' for this entity</summary>
		public int f_gengu { get => _f_gengu[Index]; set => _f_gengu[Index] = value; }
		///<summary>Gets or sets value of 'tipo' for this entity</summary>
		public int f_tipo { get => _f_tipo[Index]; set => _f_tipo[Index] = value; }
		///<summary>Gets or sets value of 'shenfa' for this entity</summary>
		public int f_shenfa { get => _f_shenfa[Index]; set => _f_shenfa[Index] = value; }
		///<summary>Gets or sets value of 'wuyi' for this entity</summary>
		public int f_wuyi { get => _f_wuyi[Index]; set => _f_wuyi[Index] = value; }
		///<summary>Gets or sets value of 'islearn' for this entity</summary>
		public bool f_islearn { get => _f_islearn[Index]; set => _f_islearn[Index] = value; }
		///<summary>Gets or sets value of 'jigoulv' for this entity</summary>
		public int f_jigoulv { get => _f_jigoulv[Index]; set => _f_jigoulv[Index] = value; }
		///<summary>Gets or sets value of 'cost' for this entity</summary>
		public int f_cost { get => _f_cost[Index]; set => _f_cost[Index] = value; }
		///<summary>Gets or sets value of 'qianzhi' for this entity  Null value is allowed</summary>
		public string f_qianzhi { get => _f_qianzhi[Index]; set => _f_qianzhi[Index] = value; }

	//fields
	private static BGFieldEntityName 	_ufle12jhs77_f_name;
	/// <summary>
	/// Backing caches for the accessors above. Each stays null until its accessor is first read and
	/// is refreshed by that accessor once the cached field reports IsDeleted.
	/// </summary>
	private static BGFieldString 		_ufle12jhs77_f_mijiname;
	private static BGFieldEnum 		    _ufle12jhs77_f_mijirare;
	private static BGFieldEnum          _ufle12jhs77_f_mijitype;
	private static BGFieldString 		_ufle12jhs77_f_juesename;
	private static BGFieldInt 			_ufle12jhs77_f_jindu;
	private static BGFieldInt 			_ufle12jhs77_f_lvli;
	private static BGFieldInt 			_ufle12jhs77_f_gengu;
	private static BGFieldInt 			_ufle12jhs77_f_tipo;
	private static BGFieldInt 			_ufle12jhs77_f_shenfa;
	private static BGFieldInt 			_ufle12jhs77_f_wuyi;
	private static BGFieldBool 			_ufle12jhs77_f_islearn;
	private static BGFieldInt 			_ufle12jhs77_f_jigoulv;
	private static BGFieldInt 			_ufle12jhs77_f_cost;
	private static BGFieldString 		_ufle12jhs77_f_qianzhi;

	#endregion

}
