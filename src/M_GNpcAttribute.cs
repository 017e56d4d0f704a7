using System;
using BansheeGz.BGDatabase;
using System.Collections.Generic;


/// <summary>
/// M_GNpcAttribute
/// </summary>
public partial class M_GNpcAttribute : BGEntity
{
    #region Common
    /// <summary>
    /// Metadata for M_GNpcAttribute
    /// </summary>
    public new static BGMetaRow MetaDefault 
	{
		// The meta is looked up once and cached in a static that every instance shares. It is
		// looked up again only when the cache is null or the cached meta reports IsDeleted, so a
		// table recreated under the same id is picked up on the next access. The two ulongs form
		// the BGId of this table, and every accessor below reaches the data through MetaDefault.
		get { return _metaDefault == null || _metaDefault.IsDeleted ? _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5670553895720242589uL,12664023928409890968uL)) : _metaDefault; }
	}


	/// <summary>
	/// Triggers for M_GNpcAttribute
	/// </summary>
	public new static BGRepoEvents Events { get { return BGRepo.I.Events; } } 


	/// <summary>
	/// Number of available M_GNpcAttribute instances
	/// </summary>
	public static int CountEntities{ get { return MetaDefault.CountEntities; } }
	#endregion
    #region Fields

    /// <summary>
    /// Field name within current M_GNpcAttribute instance.
	/// Type: string.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public string f_name { get { return _f_name[Index]; } set { _f_name[Index] = value; } }  

    /// <summary>
    /// Field juesename within current M_GNpcAttribute instance.
	/// Type: string.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public string f_juesename { get { return _f_juesename[Index]; } set { _f_juesename[Index] = value; } }  

    /// <summary>
    /// Field lv within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_lv { get { return _f_lv[Index]; } set { _f_lv[Index] = value; } }  

    /// <summary>
    /// Field gongli within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_gongli { get { return _f_gongli[Index]; } set { _f_gongli[Index] = value; } }  

    /// <summary>
    /// Field dengji within current M_GNpcAttribute instance.
	/// Type: Dengji.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public Dengji f_dengji { get { return (Dengji)_f_dengji[Index]; } set { _f_dengji[Index] = (Enum)value; } }  

    /// <summary>
    /// Field diwei within current M_GNpcAttribute instance.
	/// Type: DiWei.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public DiWei f_diwei { get { return (DiWei)_f_diwei[Index]; } set { _f_diwei[Index] = (Enum)value; } }  

    /// <summary>
    /// Field lvli within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_lvli { get { return _f_lvli[Index]; } set { _f_lvli[Index] = value; } }  

    /// <summary>
    /// Field gengu within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_gengu { get { return _f_gengu[Index]; } set { _f_gengu[Index] = value; } }  

    /// <summary>
    /// Field tipo within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_tipo { get { return _f_tipo[Index]; } set { _f_tipo[Index] = value; } }  

    /// <summary>
    /// Field shenfa within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_shenfa { get { return _f_shenfa[Index]; } set { _f_shenfa[Index] = value; } }  

    /// <summary>
    /// Field xiuwei within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_xiuwei { get { return _f_xiuwei[Index]; } set { _f_xiuwei[Index] = value; } }  

    /// <summary>
    /// Field quanzhang within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_quanzhang { get { return _f_quanzhang[Index]; } set { _f_quanzhang[Index] = value; } }  

    /// <summary>
    /// Field daojian within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_daojian { get { return _f_daojian[Index]; } set { _f_daojian[Index] = value; } }  

    /// <summary>
    /// Field qiangbang within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_qiangbang { get { return _f_qiangbang[Index]; } set { _f_qiangbang[Index] = value; } }  

    /// <summary>
    /// Field anqi within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_anqi { get { return _f_anqi[Index]; } set { _f_anqi[Index] = value; } }  

    /// <summary>
    /// Field neigong within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_neigong { get { return _f_neigong[Index]; } set { _f_neigong[Index] = value; } }  

    /// <summary>
    /// Field wakuang within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_wakuang { get { return _f_wakuang[Index]; } set { _f_wakuang[Index] = value; } }  

    /// <summary>
    /// Field caiyao within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_caiyao { get { return _f_caiyao[Index]; } set { _f_caiyao[Index] = value; } }  

    /// <summary>
    /// Field dalie within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_dalie { get { return _f_dalie[Index]; } set { _f_dalie[Index] = value; } }  

    /// <summary>
    /// Field duanzao within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_duanzao { get { return _f_duanzao[Index]; } set { _f_duanzao[Index] = value; } }  

    /// <summary>
    /// Field liandan within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_liandan { get { return _f_liandan[Index]; } set { _f_liandan[Index] = value; } }  

    /// <summary>
    /// Field caifeng within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_caifeng { get { return _f_caifeng[Index]; } set { _f_caifeng[Index] = value; } }  

    /// <summary>
    /// Field wuqiname within current M_GNpcAttribute instance.
	/// Type: string.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public string f_wuqiname { get { return _f_wuqiname[Index]; } set { _f_wuqiname[Index] = value; } }  

    /// <summary>
    /// Field fangjuname within current M_GNpcAttribute instance.
	/// Type: string.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public string f_fangjuname { get { return _f_fangjuname[Index]; } set { _f_fangjuname[Index] = value; } }  

    /// <summary>
    /// Field mingsheng within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_mingsheng { get { return _f_mingsheng[Index]; } set { _f_mingsheng[Index] = value; } }  

    /// <summary>
    /// Field xiayi within current M_GNpcAttribute instance.
	/// Type: int.
    /// You can get and set actual value within current M_GNpcAttribute
    /// </summary>
	public int f_xiayi { get { return _f_xiayi[Index]; } set { _f_xiayi[Index] = value; } }  
    #endregion

    #region Ref Fields

    /// <summary>
    /// These caches are static and marked NonSerialized, so all instances share them and they are
    /// never written out with an entity. Each starts null and is filled on first use by its
    /// matching property below.
    /// </summary>
    [NonSerialized] private static BGMetaRow _metaDefault;
    [NonSerialized] private static BGFieldEntityName _ufle12jhs77_f_name;
    [NonSerialized] private static BGFieldString _ufle12jhs77_f_juesename;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_lv;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_gongli;
    [NonSerialized] private static BGFieldEnum _ufle12jhs77_f_dengji;
    [NonSerialized] private static BGFieldEnum _ufle12jhs77_f_diwei;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_lvli;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_gengu;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_tipo;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_shenfa;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_xiuwei;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_quanzhang;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_daojian;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_qiangbang;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_anqi;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_neigong;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_wakuang;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_caiyao;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_dalie;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_duanzao;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_liandan;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_caifeng;
    [NonSerialized] private static BGFieldString _ufle12jhs77_f_wuqiname;
    [NonSerialized] private static BGFieldString _ufle12jhs77_f_fangjuname;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_mingsheng;
    [NonSerialized] private static BGFieldInt _ufle12jhs77_f_xiayi;

    /// <summary>
    /// Direct access to the 'name' field
    /// </summary>
	public static BGFieldEntityName _f_name
	{
		// Every field accessor uses the same rule as MetaDefault. The cached field is returned
		// until it is null or IsDeleted, and is then fetched again from the current meta by its
		// fixed BGId. The explicit cast throws InvalidCastException if the field stored under that
		// id has another type, so a type change in the database requires this cast and the cache
		// field's type to change together.
		get { return _ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted ? _ufle12jhs77_f_name = (BGFieldEntityName)MetaDefault.GetField(new BGId(5484251332487305425uL, 425263796485281436uL),true) : _ufle12jhs77_f_name; }
	}

    /// <summary>
    /// Direct access to the 'juesename' field
    /// </summary>
	public static BGFieldString _f_juesename
	{
		get { return _ufle12jhs77_f_juesename == null || _ufle12jhs77_f_juesename.IsDeleted ? _ufle12jhs77_f_juesename = (BGFieldString)MetaDefault.GetField(new BGId(5321024799817614897uL, 3520281252503217550uL),true) : _ufle12jhs77_f_juesename; }
	}

    /// <summary>
    /// Direct access to the 'lv' field
    /// </summary>
	public static BGFieldInt _f_lv
	{
		get { return _ufle12jhs77_f_lv == null || _ufle12jhs77_f_lv.IsDeleted ? _ufle12jhs77_f_lv = (BGFieldInt)MetaDefault.GetField(new BGId(5155860578498072844uL, 811112536003797176uL),true) : _ufle12jhs77_f_lv; }
	}

    /// <summary>
    /// Direct access to the 'gongli' field
    /// </summary>
	public static BGFieldInt _f_gongli
	{
		get { return _ufle12jhs77_f_gongli == null || _ufle12jhs77_f_gongli.IsDeleted ? _ufle12jhs77_f_gongli = (BGFieldInt)MetaDefault.GetField(new BGId(4620691820268060828uL, 15112243697135371199uL),true) : _ufle12jhs77_f_gongli; }
	}

    /// <summary>
    /// Direct access to the 'dengji' field
    /// </summary>
	public static BGFieldEnum _f_dengji
	{
		// The instance property f_dengji casts the stored Enum straight to Dengji. This field must
		// therefore hold boxed Dengji values; any other enum type fails the cast with
		// InvalidCastException.
		get { return _ufle12jhs77_f_dengji == null || _ufle12jhs77_f_dengji.IsDeleted ? _ufle12jhs77_f_dengji = (BGFieldEnum)MetaDefault.GetField(new BGId(5562795786460295292uL, 5751320777377322167uL),true) : _ufle12jhs77_f_dengji; }
	}

    /// <summary>
    /// Direct access to the 'diwei' field
    /// </summary>
	public static BGFieldEnum _f_diwei
	{
		// As with dengji, the f_diwei property casts to DiWei, so this field must hold DiWei
		// values for reads to succeed.
		get { return _ufle12jhs77_f_diwei == null || _ufle12jhs77_f_diwei.IsDeleted ? _ufle12jhs77_f_diwei = (BGFieldEnum)MetaDefault.GetField(new BGId(4911959009567139330uL, 2645696637103235224uL),true) : _ufle12jhs77_f_diwei; }
	}

    /// <summary>
    /// Direct access to the 'lvli' field
    /// </summary>
	public static BGFieldInt _f_lvli
	{
		get { return _ufle12jhs77_f_lvli == null || _ufle12jhs77_f_lvli.IsDeleted ? _ufle12jhs77_f_lvli = (BGFieldInt)MetaDefault.GetField(new BGId(5700326515284931501uL, 10214797947552802946uL),true) : _ufle12jhs77_f_lvli; }
	}

    /// <summary>
    /// Direct access to the 'gengu' field
    /// </summary>
	public static BGFieldInt _f_gengu
	{
		get { return _ufle12jhs77_f_gengu == null || _ufle12jhs77_f_gengu.IsDeleted ? _ufle12jhs77_f_gengu = (BGFieldInt)MetaDefault.GetField(new BGId(4851832021326819864uL, 14933280424462267555uL),true) : _ufle12jhs77_f_gengu; }
	}

    /// <summary>
    /// Direct access to the 'tipo' field
    /// </summary>
	public static BGFieldInt _f_tipo
	{
		get { return _ufle12jhs77_f_tipo == null || _ufle12jhs77_f_tipo.IsDeleted ? _ufle12jhs77_f_tipo = (BGFieldInt)MetaDefault.GetField(new BGId(5042958777613389070uL, 1978139282355168412uL),true) : _ufle12jhs77_f_tipo; }
	}

    /// <summary>
    /// Direct access to the 'shenfa' field
    /// </summary>
	public static BGFieldInt _f_shenfa
	{
		get { return _ufle12jhs77_f_shenfa == null || _ufle12jhs77_f_shenfa.IsDeleted ? _ufle12jhs77_f_shenfa = (BGFieldInt)MetaDefault.GetField(new BGId(5748658874924177449uL, 841233324230912163uL),true) : _ufle12jhs77_f_shenfa; }
	}

    /// <summary>
    /// Direct access to the 'xiuwei' field
    /// </summary>
	public static BGFieldInt _f_xiuwei
	{
		get { return _ufle12jhs77_f_xiuwei == null || _ufle12jhs77_f_xiuwei.IsDeleted ? _ufle12jhs77_f_xiuwei = (BGFieldInt)MetaDefault.GetField(new BGId(4747031138543472289uL, 11272804695872872581uL),true) : _ufle12jhs77_f_xiuwei; }
	}

    /// <summary>
    /// Direct access to the 'quanzhang' field
    /// </summary>
	public static BGFieldInt _f_quanzhang
	{
		get { return _ufle12jhs77_f_quanzhang == null || _ufle12jhs77_f_quanzhang.IsDeleted ? _ufle12jhs77_f_quanzhang = (BGFieldInt)MetaDefault.GetField(new BGId(5617657991667330662uL, 4258577557496304552uL),true) : _ufle12jhs77_f_quanzhang; }
	}

    /// <summary>
    /// Direct access to the 'daojian' field
    /// </summary>
	public static BGFieldInt _f_daojian
	{
		get { return _ufle12jhs77_f_daojian == null || _ufle12jhs77_f_daojian.IsDeleted ? _ufle12jhs77_f_daojian = (BGFieldInt)MetaDefault.GetField(new BGId(4846948691165046912uL, 2267298826248385455uL),true) : _ufle12jhs77_f_daojian; }
	}

    /// <summary>
    /// Direct access to the 'qiangbang' field
    /// </summary>
	public static BGFieldInt _f_qiangbang
	{
		get { return _ufle12jhs77_f_qiangbang == null || _ufle12jhs77_f_qiangbang.IsDeleted ? _ufle12jhs77_f_qiangbang = (BGFieldInt)MetaDefault.GetField(new BGId(5190063947966335279uL, 10354713406471170187uL),true) : _ufle12jhs77_f_qiangbang; }
	}

    /// <summary>
    /// Direct access to the 'anqi' field
    /// </summary>
	public static BGFieldInt _f_anqi
	{
		get { return _ufle12jhs77_f_anqi == null || _ufle12jhs77_f_anqi.IsDeleted ? _ufle12jhs77_f_anqi = (BGFieldInt)MetaDefault.GetField(new BGId(4917055584301027453uL, 6671105352671926968uL),true) : _ufle12jhs77_f_anqi; }
	}

    /// <summary>
    /// Direct access to the 'neigong' field
    /// </summary>
	public static BGFieldInt _f_neigong
	{
		get { return _ufle12jhs77_f_neigong == null || _ufle12jhs77_f_neigong.IsDeleted ? _ufle12jhs77_f_neigong = (BGFieldInt)MetaDefault.GetField(new BGId(5584771851566483831uL, 9855129904495888571uL),true) : _ufle12jhs77_f_neigong; }
	}

    /// <summary>
    /// Direct access to the 'wakuang' field
    /// </summary>
	public static BGFieldInt _f_wakuang
	{
		get { return _ufle12jhs77_f_wakuang == null || _ufle12jhs77_f_wakuang.IsDeleted ? _ufle12jhs77_f_wakuang = (BGFieldInt)MetaDefault.GetField(new BGId(5048820226448161514uL, 502849176033366412uL),true) : _ufle12jhs77_f_wakuang; }
	}

    /// <summary>
    /// Direct access to the 'caiyao' field
    /// </summary>
	public static BGFieldInt _f_caiyao
	{
		get { return _ufle12jhs77_f_caiyao == null || _ufle12jhs77_f_caiyao.IsDeleted ? _ufle12jhs77_f_caiyao = (BGFieldInt)MetaDefault.GetField(new BGId(5558630792164425817uL, 759707091341731514uL),true) : _ufle12jhs77_f_caiyao; }
	}

    /// <summary>
    /// Direct access to the 'dalie' field
    /// </summary>
	public static BGFieldInt _f_dalie
	{
		get { return _ufle12jhs77_f_dalie == null || _ufle12jhs77_f_dalie.IsDeleted ? _ufle12jhs77_f_dalie = (BGFieldInt)MetaDefault.GetField(new BGId(5481119383032613750uL, 15943783137828387725uL),true) : _ufle12jhs77_f_dalie; }
	}

    /// <summary>
    /// Direct access to the 'duanzao' field
    /// </summary>
	public static BGFieldInt _f_duanzao
	{
		get { return _ufle12jhs77_f_duanzao == null || _ufle12jhs77_f_duanzao.IsDeleted ? _ufle12jhs77_f_duanzao = (BGFieldInt)MetaDefault.GetField(new BGId(5309836450892816215uL, 11067496362215065755uL),true) : _ufle12jhs77_f_duanzao; }
	}

    /// <summary>
    /// Direct access to the 'liandan' field
    /// </summary>
	public static BGFieldInt _f_liandan
	{
		get { return _ufle12jhs77_f_liandan == null || _ufle12jhs77_f_liandan.IsDeleted ? _ufle12jhs77_f_liandan = (BGFieldInt)MetaDefault.GetField(new BGId(4659184650560927144uL, 15649826103524987776uL),true) : _ufle12jhs77_f_liandan; }
	}

    /// <summary>
    /// Direct access to the 'caifeng' field
    /// </summary>
	public static BGFieldInt _f_caifeng
	{
		get { return _ufle12jhs77_f_caifeng == null || _ufle12jhs77_f_caifeng.IsDeleted ? _ufle12jhs77_f_caifeng = (BGFieldInt)MetaDefault.GetField(new BGId(4674269690478671259uL, 2596658071099157684uL),true) : _ufle12jhs77_f_caifeng; }
	}

    /// <summary>
    /// Direct access to the 'wuqiname' field
    /// </summary>
	public static BGFieldString _f_wuqiname
	{
		get { return _ufle12jhs77_f_wuqiname == null || _ufle12jhs77_f_wuqiname.IsDeleted ? _ufle12jhs77_f_wuqiname = (BGFieldString)MetaDefault.GetField(new BGId(5660081227147068508uL, 7790719008397234573uL),true) : _ufle12jhs77_f_wuqiname; }
	}

    /// <summary>
    /// Direct access to the 'fangjuname' field
    /// </summary>
	public static BGFieldString _f_fangjuname
	{
		get { return _ufle12jhs77_f_fangjuname == null || _ufle12jhs77_f_fangjuname.IsDeleted ? _ufle12jhs77_f_fangjuname = (BGFieldString)MetaDefault.GetField(new BGId(5155370096244106832uL, 5237088409930315699uL),true) : _ufle12jhs77_f_fangjuname; }
	}

    /// <summary>
    /// Direct access to the 'mingsheng' field
    /// </summary>
	public static BGFieldInt _f_mingsheng
	{
		get { return _ufle12jhs77_f_mingsheng == null || _ufle12jhs77_f_mingsheng.IsDeleted ? _ufle12jhs77_f_mingsheng = (BGFieldInt)MetaDefault.GetField(new BGId(4726288001878496595uL, 664680760606101436uL),true) : _ufle12jhs77_f_mingsheng; }
	}

    /// <summary>
    /// Direct access to the 'xiayi' field
    /// </summary>
	public static BGFieldInt _f_xiayi
	{
		get { return _ufle12jhs77_f_xiayi == null || _ufle12jhs77_f_xiayi.IsDeleted ? _ufle12jhs77_f_xiayi = (BGFieldInt)MetaDefault.GetField(new BGId(5743502808475492711uL, 1681699585317566111uL),true) : _ufle12jhs77_f_xiayi; }
	}

    #endregion

    #region Constructors
    /// <summary>
    /// The constructors are private, so entities are created only through NewEntity or the nested
    /// Factory. The parameterless and id overloads bind the entity to MetaDefault, and the other
    /// two bind it to the meta they are given.
    /// </summary>
    private M_GNpcAttribute(): base(MetaDefault){} 

    private M_GNpcAttribute(BGId id): base(MetaDefault, id){}

    private M_GNpcAttribute(BGMetaEntity meta): base(meta){}

    private M_GNpcAttribute(BGMetaEntity meta, BGId id): base(meta, id){}
    #endregion

    #region static Find/Get methods

    /// <summary>
    /// Returns first M_GNpcAttribute which meets filter condition
    /// </summary>
    /// <param name="filter">filter to check condition</param>
    /// <returns>M_GNpcAttribute or null if not found</returns>
    public static M_GNpcAttribute FindEntity(Predicate<M_GNpcAttribute> filter) 
	{
		// A null filter lets every entity pass, so the first entity of the table is returned, or
		// null when the table is empty. Because of the 'as' cast, a match that is not an
		// M_GNpcAttribute yields null instead of throwing.
		return MetaDefault.FindEntity(entity => filter == null || filter((M_GNpcAttribute)entity)) as M_GNpcAttribute; 
	}

	
    /// <summary>
    /// Returns list of M_GNpcAttribute which meet filter condition
    /// </summary>
    /// <param name="filter">filter to check condition. if null - returns
    /// all entities</param>
    /// <param name="result">
    /// where to store result;
    /// if null - new list instance would be created;
    /// </param>
    /// <param name="sort">
    /// optional sorting rule for found entities;
    /// can be null -> no sorting required
    /// </param>
    /// <returns>result or newly created list</returns>
    public static List<M_GNpcAttribute> FindEntities(Predicate<M_GNpcAttribute> filter, List<M_GNpcAttribute> result = null, Comparison<M_GNpcAttribute> sort = null)
    {
		// Found entities are appended to result, and anything already in a caller's list is kept.
		// The same list that was passed in is returned.
		result = result ?? new List<M_GNpcAttribute>();
		// The buffer is one static list shared by every call on this type, so it is cleared before
		// the search in case entries remain. A filter or sort that itself calls FindEntities on
		// this type works on this same buffer.
		_find_Entities_Result.Clear();
		// A null filter or sort is passed on as null instead of being wrapped, because the wrapper
		// would invoke the null delegate on the first entity. Per the doc comment, a null filter
		// returns all entities and a null sort keeps them unsorted.
		MetaDefault.FindEntities(filter == null ? (Predicate<BGEntity>) null : e => filter((M_GNpcAttribute) e), _find_Entities_Result, sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((M_GNpcAttribute) e1, (M_GNpcAttribute) e2));
		// With no results there is nothing to copy, and the buffer is already empty from the clear
		// above.
		if (_find_Entities_Result.Count > 0) 
		{
			for (var i = 0; i<_find_Entities_Result.Count; i++) 
			{
				result.Add((M_GNpcAttribute)_find_Entities_Result[i]);
			}
			// Clearing after the copy means the static buffer holds no entity references between
			// calls.
			_find_Entities_Result.Clear();
		}
		return result;
    }

    /// <summary>
    /// Performs action for each found entities
    /// </summary>
    /// <param name="action">
    /// an action to perform; can't be null
    /// </param>
    /// <param name="filter">
    /// filter for entities to execute action; if null - action to be performed for all entities
    /// </param>
    /// <param name="sort">
    /// optional sorting for entities to play with;
    /// it null -> no sorting
    /// </param>
    public static void ForEachEntity(Action<M_GNpcAttribute> action, Predicate<M_GNpcAttribute> filter = null, Comparison<M_GNpcAttribute> sort = null)
    {
        // Only filter and sort are checked for null; action is wrapped as it is. A null action
        // therefore raises NullReferenceException at the first visited entity and is never noticed
        // when no entity is visited.
        MetaDefault.ForEachEntity(entity=>action((M_GNpcAttribute) entity), filter != null ? entity => filter((M_GNpcAttribute)entity): (Predicate<BGEntity>) null, sort != null ? (e1, e2) => sort((M_GNpcAttribute)e1, (M_GNpcAttribute)e2) : (Comparison<BGEntity>) null );
    }

    /// <summary>
    /// Get M_GNpcAttribute instance by id
    /// </summary>
    /// <param name="entityId">entity id to look for</param>
    /// <returns>entity found or null</returns>
    public static M_GNpcAttribute GetEntity(BGId entityId) 
	{
		// The direct cast passes a null result through, so an id that is not found returns null.
		return (M_GNpcAttribute) MetaDefault.GetEntity(entityId);
	}

	/// <summary>
    /// Get M_GNpcAttribute instance by index
    /// </summary>
    /// <param name="index">
    /// index to look in list of available M_GNpcAttribute instances: 0 .. CountEntities - 1 
    /// </param>
    /// <returns>entity found or null</returns>
    public static M_GNpcAttribute GetEntity(int index) 
	{
		// Valid indexes run from 0 to CountEntities - 1, in the order of MetaDefault's own
		// indexer.
		return (M_GNpcAttribute) MetaDefault[index];
	}

	/// <summary>
    /// Get M_GNpcAttribute instance by name
    /// Note: can be slow (because goes over all available M_GNpcAttribute instances to check the name)
    /// </summary>
    /// <param name="entityName">
    /// M_GNpcAttribute instance name
    /// </param>
    /// <returns>
    /// M_GNpcAttribute by name or null if not found
    /// </returns>
    public static M_GNpcAttribute GetEntity(string entityName)
    {
		// This searches by entity name across all entities, as noted above, and a null result is
		// passed through the cast.
		return (M_GNpcAttribute) MetaDefault.GetEntity(entityName);
    }
	
    /// <summary>
    /// Creates new M_GNpcAttribute instance
    /// </summary>
    /// <returns>entity created</returns>
	public static M_GNpcAttribute NewEntity() 
	{
		// The cast assumes MetaDefault builds M_GNpcAttribute instances for this table; it throws
		// InvalidCastException otherwise.
		return (M_GNpcAttribute)MetaDefault.NewEntity();
	}
	/// <summary>
	/// Reusable list for Find/On results processing
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();

    /// <summary>
    /// Factory is internally used for creating new M_GNpcAttribute instances.
	/// Important: it must have public default constructor as it is used in Activator.CreateInstance
    /// </summary>
    public class Factory : BGEntity.EntityFactory
	{
		/// <summary>
		/// Being nested, the factory can reach the private constructors. It binds the entity to the
		/// meta argument rather than to MetaDefault.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta)
		{
			return new M_GNpcAttribute(meta);
		}

		/// <summary>
		/// This overload keeps the supplied id instead of letting the base constructor assign one.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id)
		{
			return new M_GNpcAttribute(meta, id);
		}
	}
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

    #endregion
}
