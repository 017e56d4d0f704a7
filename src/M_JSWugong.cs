/*
 * Presents one BGDatabase table as the typed entity class M_JSWugong, with each column exposed as
 * a property of a single row. Each instance property reads or writes its column through a static
 * field accessor, indexed by the entity's Index. Those accessors, and MetaDefault itself, are
 * cached in static fields. They are fetched again from BGRepo.I by a fixed BGId whenever the cache
 * is null or its object reports IsDeleted. The static query methods forward to MetaDefault,
 * wrapping typed predicates and comparisons as BGEntity ones and casting results back. The nested
 * Factory builds instances through the private constructors.
 */
using BansheeGz.BGDatabase;
using System;
using System.Collections.Generic;

/// <summary>
/// Instance properties hold no data of their own; each one forwards to a shared column object at
/// this entity's Index, so two instances with the same Index see the same values.
/// </summary>
public class M_JSWugong : BGEntity {

	#region Meta
	/// <summary>
	/// Shared by every accessor in the class; if the cached meta is deleted, the next MetaDefault
	/// read replaces it with whatever BGRepo.I returns for the same id.
	/// </summary>
	private static BGMetaRow _metaDefault;
	/** Default meta, reloaded if missing or deleted */
	public static BGMetaRow MetaDefault { get { return _metaDefault != null && !(_metaDefault as BGMetaEntity).IsDeleted ? _metaDefault : _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5624835679151631844L, 2906488636143587727L)); } }
	#endregion

	#region Entity
	/** Events over entities */
	public static BGRepoEvents Events { get { return BGRepo.I.Events; } }
	/** Number of entities in meta */
	public static int CountEntities { get { return MetaDefault.CountEntities; } }
	
	/** Field name value  */
	public string f_name { get { return _f_name[Index]; } set { _f_name[Index] = value; } }

	/** Field juesename value  */
	public string f_juesename { get { return _f_juesename[Index]; } set { _f_juesename[Index] = value; } }

	/** Field wugongname value  */
	public string f_wugongname { get { return _f_wugongname[Index]; } set { _f_wugongname[Index] = value; } }

	/** Field wugongtype value  */
	public BingQiType f_wugongtype { get { return (BingQiType) _f_wugongtype[Index]; } set { _f_wugongtype[Index] = value; } }

	/** Field currentlv value  */
	public int f_currentlv { get { return _f_currentlv[Index]; } set { _f_currentlv[Index] = value; } }

	/** Field maxlv value  */
	public int f_maxlv { get { return _f_maxlv[Index]; } set { _f_maxlv[Index] = value; } }

	/** Field currentexp value  */
	public int f_currentexp { get { return _f_currentexp[Index]; } set { _f_currentexp[Index] = value; } }

	/** Field maxexp value  */
	public int f_maxexp { get { return _f_maxexp[Index]; } set { _f_maxexp[Index] = value; } }

	/** Field liansuo_mp value  */
	public LianSuo_MP f_liansuo_mp { get { return (LianSuo_MP) _f_liansuo_mp[Index]; } set { _f_liansuo_mp[Index] = value; } }

	/** Field liansuo_fg1 value  */
	public LianSuo_FG f_liansuo_fg1 { get { return (LianSuo_FG) _f_liansuo_fg1[Index]; } set { _f_liansuo_fg1[Index] = value; } }

	/** Field liansuo_fg2 value  */
	public LianSuo_FG f_liansuo_fg2 { get { return (LianSuo_FG) _f_liansuo_fg2[Index]; } set { _f_liansuo_fg2[Index] = value; } }

	/** Field name. */ 
	private static BGFieldEntityName _ufle12jhs77_f_name = null;
	/// <summary>
	/// Unlike the other string columns, this field is cast to BGFieldEntityName; the explicit cast
	/// throws if the field found under this id has another type.
	/// </summary>
	public static BGFieldEntityName _f_name { get { return _ufle12jhs77_f_name != null && !(_ufle12jhs77_f_name as BGMetaObject).IsDeleted ? _ufle12jhs77_f_name : _ufle12jhs77_f_name = (BGFieldEntityName) MetaDefault.GetField(new BGId(5159721075476093750UL, 16246468842826923412UL), true); } }

	/** Field juesename. */ 
	private static BGFieldString _ufle12jhs77_f_juesename = null;
	/// <summary>
	/// Cache check runs on every access: a live cached field is returned directly, while a null or
	/// deleted one is looked up again in MetaDefault by id.
	/// </summary>
	public static BGFieldString _f_juesename { get { return _ufle12jhs77_f_juesename != null && !(_ufle12jhs77_f_juesename as BGMetaObject).IsDeleted ? _ufle12jhs77_f_juesename : _ufle12jhs77_f_juesename = (BGFieldString) MetaDefault.GetField(new BGId(5511761211994665794L, 4024597837828358077L), true); } }

	/** Field wugongname. */ 
	private static BGFieldString _ufle12jhs77_f_wugongname = null;
	public static BGFieldString _f_wugongname { get { return _ufle12jhs77_f_wugongname != null && !(_ufle12jhs77_f_wugongname as BGMetaObject).IsDeleted ? _ufle12jhs77_f_wugongname : _ufle12jhs77_f_wugongname = (BGFieldString) MetaDefault.GetField(new BGId(4822628916101422316L, 7826424255069833625L), true); } }

	/** Field wugongtype. */ 
	private static BGFieldEnum _ufle12jhs77_f_wugongtype = null;
	/// <summary>
	/// The f_wugongtype property casts whatever this field stores at Index to BingQiType on read.
	/// </summary>
	public static BGFieldEnum _f_wugongtype { get { return _ufle12jhs77_f_wugongtype != null && !(_ufle12jhs77_f_wugongtype as BGMetaObject).IsDeleted ? _ufle12jhs77_f_wugongtype : _ufle12jhs77_f_wugongtype = (BGFieldEnum) MetaDefault.GetField(new BGId(5131136895112598110L, 2890440158361612186L), true); } }

	/** Field currentlv. */ 
	private static BGFieldInt _ufle12jhs77_f_currentlv = null;
	/// <summary>
	/// Backs f_currentlv; the getter returns the stored int unchanged, with no clamping against
	/// f_maxlv.
	/// </summary>
	public static BGFieldInt _f_currentlv { get { return _ufle12jhs77_f_currentlv != null && !(_ufle12jhs77_f_currentlv as BGMetaObject).IsDeleted ? _ufle12jhs77_f_currentlv : _ufle12jhs77_f_currentlv = (BGFieldInt) MetaDefault.GetField(new BGId(5736031145794416165UL, 17637913461355500428UL), true); } }

	/** Field maxlv. */ 
	private static BGFieldInt _ufle12jhs77_f_maxlv = null;
	public static BGFieldInt _f_maxlv { get { return _ufle12jhs77_f_maxlv != null && !(_ufle12jhs77_f_maxlv as BGMetaObject).IsDeleted ? _ufle12jhs77_f_maxlv : _ufle12jhs77_f_maxlv = (BGFieldInt) MetaDefault.GetField(new BGId(4742990470481125332UL, 14237398245236383365UL), true); } }

	/** Field currentexp. */ 
	private static BGFieldInt _ufle12jhs77_f_currentexp = null;
	/// <summary>
	/// Backs f_currentexp; nothing in this class relates it to f_maxexp, so any int can be stored.
	/// </summary>
	public static BGFieldInt _f_currentexp { get { return _ufle12jhs77_f_currentexp != null && !(_ufle12jhs77_f_currentexp as BGMetaObject).IsDeleted ? _ufle12jhs77_f_currentexp : _ufle12jhs77_f_currentexp = (BGFieldInt) MetaDefault.GetField(new BGId(5430747076665707816L, 1610146122995911815L), true); } }

	/** Field maxexp. */ 
	private static BGFieldInt _ufle12jhs77_f_maxexp = null;
	public static BGFieldInt _f_maxexp { get { return _ufle12jhs77_f_maxexp != null && !(_ufle12jhs77_f_maxexp as BGMetaObject).IsDeleted ? _ufle12jhs77_f_maxexp : _ufle12jhs77_f_maxexp = (BGFieldInt) MetaDefault.GetField(new BGId(5161479679085139791L, 1416567317831313036L), true); } }

	/** Field liansuo_mp. */ 
	private static BGFieldEnum _ufle12jhs77_f_liansuo_mp = null;
	/// <summary>
	/// Backs f_liansuo_mp, whose getter casts the stored value to LianSuo_MP.
	/// </summary>
	public static BGFieldEnum _f_liansuo_mp { get { return _ufle12jhs77_f_liansuo_mp != null && !(_ufle12jhs77_f_liansuo_mp as BGMetaObject).IsDeleted ? _ufle12jhs77_f_liansuo_mp : _ufle12jhs77_f_liansuo_mp = (BGFieldEnum) MetaDefault.GetField(new BGId(5232803007871165164L, 1478446404004814003L), true); } }

	/** Field liansuo_fg1. */ 
	private static BGFieldEnum _ufle12jhs77_f_liansuo_fg1 = null;
	/// <summary>
	/// This field and the one below back f_liansuo_fg1 and f_liansuo_fg2; both properties cast to
	/// LianSuo_FG but read separate fields with different ids.
	/// </summary>
	public static BGFieldEnum _f_liansuo_fg1 { get { return _ufle12jhs77_f_liansuo_fg1 != null && !(_ufle12jhs77_f_liansuo_fg1 as BGMetaObject).IsDeleted ? _ufle12jhs77_f_liansuo_fg1 : _ufle12jhs77_f_liansuo_fg1 = (BGFieldEnum) MetaDefault.GetField(new BGId(5036173569689666903UL, 18260627160884163247UL), true); } }

	/** Field liansuo_fg2. */ 
	private static BGFieldEnum _ufle12jhs77_f_liansuo_fg2 = null;
	public static BGFieldEnum _f_liansuo_fg2 { get { return _ufle12jhs77_f_liansuo_fg2 != null && !(_ufle12jhs77_f_liansuo_fg2 as BGMetaObject).IsDeleted ? _ufle12jhs77_f_liansuo_fg2 : _ufle12jhs77_f_liansuo_fg2 = (BGFieldEnum) MetaDefault.GetField(new BGId(5216037898392611654UL, 16503241758971906435UL), true); } }

	#region Instance members
    /// <summary>
    /// All constructors are private, so outside code gets instances through the static methods or
    /// through Factory.
    /// </summary>
    private M_JSWugong() : base((BGMetaEntity)MetaDefault) {}
	private M_JSWugong(BGId id) : base((BGMetaEntity)MetaDefault, id){}
	/// <summary>
	/// Factory calls this overload and the one below with the meta it is given, rather than
	/// MetaDefault.
	/// </summary>
	private M_JSWugong(BGMetaEntity meta) : base(meta){}
	private M_JSWugong(BGMetaEntity meta, BGId id) : base(meta, id) {}
	#endregion
	#endregion

	#region Static methods
	/** Find first entity maching predicate, null if not found */
	public static M_JSWugong FindEntity(Predicate<M_JSWugong> filter) {
		// A null filter matches every entity, so the first entity is returned; the "as" cast
		// yields null when nothing matches.
		return MetaDefault.FindEntity(entity => filter == null || filter((M_JSWugong) entity)) as M_JSWugong;
	}

	/** Find entities
		@param filter  - matching predicate
		@param result - list to add result entities, if null - list will be created
		@param sort - sorting comparison function
		@return result (see parameter above)*/
	public static List<M_JSWugong> FindEntities(Predicate<M_JSWugong> filter, List<M_JSWugong> result = null, Comparison<M_JSWugong> sort = null) {
		// A caller-supplied list is appended to, not cleared, so items already in it stay ahead of
		// the new matches.
		result = result ?? new List<M_JSWugong>();
		//here we use temp list, cause this FindEntities returns M_JSWugong, and equivalent function in MetaDefault returns List<BGEntity>
		_find_Entities_Result.Clear();
		// A null filter or sort is passed on as null rather than wrapped. Matches go into the
		// shared static list, which is cleared before this call and again after copying.
		MetaDefault.FindEntities(filter == null ? (Predicate<BGEntity>)null : (e => filter((M_JSWugong) e)), _find_Entities_Result, sort == null ? (Comparison<BGEntity>) null : ((e1, e2)=>sort((M_JSWugong) e1, (M_JSWugong) e2)));
		// When nothing matched, the copy loop and the second Clear are skipped, since the list is
		// already empty.
		if (_find_Entities_Result.Count != 0) {
			// Copies in the order MetaDefault produced, so a supplied sort order is kept in
			// result.
			for (int i = 0; i < _find_Entities_Result.Count; i++) result.Add((M_JSWugong) _find_Entities_Result[i]);
			_find_Entities_Result.Clear();
		}
		// Returns the same list that was passed in, or the new one, so callers may ignore the
		// return value.
		return result;
	}

	/** Performs an action over list of entities (same as getting list through FindEntities, iterating it and calling action for each item)
		@param action - action to execute
		@param filter  - matching predicate
		@param sort - sorting comparison function */
	public static void ForEachEntity(Action<M_JSWugong> action, Predicate<M_JSWugong> filter = null, Comparison<M_JSWugong> sort = null) {
		// Runs action on each entity that passes filter, in sort order when sort is given; null
		// filter or sort is forwarded as null.
		MetaDefault.ForEachEntity(entity=>action((M_JSWugong) entity), filter == null ? (Predicate<BGEntity>) null : (entity) => filter((M_JSWugong) entity), sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((M_JSWugong) e1, (M_JSWugong) e2));
	}

	/** Get entity by id. NOTE: usually you can refer to entity via its BGId field (see meta object) */
	public static M_JSWugong GetEntity(BGId entityId) {
		// A direct cast, so a null result passes through as null, but an entity of another class
		// throws.
		return (M_JSWugong)MetaDefault.GetEntity(entityId);
	}

	/** Get entity by index. Index is 0 based */
	public static M_JSWugong GetEntity(int index) {
		// Index is 0 based and is passed to the meta's indexer; its range checks are the meta's.
		return (M_JSWugong)MetaDefault[index];
	}

	/** Get entity by name, null if none found */
	public static M_JSWugong GetEntity(string entityName) {
		// Returns null when no entity has this name, as the cast keeps null.
		return (M_JSWugong)MetaDefault.GetEntity(entityName);
	}

	/** Create new entity */
	public static M_JSWugong NewEntity() {
		// The new row is added to MetaDefault and returned already cast to this class.
		return (M_JSWugong)MetaDefault.NewEntity();
	}
	#endregion

	#region Internal stuff
	#region Factory
	//temp for FindEntities
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
	/// <summary>
	/// Gives the repository a way to construct M_JSWugong for a given meta, with or without a fixed
	/// id.
	/// </summary>
	public class Factory : EntityFactory { 
		/// <summary>
		/// Uses the meta argument, not MetaDefault, so the entity binds to whatever meta the caller
		/// passes.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta) {return new M_JSWugong(meta);}
        public BGEntity NewEntity(BGMetaEntity meta, BGId id) {return new M_JSWugong(meta, id);}
    }
	#endregion
	
	//preloading static fields to reduce lazy loading activities
	readonly static M_ZhuJue.Factory _factory0_PFS = new M_ZhuJue.Factory();
	/// <summary>
	/// Each of these static readonly fields creates a Factory object when this class's static
	/// fields are initialized, in the order written here.
	/// </summary>
	readonly static M_XingNang.Factory _factory1_PFS = new M_XingNang.Factory();
	readonly static M_ShangBing.Factory _factory2_PFS = new M_ShangBing.Factory();
	/// <summary>
	/// Includes this class's own Factory alongside those of the other entity classes.
	/// </summary>
	readonly static M_JSWugong.Factory _factory3_PFS = new M_JSWugong.Factory();
	readonly static M_GWuGong.Factory _factory4_PFS = new M_GWuGong.Factory();
	readonly static M_GWuGongDetail.Factory _factory5_PFS = new M_GWuGongDetail.Factory();
	readonly static M_GItem.Factory _factory6_PFS = new M_GItem.Factory();
	readonly static M_GArea.Factory _factory7_PFS = new M_GArea.Factory();
	readonly static M_GNpc.Factory _factory8_PFS = new M_GNpc.Factory();
	readonly static M_GNpcJiaRuTiaoJian.Factory _factory9_PFS = new M_GNpcJiaRuTiaoJian.Factory();
	readonly static M_GNpcAttribute.Factory _factory10_PFS = new M_GNpcAttribute.Factory();
	readonly static M_GNpcWuGong.Factory _factory11_PFS = new M_GNpcWuGong.Factory();
	readonly static M_GNpcXieDai.Factory _factory12_PFS = new M_GNpcXieDai.Factory();
	readonly static M_RenWu.Factory _factory13_PFS = new M_RenWu.Factory();
	readonly static M_Area.Factory _factory14_PFS = new M_Area.Factory();
	readonly static M_QingYuan.Factory _factory15_PFS = new M_QingYuan.Factory();
	readonly static M_Npc.Factory _factory16_PFS = new M_Npc.Factory();
	readonly static M_JiGou.Factory _factory17_PFS = new M_JiGou.Factory();
	readonly static M_Life.Factory _factory18_PFS = new M_Life.Factory();
	readonly static M_GLianSuo.Factory _factory19_PFS = new M_GLianSuo.Factory();
	readonly static M_GShangBing.Factory _factory20_PFS = new M_GShangBing.Factory();
	readonly static M_PeiFang.Factory _factory21_PFS = new M_PeiFang.Factory();
	readonly static M_GYaoQing.Factory _factory22_PFS = new M_GYaoQing.Factory();
	readonly static M_JiaoXue.Factory _factory23_PFS = new M_JiaoXue.Factory();
	readonly static M_CaiJi.Factory _factory24_PFS = new M_CaiJi.Factory();
	readonly static M_AttackArea.Factory _factory25_PFS = new M_AttackArea.Factory();
	readonly static M_Xing.Factory _factory26_PFS = new M_Xing.Factory();
	readonly static M_Ming.Factory _factory27_PFS = new M_Ming.Factory();
	readonly static M_ChuanShou.Factory _factory28_PFS = new M_ChuanShou.Factory();
	readonly static M_Shop.Factory _factory29_PFS = new M_Shop.Factory();
	readonly static M_GWeiLi.Factory _factory30_PFS = new M_GWeiLi.Factory();
	readonly static M_GQingJiaoPeiFang.Factory _factory31_PFS = new M_GQingJiaoPeiFang.Factory();
	readonly static M_MingZi.Factory _factory32_PFS = new M_MingZi.Factory();
	readonly static M_TouXiang.Factory _factory33_PFS = new M_TouXiang.Factory();
	readonly static M_JingMai.Factory _factory34_PFS = new M_JingMai.Factory();
	readonly static M_GNPCWuGongType.Factory _factory35_PFS = new M_GNPCWuGongType.Factory();
	readonly static M_MuBiao.Factory _factory36_PFS = new M_MuBiao.Factory();
	readonly static M_ChengHao.Factory _factory37_PFS = new M_ChengHao.Factory();
	readonly static M_NpcGongLi.Factory _factory38_PFS = new M_NpcGongLi.Factory();
	readonly static M_XiaKeDao.Factory _factory39_PFS = new M_XiaKeDao.Factory();
	readonly static M_MenPaiInfo.Factory _factory40_PFS = new M_MenPaiInfo.Factory();
	readonly static M_Ads.Factory _factory41_PFS = new M_Ads.Factory();
	readonly static M_QYTemp.Factory _factory42_PFS = new M_QYTemp.Factory();
	/// <summary>
	/// Last of 44 such fields, numbered 0 through 43; none of them is read anywhere in this class.
	/// </summary>
	readonly static M_GCdKey.Factory _factory43_PFS = new M_GCdKey.Factory();
#endregion
}
