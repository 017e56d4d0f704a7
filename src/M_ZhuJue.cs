using System;
using BansheeGz.BGDatabase; 

/// <summary>
/// This is a typed view of one row in the meta returned by MetaDefault. An instance holds no field
/// values itself. Each property reads or writes the matching static field object at this entity's
/// Index, so two M_ZhuJue objects with the same meta and Index see the same data.
/// </summary>
public class M_ZhuJue : BGEntity 
{

	//default meta as parameter (non public)
	M_ZhuJue(): base(MetaDefault) {}

	//default meta and id as parameters (non public)
	M_ZhuJue(BGId id): base(MetaDefault, id) {}

	//meta as parameter	(non public as we want to be able to create derived classes)
	M_ZhuJue(BGMetaEntity meta): base(meta) {}

	//meta and id as parameters (non public as we want to be able to create derived classes)
	M_ZhuJue(BGMetaEntity meta, BGId id): base(meta, id) {}

	//private mata reference (createded by user, base meta for the project). We have it only to avoid name conflict with Meta property, which returns type-specific meta.
	static BGMetaRow _metaDefault;

	//meta information about this entity. Pay attention - it is static property - you can use it instead of "new()" - to get field values(not entities) and avoid garbage collection
	public static BGMetaRow MetaDefault 
	{ 
		// The meta is cached in a static field. The lookup runs again whenever the cache is null
		// or its meta reports IsDeleted, so a deleted and reloaded meta is picked up instead of a
		// stale one. Because the result is assigned back on every access, a null from GetMeta is
		// simply retried on the next access. The BGId is hard-coded and must stay equal to this
		// meta's id in BGRepo.I.
		get {return _metaDefault = _metaDefault==null||_metaDefault.IsDeleted? BGRepo.I.GetMeta<BGMetaRow>(new BGId(5488369958965282064, 18245761103239869825)):_metaDefault;} 
	}

	//repository-wide events with this entity as a subject
	public static BGRepoEvents Events {get{return BGRepo.I.Events;}}

	//number of entities of this type
	public static int CountEntities {get{return MetaDefault.CountEntities;}}

	//find first entity per specified filter
	public static M_ZhuJue FindEntity(Predicate<M_ZhuJue> filter) 
	{
		// A null filter matches every entity, so the first one is returned. 'as' gives null
		// instead of throwing when the found row is not an M_ZhuJue. The GetEntity overloads below
		// use a plain cast and would throw in that case.
		return MetaDefault.FindEntity(delegate(BGEntity entity) {return filter==null||filter((M_ZhuJue)entity);}) as M_ZhuJue; 
	}

	//temporal variable
	static readonly System.Collections.Generic.List<BGEntity> _find_Entities_Result = new System.Collections.Generic.List<BGEntity>();

	//find all entities per specified filter, sort them and store in result
	public static System.Collections.Generic.List<M_ZhuJue> FindEntities(Predicate<M_ZhuJue> filter, System.Collections.Generic.List<M_ZhuJue> result = null, Comparison<M_ZhuJue> sort = null)
	{
		// A list passed in as result is appended to, never cleared, so items already in it stay in
		// front. For example, a list holding 2 items with 3 matching entities comes back with 5. A
		// new list is made only when none is given.
		result = result ?? new System.Collections.Generic.List<M_ZhuJue>();
		// The list is static and shared by every call. It is cleared before use as well as after,
		// because the clear after copying is skipped when a filter or sort throws partway. Without
		// this clear, entities left from such a call would be copied into this result.
		_find_Entities_Result.Clear();
		// A null filter or sort is passed on as null rather than wrapped, so the meta's own
		// handling of a missing filter or sort applies. Each wrapper casts BGEntity to M_ZhuJue,
		// and that cast throws InvalidCastException if the meta ever holds a row of another type.
		MetaDefault.FindEntities(filter==null?null:delegate(BGEntity e) {return filter((M_ZhuJue)e);}, _find_Entities_Result, sort==null?null:delegate(BGEntity e1, BGEntity e2) {return sort((M_ZhuJue)e1, (M_ZhuJue)e2);});
		// With no matches the shared list is already empty, so the copy and the second clear are
		// skipped. In that case the result is either the caller's list unchanged or a new empty
		// one.
		if (_find_Entities_Result.Count!=0) 
		{
			for (int i=0; i<_find_Entities_Result.Count; i++) 
			{
				// Entities are cast one by one into the typed list. The shared list cannot be
				// handed out, because its element type is BGEntity and it is cleared right after.
				result.Add((M_ZhuJue)_find_Entities_Result[i]);
			}
			// Clearing after the copy stops the static list from holding references to these
			// entities until the next call.
			_find_Entities_Result.Clear();
		}
		// When a list was passed in, this is that same instance, so a caller can reuse one list
		// across calls and avoid allocating a new one each time.
		return result;
	}

	//iterate over all entities, apply filter, sort them per specified sort algorithm and perform an action
	public static void ForEachEntity(Action<M_ZhuJue> action, Predicate<M_ZhuJue> filter = null, Comparison<M_ZhuJue> sort = null)
	{
		// action is called without a null check, so a null action fails with
		// NullReferenceException at the first visited entity. If no entity passes the filter, it
		// does not fail at all. filter and sort follow the same null passthrough as in
		// FindEntities.
		MetaDefault.ForEachEntity((BGEntity entity) => {action((M_ZhuJue)entity);}, filter==null?null:delegate(BGEntity entity) {return filter((M_ZhuJue)entity);}, sort==null?null:delegate(BGEntity e1, BGEntity e2) {return sort((M_ZhuJue)e1, (M_ZhuJue)e2);}); 
	}

	//get entity by id
	public static M_ZhuJue GetEntity(BGId entityId)
	{
		// The explicit cast returns null for a null lookup but throws InvalidCastException for a
		// row of another type. FindEntity uses 'as' and returns null in that case.
		return (M_ZhuJue)MetaDefault.GetEntity (entityId);
	}

	//get entity by index
	public static M_ZhuJue GetEntity(int index)
	{
		// index is a row position in this meta, not an id. The cast rule of GetEntity(BGId)
		// applies.
		return (M_ZhuJue)MetaDefault [index];
	}

	//get entity by name
	public static M_ZhuJue GetEntity(string entityName)
	{
		// This matches the entity name, which this type exposes as f_name through a
		// BGFieldEntityName field.
		return (M_ZhuJue)MetaDefault.GetEntity (entityName);
	}

	//new entity with a unique id
	public static M_ZhuJue NewEntity()
	{
		// The new row belongs to the meta from MetaDefault, and the cast only holds while that
		// meta creates M_ZhuJue instances.
		return (M_ZhuJue)MetaDefault.NewEntity();
	}

	//field values of this entity
	public string f_name
	{
		// Every property below follows this pattern: the static _f_ getter supplies the cached
		// field object, and Index selects this entity's row in it. Because a deleted field is
		// fetched again on access, the properties keep working after the repository replaces a
		// field.
		get{return _f_name[Index];}
		// The setter writes straight into the shared field storage, so the change is visible at
		// once through every object for this row. There is no per-instance copy to commit.
		set{_f_name[Index] = value;}
	}

	public string f_xing
	{
		get{return _f_xing[Index];}
		set{_f_xing[Index] = value;}
	}

	public string f_ming
	{
		get{return _f_ming[Index];}
		set{_f_ming[Index] = value;}
	}

	public Sex f_sex
	{
		// The value is read back through a cast to Sex, so the field's enum type and Sex must stay
		// in step. The same rule applies to f_menpai, f_diwei and f_dengji.
		get{return (Sex)_f_sex[Index];}
		set{_f_sex[Index] = value;}
	}

	public MenPai f_menpai
	{
		get{return (MenPai)_f_menpai[Index];}
		set{_f_menpai[Index] = value;}
	}

	public DiWei f_diwei
	{
		get{return (DiWei)_f_diwei[Index];}
		set{_f_diwei[Index] = value;}
	}

	/// <summary>
	/// Setters store any int. Nothing here relates f_old to f_maxold, so any bound between the two
	/// is up to callers.
	/// </summary>
	public int f_old
	{
		get{return _f_old[Index];}
		set{_f_old[Index] = value;}
	}

	public int f_maxold
	{
		get{return _f_maxold[Index];}
		set{_f_maxold[Index] = value;}
	}

	public int f_gongli
	{
		get{return _f_gongli[Index];}
		set{_f_gongli[Index] = value;}
	}

	public Dengji f_dengji
	{
		get{return (Dengji)_f_dengji[Index];}
		set{_f_dengji[Index] = value;}
	}

	public int f_gold
	{
		get{return _f_gold[Index];}
		set{_f_gold[Index] = value;}
	}

	/// <summary>
	/// As with f_old and f_maxold, nothing here keeps f_xingdongli within f_maxxingdongli. Both are
	/// plain ints written as given.
	/// </summary>
	public int f_xingdongli
	{
		get{return _f_xingdongli[Index];}
		set{_f_xingdongli[Index] = value;}
	}

	public int f_maxxingdongli
	{
		get{return _f_maxxingdongli[Index];}
		set{_f_maxxingdongli[Index] = value;}
	}

	public int f_lvli
	{
		get{return _f_lvli[Index];}
		set{_f_lvli[Index] = value;}
	}

	public int f_gengu
	{
		get{return _f_gengu[Index];}
		set{_f_gengu[Index] = value;}
	}

	public int f_tipo
	{
		get{return _f_tipo[Index];}
		set{_f_tipo[Index] = value;}
	}

	public int f_shenfa
	{
		get{return _f_shenfa[Index];}
		set{_f_shenfa[Index] = value;}
	}

	public int f_wuxuexiuwei
	{
		get{return _f_wuxuexiuwei[Index];}
		set{_f_wuxuexiuwei[Index] = value;}
	}

	public int f_quanzhang
	{
		get{return _f_quanzhang[Index];}
		set{_f_quanzhang[Index] = value;}
	}

	public int f_daojian
	{
		get{return _f_daojian[Index];}
		set{_f_daojian[Index] = value;}
	}

	public int f_qiangbang
	{
		get{return _f_qiangbang[Index];}
		set{_f_qiangbang[Index] = value;}
	}

	public int f_anqi
	{
		get{return _f_anqi[Index];}
		set{_f_anqi[Index] = value;}
	}

	public int f_neigong
	{
		get{return _f_neigong[Index];}
		set{_f_neigong[Index] = value;}
	}

	public int f_wakuang
	{
		get{return _f_wakuang[Index];}
		set{_f_wakuang[Index] = value;}
	}

	public int f_caiyao
	{
		get{return _f_caiyao[Index];}
		set{_f_caiyao[Index] = value;}
	}

	public int f_dalie
	{
		get{return _f_dalie[Index];}
		set{_f_dalie[Index] = value;}
	}

	public int f_duanzao
	{
		get{return _f_duanzao[Index];}
		set{_f_duanzao[Index] = value;}
	}

	public int f_liandan
	{
		get{return _f_liandan[Index];}
		set{_f_liandan[Index] = value;}
	}

	public int f_caifeng
	{
		get{return _f_caifeng[Index];}
		set{_f_caifeng[Index] = value;}
	}

	public string f_qianfa
	{
		get{return _f_qianfa[Index];}
		set{_f_qianfa[Index] = value;}
	}

	public string f_houfa
	{
		get{return _f_houfa[Index];}
		set{_f_houfa[Index] = value;}
	}

	public string f_maozi
	{
		get{return _f_maozi[Index];}
		set{_f_maozi[Index] = value;}
	}

	public string f_meimao
	{
		get{return _f_meimao[Index];}
		set{_f_meimao[Index] = value;}
	}

	public string f_lianshi
	{
		get{return _f_lianshi[Index];}
		set{_f_lianshi[Index] = value;}
	}

	public string f_yifu
	{
		get{return _f_yifu[Index];}
		set{_f_yifu[Index] = value;}
	}

	public string f_houbei
	{
		get{return _f_houbei[Index];}
		set{_f_houbei[Index] = value;}
	}

	public string f_huzi
	{
		get{return _f_huzi[Index];}
		set{_f_huzi[Index] = value;}
	}

	/// <summary>
	/// The value is held as a plain long, and nothing here checks that it points at an existing
	/// row. The same holds for f_fangjuid.
	/// </summary>
	public long f_wuqiid
	{
		get{return _f_wuqiid[Index];}
		set{_f_wuqiid[Index] = value;}
	}

	public long f_fangjuid
	{
		get{return _f_fangjuid[Index];}
		set{_f_fangjuid[Index] = value;}
	}

	public int f_mingsheng
	{
		get{return _f_mingsheng[Index];}
		set{_f_mingsheng[Index] = value;}
	}

	public int f_xiayi
	{
		get{return _f_xiayi[Index];}
		set{_f_xiayi[Index] = value;}
	}

	public int f_maxwugongqty
	{
		get{return _f_maxwugongqty[Index];}
		set{_f_maxwugongqty[Index] = value;}
	}

	public int f_gongxian
	{
		get{return _f_gongxian[Index];}
		set{_f_gongxian[Index] = value;}
	}

	public int f_wakuang_exp
	{
		get{return _f_wakuang_exp[Index];}
		set{_f_wakuang_exp[Index] = value;}
	}

	public int f_caiyao_exp
	{
		get{return _f_caiyao_exp[Index];}
		set{_f_caiyao_exp[Index] = value;}
	}

	public int f_dalie_exp
	{
		get{return _f_dalie_exp[Index];}
		set{_f_dalie_exp[Index] = value;}
	}

	public int f_duanzao_exp
	{
		get{return _f_duanzao_exp[Index];}
		set{_f_duanzao_exp[Index] = value;}
	}

	public int f_liandan_exp
	{
		get{return _f_liandan_exp[Index];}
		set{_f_liandan_exp[Index] = value;}
	}

	public int f_caifeng_exp
	{
		get{return _f_caifeng_exp[Index];}
		set{_f_caifeng_exp[Index] = value;}
	}

	/// <summary>
	/// The value is stored as a plain int, and nothing here limits it to a range such as 0 to 100.
	/// </summary>
	public int f_event_percent
	{
		get{return _f_event_percent[Index];}
		set{_f_event_percent[Index] = value;}
	}

	public System.Collections.Generic.List<string> f_event_list
	{
		get{return _f_event_list[Index];}
		set{_f_event_list[Index] = value;}
	}

	public string f_chenghao
	{
		get{return _f_chenghao[Index];}
		set{_f_chenghao[Index] = value;}
	}

	public int f_lvli_plus
	{
		get{return _f_lvli_plus[Index];}
		set{_f_lvli_plus[Index] = value;}
	}

	public int f_genfu_plus
	{
		get{return _f_genfu_plus[Index];}
		set{_f_genfu_plus[Index] = value;}
	}

	public int f_tipo_plus
	{
		get{return _f_tipo_plus[Index];}
		set{_f_tipo_plus[Index] = value;}
	}

	public int f_shenfa_plus
	{
		get{return _f_shenfa_plus[Index];}
		set{_f_shenfa_plus[Index] = value;}
	}

	public int f_lvli_max_plus
	{
		get{return _f_lvli_max_plus[Index];}
		set{_f_lvli_max_plus[Index] = value;}
	}

	public int f_gengu_max_plus
	{
		get{return _f_gengu_max_plus[Index];}
		set{_f_gengu_max_plus[Index] = value;}
	}

	public int f_tipo_max_plus
	{
		get{return _f_tipo_max_plus[Index];}
		set{_f_tipo_max_plus[Index] = value;}
	}

	public int f_shenfa_max_plus
	{
		get{return _f_shenfa_max_plus[Index];}
		set{_f_shenfa_max_plus[Index] = value;}
	}

	public bool f_hasxiakedao
	{
		get{return _f_hasxiakedao[Index];}
		set{_f_hasxiakedao[Index] = value;}
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldEntityName _f_name
	{
		// This is the same caching as MetaDefault, applied per field. The field is fetched from
		// MetaDefault by its hard-coded BGId and kept until it reports IsDeleted. The cast to
		// BGFieldEntityName throws InvalidCastException if the field stored under that id has
		// another type. Every getter below repeats this pattern with its own cache, id and field
		// class, so changing a field's type in the repository means changing the matching cast and
		// property type here as well.
		get{ return _ufle12jhs77_f_name = _ufle12jhs77_f_name==null||_ufle12jhs77_f_name.IsDeleted ?(BGFieldEntityName)MetaDefault.GetField(new BGId(4744120285599564535, 17148355643876538280),true):_ufle12jhs77_f_name;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldString _f_xing
	{
		get{ return _ufle12jhs77_f_xing = _ufle12jhs77_f_xing==null||_ufle12jhs77_f_xing.IsDeleted ?(BGFieldString)MetaDefault.GetField(new BGId(4948602028409856843, 1808823220736710830),true):_ufle12jhs77_f_xing;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldString _f_ming
	{
		get{ return _ufle12jhs77_f_ming = _ufle12jhs77_f_ming==null||_ufle12jhs77_f_ming.IsDeleted ?(BGFieldString)MetaDefault.GetField(new BGId(5541580923206025297, 9424795846462898834),true):_ufle12jhs77_f_ming;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldEnum _f_sex
	{
		get{ return _ufle12jhs77_f_sex = _ufle12jhs77_f_sex==null||_ufle12jhs77_f_sex.IsDeleted ?(BGFieldEnum)MetaDefault.GetField(new BGId(5397009318482636738, 15088138382571195040),true):_ufle12jhs77_f_sex;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldEnum _f_menpai
	{
		get{ return _ufle12jhs77_f_menpai = _ufle12jhs77_f_menpai==null||_ufle12jhs77_f_menpai.IsDeleted ?(BGFieldEnum)MetaDefault.GetField(new BGId(4749369370733518105, 6979777910884728255),true):_ufle12jhs77_f_menpai;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldEnum _f_diwei
	{
		get{ return _ufle12jhs77_f_diwei = _ufle12jhs77_f_diwei==null||_ufle12jhs77_f_diwei.IsDeleted ?(BGFieldEnum)MetaDefault.GetField(new BGId(5112130483758634847, 14709016404443090852),true):_ufle12jhs77_f_diwei;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_old
	{
		get{ return _ufle12jhs77_f_old = _ufle12jhs77_f_old==null||_ufle12jhs77_f_old.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5601350369273053688, 1239134703708004512),true):_ufle12jhs77_f_old;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_maxold
	{
		get{ return _ufle12jhs77_f_maxold = _ufle12jhs77_f_maxold==null||_ufle12jhs77_f_maxold.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5463607695938883990, 6858922682111654546),true):_ufle12jhs77_f_maxold;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_gongli
	{
		get{ return _ufle12jhs77_f_gongli = _ufle12jhs77_f_gongli==null||_ufle12jhs77_f_gongli.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5144664597029027026, 11319589139622570902),true):_ufle12jhs77_f_gongli;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldEnum _f_dengji
	{
		get{ return _ufle12jhs77_f_dengji = _ufle12jhs77_f_dengji==null||_ufle12jhs77_f_dengji.IsDeleted ?(BGFieldEnum)MetaDefault.GetField(new BGId(5445847782579820427, 4691302093341125309),true):_ufle12jhs77_f_dengji;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_gold
	{
		get{ return _ufle12jhs77_f_gold = _ufle12jhs77_f_gold==null||_ufle12jhs77_f_gold.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(4678633701119430285, 3376870928285151109),true):_ufle12jhs77_f_gold;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_xingdongli
	{
		get{ return _ufle12jhs77_f_xingdongli = _ufle12jhs77_f_xingdongli==null||_ufle12jhs77_f_xingdongli.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(4859379687813215005, 12940433214098900154),true):_ufle12jhs77_f_xingdongli;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_maxxingdongli
	{
		get{ return _ufle12jhs77_f_maxxingdongli = _ufle12jhs77_f_maxxingdongli==null||_ufle12jhs77_f_maxxingdongli.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5436262542963071195, 6741263615412229012),true):_ufle12jhs77_f_maxxingdongli;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_lvli
	{
		get{ return _ufle12jhs77_f_lvli = _ufle12jhs77_f_lvli==null||_ufle12jhs77_f_lvli.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5608597156868770530, 9789928148305387922),true):_ufle12jhs77_f_lvli;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_gengu
	{
		get{ return _ufle12jhs77_f_gengu = _ufle12jhs77_f_gengu==null||_ufle12jhs77_f_gengu.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5421415823022908127, 6238364929189950137),true):_ufle12jhs77_f_gengu;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_tipo
	{
		get{ return _ufle12jhs77_f_tipo = _ufle12jhs77_f_tipo==null||_ufle12jhs77_f_tipo.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5585480052056331958, 15012845315429643922),true):_ufle12jhs77_f_tipo;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_shenfa
	{
		get{ return _ufle12jhs77_f_shenfa = _ufle12jhs77_f_shenfa==null||_ufle12jhs77_f_shenfa.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(4929874847894448554, 4426208657948477324),true):_ufle12jhs77_f_shenfa;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_wuxuexiuwei
	{
		get{ return _ufle12jhs77_f_wuxuexiuwei = _ufle12jhs77_f_wuxuexiuwei==null||_ufle12jhs77_f_wuxuexiuwei.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5159672439840584555, 10992897896845643171),true):_ufle12jhs77_f_wuxuexiuwei;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_quanzhang
	{
		get{ return _ufle12jhs77_f_quanzhang = _ufle12jhs77_f_quanzhang==null||_ufle12jhs77_f_quanzhang.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5743784042405254560, 9452014872631654810),true):_ufle12jhs77_f_quanzhang;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_daojian
	{
		get{ return _ufle12jhs77_f_daojian = _ufle12jhs77_f_daojian==null||_ufle12jhs77_f_daojian.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5320040260870651929, 8315413651695560086),true):_ufle12jhs77_f_daojian;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_qiangbang
	{
		get{ return _ufle12jhs77_f_qiangbang = _ufle12jhs77_f_qiangbang==null||_ufle12jhs77_f_qiangbang.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5069628884391578032, 9813680102072054425),true):_ufle12jhs77_f_qiangbang;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_anqi
	{
		get{ return _ufle12jhs77_f_anqi = _ufle12jhs77_f_anqi==null||_ufle12jhs77_f_anqi.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5715975784903641876, 14092869924499503796),true):_ufle12jhs77_f_anqi;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_neigong
	{
		get{ return _ufle12jhs77_f_neigong = _ufle12jhs77_f_neigong==null||_ufle12jhs77_f_neigong.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5424015156126931864, 18378114760328755887),true):_ufle12jhs77_f_neigong;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_wakuang
	{
		get{ return _ufle12jhs77_f_wakuang = _ufle12jhs77_f_wakuang==null||_ufle12jhs77_f_wakuang.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5012228509441732650, 3879302440960716448),true):_ufle12jhs77_f_wakuang;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_caiyao
	{
		get{ return _ufle12jhs77_f_caiyao = _ufle12jhs77_f_caiyao==null||_ufle12jhs77_f_caiyao.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5464460721919980609, 12209060825973640083),true):_ufle12jhs77_f_caiyao;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_dalie
	{
		get{ return _ufle12jhs77_f_dalie = _ufle12jhs77_f_dalie==null||_ufle12jhs77_f_dalie.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(4758309548972088516, 13941504364893252241),true):_ufle12jhs77_f_dalie;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_duanzao
	{
		get{ return _ufle12jhs77_f_duanzao = _ufle12jhs77_f_duanzao==null||_ufle12jhs77_f_duanzao.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5754414357793681765, 17530351994626679725),true):_ufle12jhs77_f_duanzao;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_liandan
	{
		get{ return _ufle12jhs77_f_liandan = _ufle12jhs77_f_liandan==null||_ufle12jhs77_f_liandan.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(4843257650396145598, 2465299783149334144),true):_ufle12jhs77_f_liandan;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_caifeng
	{
		get{ return _ufle12jhs77_f_caifeng = _ufle12jhs77_f_caifeng==null||_ufle12jhs77_f_caifeng.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(4913081934266409174, 11980027293370693813),true):_ufle12jhs77_f_caifeng;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldString _f_qianfa
	{
		get{ return _ufle12jhs77_f_qianfa = _ufle12jhs77_f_qianfa==null||_ufle12jhs77_f_qianfa.IsDeleted ?(BGFieldString)MetaDefault.GetField(new BGId(5634708903907827319, 7512615639801140926),true):_ufle12jhs77_f_qianfa;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldString _f_houfa
	{
		get{ return _ufle12jhs77_f_houfa = _ufle12jhs77_f_houfa==null||_ufle12jhs77_f_houfa.IsDeleted ?(BGFieldString)MetaDefault.GetField(new BGId(4982432940980704018, 2615920825386132643),true):_ufle12jhs77_f_houfa;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldString _f_maozi
	{
		get{ return _ufle12jhs77_f_maozi = _ufle12jhs77_f_maozi==null||_ufle12jhs77_f_maozi.IsDeleted ?(BGFieldString)MetaDefault.GetField(new BGId(4971843781309178009, 7520277843571521191),true):_ufle12jhs77_f_maozi;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldString _f_meimao
	{
		get{ return _ufle12jhs77_f_meimao = _ufle12jhs77_f_meimao==null||_ufle12jhs77_f_meimao.IsDeleted ?(BGFieldString)MetaDefault.GetField(new BGId(4739266702160349506, 1340825845965399729),true):_ufle12jhs77_f_meimao;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldString _f_lianshi
	{
		get{ return _ufle12jhs77_f_lianshi = _ufle12jhs77_f_lianshi==null||_ufle12jhs77_f_lianshi.IsDeleted ?(BGFieldString)MetaDefault.GetField(new BGId(4700177928299172331, 18110808721151893434),true):_ufle12jhs77_f_lianshi;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldString _f_yifu
	{
		get{ return _ufle12jhs77_f_yifu = _ufle12jhs77_f_yifu==null||_ufle12jhs77_f_yifu.IsDeleted ?(BGFieldString)MetaDefault.GetField(new BGId(5090875029055114335, 13273715479140548285),true):_ufle12jhs77_f_yifu;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldString _f_houbei
	{
		get{ return _ufle12jhs77_f_houbei = _ufle12jhs77_f_houbei==null||_ufle12jhs77_f_houbei.IsDeleted ?(BGFieldString)MetaDefault.GetField(new BGId(5436890540557958991, 14993749420636790148),true):_ufle12jhs77_f_houbei;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldString _f_huzi
	{
		get{ return _ufle12jhs77_f_huzi = _ufle12jhs77_f_huzi==null||_ufle12jhs77_f_huzi.IsDeleted ?(BGFieldString)MetaDefault.GetField(new BGId(4765983956533151326, 9767649881014688922),true):_ufle12jhs77_f_huzi;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldLong _f_wuqiid
	{
		get{ return _ufle12jhs77_f_wuqiid = _ufle12jhs77_f_wuqiid==null||_ufle12jhs77_f_wuqiid.IsDeleted ?(BGFieldLong)MetaDefault.GetField(new BGId(4864869339575590906, 3988914907662418062),true):_ufle12jhs77_f_wuqiid;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldLong _f_fangjuid
	{
		get{ return _ufle12jhs77_f_fangjuid = _ufle12jhs77_f_fangjuid==null||_ufle12jhs77_f_fangjuid.IsDeleted ?(BGFieldLong)MetaDefault.GetField(new BGId(5431821032474538841, 15940050604035835277),true):_ufle12jhs77_f_fangjuid;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_mingsheng
	{
		get{ return _ufle12jhs77_f_mingsheng = _ufle12jhs77_f_mingsheng==null||_ufle12jhs77_f_mingsheng.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5688662377851944335, 17421845898145322123),true):_ufle12jhs77_f_mingsheng;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_xiayi
	{
		get{ return _ufle12jhs77_f_xiayi = _ufle12jhs77_f_xiayi==null||_ufle12jhs77_f_xiayi.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5406565852772585968, 15986956435476216489),true):_ufle12jhs77_f_xiayi;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_maxwugongqty
	{
		get{ return _ufle12jhs77_f_maxwugongqty = _ufle12jhs77_f_maxwugongqty==null||_ufle12jhs77_f_maxwugongqty.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5472190814158364375, 9173057643895835042),true):_ufle12jhs77_f_maxwugongqty;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_gongxian
	{
		get{ return _ufle12jhs77_f_gongxian = _ufle12jhs77_f_gongxian==null||_ufle12jhs77_f_gongxian.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(4765688939430111215, 679391784608942767),true):_ufle12jhs77_f_gongxian;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_wakuang_exp
	{
		get{ return _ufle12jhs77_f_wakuang_exp = _ufle12jhs77_f_wakuang_exp==null||_ufle12jhs77_f_wakuang_exp.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5175576416062847237, 14851547747584793780),true):_ufle12jhs77_f_wakuang_exp;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_caiyao_exp
	{
		get{ return _ufle12jhs77_f_caiyao_exp = _ufle12jhs77_f_caiyao_exp==null||_ufle12jhs77_f_caiyao_exp.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5247556562073776012, 6125591890201000600),true):_ufle12jhs77_f_caiyao_exp;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_dalie_exp
	{
		get{ return _ufle12jhs77_f_dalie_exp = _ufle12jhs77_f_dalie_exp==null||_ufle12jhs77_f_dalie_exp.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(4862988971685270546, 15337907989004114049),true):_ufle12jhs77_f_dalie_exp;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_duanzao_exp
	{
		get{ return _ufle12jhs77_f_duanzao_exp = _ufle12jhs77_f_duanzao_exp==null||_ufle12jhs77_f_duanzao_exp.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5658786779352641041, 5086437734603587977),true):_ufle12jhs77_f_duanzao_exp;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_liandan_exp
	{
		get{ return _ufle12jhs77_f_liandan_exp = _ufle12jhs77_f_liandan_exp==null||_ufle12jhs77_f_liandan_exp.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(4680255621270874098, 1261758313633432729),true):_ufle12jhs77_f_liandan_exp;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_caifeng_exp
	{
		get{ return _ufle12jhs77_f_caifeng_exp = _ufle12jhs77_f_caifeng_exp==null||_ufle12jhs77_f_caifeng_exp.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5284765685161303276, 160336140154472349),true):_ufle12jhs77_f_caifeng_exp;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_event_percent
	{
		get{ return _ufle12jhs77_f_event_percent = _ufle12jhs77_f_event_percent==null||_ufle12jhs77_f_event_percent.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5475680018026845924, 465856611504005020),true):_ufle12jhs77_f_event_percent;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldListString _f_event_list
	{
		get{ return _ufle12jhs77_f_event_list = _ufle12jhs77_f_event_list==null||_ufle12jhs77_f_event_list.IsDeleted ?(BGFieldListString)MetaDefault.GetField(new BGId(5269956430410391902, 5420634938891163836),true):_ufle12jhs77_f_event_list;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldString _f_chenghao
	{
		get{ return _ufle12jhs77_f_chenghao = _ufle12jhs77_f_chenghao==null||_ufle12jhs77_f_chenghao.IsDeleted ?(BGFieldString)MetaDefault.GetField(new BGId(5580339240179874504, 11458720754043204279),true):_ufle12jhs77_f_chenghao;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_lvli_plus
	{
		get{ return _ufle12jhs77_f_lvli_plus = _ufle12jhs77_f_lvli_plus==null||_ufle12jhs77_f_lvli_plus.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5074049970957881861, 12736728630859588279),true):_ufle12jhs77_f_lvli_plus;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_genfu_plus
	{
		get{ return _ufle12jhs77_f_genfu_plus = _ufle12jhs77_f_genfu_plus==null||_ufle12jhs77_f_genfu_plus.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5612326952484169562, 2869246659977775768),true):_ufle12jhs77_f_genfu_plus;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_tipo_plus
	{
		get{ return _ufle12jhs77_f_tipo_plus = _ufle12jhs77_f_tipo_plus==null||_ufle12jhs77_f_tipo_plus.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5424528623501645902, 11338891234254964872),true):_ufle12jhs77_f_tipo_plus;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_shenfa_plus
	{
		get{ return _ufle12jhs77_f_shenfa_plus = _ufle12jhs77_f_shenfa_plus==null||_ufle12jhs77_f_shenfa_plus.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(4878719837223786537, 10604214704972508056),true):_ufle12jhs77_f_shenfa_plus;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_lvli_max_plus
	{
		get{ return _ufle12jhs77_f_lvli_max_plus = _ufle12jhs77_f_lvli_max_plus==null||_ufle12jhs77_f_lvli_max_plus.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5299304913378740195, 8345003797458091149),true):_ufle12jhs77_f_lvli_max_plus;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_gengu_max_plus
	{
		get{ return _ufle12jhs77_f_gengu_max_plus = _ufle12jhs77_f_gengu_max_plus==null||_ufle12jhs77_f_gengu_max_plus.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5724514940363077052, 9423492022895380902),true):_ufle12jhs77_f_gengu_max_plus;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_tipo_max_plus
	{
		get{ return _ufle12jhs77_f_tipo_max_plus = _ufle12jhs77_f_tipo_max_plus==null||_ufle12jhs77_f_tipo_max_plus.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(5187893966881301904, 18434253368945224383),true):_ufle12jhs77_f_tipo_max_plus;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldInt _f_shenfa_max_plus
	{
		get{ return _ufle12jhs77_f_shenfa_max_plus = _ufle12jhs77_f_shenfa_max_plus==null||_ufle12jhs77_f_shenfa_max_plus.IsDeleted ?(BGFieldInt)MetaDefault.GetField(new BGId(4842364067444670260, 9934041084554336385),true):_ufle12jhs77_f_shenfa_max_plus;} 
	}

	//_f_название_поля - static field, use this object to get values. Or construct reference manually - new BGFieldStringShared(meta, id). Meta (meta.Field or typed metarow.Field_название_поля) is cached on first call. 
	public static BGFieldBool _f_hasxiakedao
	{
		get{ return _ufle12jhs77_f_hasxiakedao = _ufle12jhs77_f_hasxiakedao==null||_ufle12jhs77_f_hasxiakedao.IsDeleted ?(BGFieldBool)MetaDefault.GetField(new BGId(4766924239511090115, 64740823864755132),true):_ufle12jhs77_f_hasxiakedao;} 
	}

	//variables for fields(to avoid allocating new object on each get field property access. Gets initialized during first access to field property 
	static BGFieldEntityName _ufle12jhs77_f_name;
	static BGFieldString _ufle12jhs77_f_xing;
	static BGFieldString _ufle12jhs77_f_ming;
	static BGFieldEnum _ufle12jhs77_f_sex;
	static BGFieldEnum _ufle12jhs77_f_menpai;
	static BGFieldEnum _ufle12jhs77_f_diwei;
	static BGFieldInt _ufle12jhs77_f_old;
	static BGFieldInt _ufle12jhs77_f_maxold;
	static BGFieldInt _ufle12jhs77_f_gongli;
	static BGFieldEnum _ufle12jhs77_f_dengji;
	static BGFieldInt _ufle12jhs77_f_gold;
	static BGFieldInt _ufle12jhs77_f_xingdongli;
	static BGFieldInt _ufle12jhs77_f_maxxingdongli;
	static BGFieldInt _ufle12jhs77_f_lvli;
	static BGFieldInt _ufle12jhs77_f_gengu;
	static BGFieldInt _ufle12jhs77_f_tipo;
	static BGFieldInt _ufle12jhs77_f_shenfa;
	static BGFieldInt _ufle12jhs77_f_wuxuexiuwei;
	static BGFieldInt _ufle12jhs77_f_quanzhang;
	static BGFieldInt _ufle12jhs77_f_daojian;
	static BGFieldInt _ufle12jhs77_f_qiangbang;
	static BGFieldInt _ufle12jhs77_f_anqi;
	static BGFieldInt _ufle12jhs77_f_neigong;
	static BGFieldInt _ufle12jhs77_f_wakuang;
	static BGFieldInt _ufle12jhs77_f_caiyao;
	static BGFieldInt _ufle12jhs77_f_dalie;
	static BGFieldInt _ufle12jhs77_f_duanzao;
	static BGFieldInt _ufle12jhs77_f_liandan;
	static BGFieldInt _ufle12jhs77_f_caifeng;
	static BGFieldString _ufle12jhs77_f_qianfa;
	static BGFieldString _ufle12jhs77_f_houfa;
	static BGFieldString _ufle12jhs77_f_maozi;
	static BGFieldString _ufle12jhs77_f_meimao;
	static BGFieldString _ufle12jhs77_f_lianshi;
	static BGFieldString _ufle12jhs77_f_yifu;
	static BGFieldString _ufle12jhs77_f_houbei;
	static BGFieldString _ufle12jhs77_f_huzi;
	static BGFieldLong _ufle12jhs77_f_wuqiid;
	static BGFieldLong _ufle12jhs77_f_fangjuid;
	static BGFieldInt _ufle12jhs77_f_mingsheng;
	static BGFieldInt _ufle12jhs77_f_xiayi;
	static BGFieldInt _ufle12jhs77_f_maxwugongqty;
	static BGFieldInt _ufle12jhs77_f_gongxian;
	static BGFieldInt _ufle12jhs77_f_wakuang_exp;
	static BGFieldInt _ufle12jhs77_f_caiyao_exp;
	static BGFieldInt _ufle12jhs77_f_dalie_exp;
	static BGFieldInt _ufle12jhs77_f_duanzao_exp;
	static BGFieldInt _ufle12jhs77_f_liandan_exp;
	static BGFieldInt _ufle12jhs77_f_caifeng_exp;
	static BGFieldInt _ufle12jhs77_f_event_percent;
	static BGFieldListString _ufle12jhs77_f_event_list;
	static BGFieldString _ufle12jhs77_f_chenghao;
	static BGFieldInt _ufle12jhs77_f_lvli_plus;
	static BGFieldInt _ufle12jhs77_f_genfu_plus;
	static BGFieldInt _ufle12jhs77_f_tipo_plus;
	static BGFieldInt _ufle12jhs77_f_shenfa_plus;
	static BGFieldInt _ufle12jhs77_f_lvli_max_plus;
	static BGFieldInt _ufle12jhs77_f_gengu_max_plus;
	static BGFieldInt _ufle12jhs77_f_tipo_max_plus;
	static BGFieldInt _ufle12jhs77_f_shenfa_max_plus;
	static BGFieldBool _ufle12jhs77_f_hasxiakedao;


	//constructor for fast entity creation within the system(for load), avoid instantiating factories for each new entity. It's a template, but specific implementation of EntityFactory interface. Just copy & paste this example for each entity, replace "M_ZhuJue" with whatever you need
	static readonly Factory _factory0_PFS = new Factory();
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
	/// This implements BGEntity.EntityFactory so that rows of this meta can be built as M_ZhuJue
	/// during load without going through NewEntity. Its two methods mirror the private meta-only
	/// and meta-plus-id constructors, which are reachable only from inside this class.
	/// </summary>
	public class Factory : BGEntity.EntityFactory 
	{
		//easily create instance of the class.
		public BGEntity NewEntity(BGMetaEntity meta) 
		{ 
			// No id is given here, so assigning one is left to the BGEntity constructor.
			return new M_ZhuJue(meta); 
		}
		//easily create instance of the class.
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) 
		{            
			// The supplied id is kept, which lets a row built during load keep its stored id.
			return new M_ZhuJue(meta, id);
		}	
	}
}
