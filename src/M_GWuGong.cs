/*
 * Gives typed access to one table (meta) of the BGDatabase repository, where each row is wrapped
 * as an M_GWuGong entity. Each column's field object is looked up lazily from MetaDefault by a
 * fixed BGId and cached in a static field. Instance properties read and write the cell at the
 * entity's Index through those field objects. Static helpers run the meta's untyped find, iterate
 * and lookup calls and cast results to M_GWuGong. A nested Factory builds instances through the
 * private constructors, and every path depends on MetaDefault resolving first.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

/// <summary>
/// The properties declared here hold no values in the instance. Each one forwards to a shared
/// static field object, indexed by this entity's Index, so two wrappers with the same Index see the
/// same data.
/// </summary>
public class M_GWuGong : BGEntity 
{
	#region Field Meta Info
	//This region is generated automatically. Do not modify.
	
	/// <summary>
	/// f_name 字段元数据
	/// </summary>
	public static BGFieldEntityName _f_name
	{
		get
		{
			// The cached field object is fetched again from MetaDefault by its fixed id when the
			// cache is null or reports IsDeleted. That lets a field that was removed from the
			// repository and re-created be picked up on the next read. The result is cast to
			// BGFieldEntityName, so a field of another type under that id makes the cast throw
			// InvalidCastException.
			if (_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted) _ufle12jhs77_f_name = (BGFieldEntityName)MetaDefault.GetField(new BGId(5147637187243815793ul, 11017398747168067460ul), true);
			return _ufle12jhs77_f_name;
		}
	}
	/// <summary>
	/// Written only by the _f_name getter; stays null until the first read.
	/// </summary>
	private static BGFieldEntityName _ufle12jhs77_f_name;
	/// <summary>
	/// f_chnname 字段元数据
	/// </summary>
	public static BGFieldString _f_chnname
	{
		get
		{
			// Uses the same lazy, IsDeleted-aware lookup as _f_name, but casts the result to
			// BGFieldString.
			if (_ufle12jhs77_f_chnname == null || _ufle12jhs77_f_chnname.IsDeleted) _ufle12jhs77_f_chnname = (BGFieldString)MetaDefault.GetField(new BGId(4674377737647649752ul, 17246689125829585559ul), true);
			return _ufle12jhs77_f_chnname;
		}
	}
	private static BGFieldString _ufle12jhs77_f_chnname;
	/// <summary>
	/// f_type 字段元数据
	/// </summary>
	public static BGFieldEnum _f_type
	{
		get
		{
			// Uses the same lookup again, cast to BGFieldEnum. The enum type itself is applied
			// only later, by the f_type property's casts.
			if (_ufle12jhs77_f_type == null || _ufle12jhs77_f_type.IsDeleted) _ufle12jhs77_f_type = (BGFieldEnum)MetaDefault.GetField(new BGId(5268048291458667699ul, 13769687115939116941ul), true);
			return _ufle12jhs77_f_type;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_type;
	/// <summary>
	/// f_rare 字段元数据
	/// </summary>
	public static BGFieldEnum _f_rare
	{
		get
		{
			if (_ufle12jhs77_f_rare == null || _ufle12jhs77_f_rare.IsDeleted) _ufle12jhs77_f_rare = (BGFieldEnum)MetaDefault.GetField(new BGId(5041566791259943937ul, 13259823513181447055ul), true);
			return _ufle12jhs77_f_rare;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_rare;
	/// <summary>
	/// f_liansuo_mp 字段元数据
	/// </summary>
	public static BGFieldEnum _f_liansuo_mp
	{
		get
		{
			// Uses the same cached lookup as the other columns. Only the id and the cache slot
			// differ, so copying a block for a new column needs both of them changed together.
			if (_ufle12jhs77_f_liansuo_mp == null || _ufle12jhs77_f_liansuo_mp.IsDeleted) _ufle12jhs77_f_liansuo_mp = (BGFieldEnum)MetaDefault.GetField(new BGId(4811794179639397099L, 1190032744226260390L), true);
			return _ufle12jhs77_f_liansuo_mp;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_liansuo_mp;
	/// <summary>
	/// f_liansuo_fg1 字段元数据
	/// </summary>
	public static BGFieldEnum _f_liansuo_fg1
	{
		get
		{
			if (_ufle12jhs77_f_liansuo_fg1 == null || _ufle12jhs77_f_liansuo_fg1.IsDeleted) _ufle12jhs77_f_liansuo_fg1 = (BGFieldEnum)MetaDefault.GetField(new BGId(5735661986461918974ul, 16810880083291612843ul), true);
			return _ufle12jhs77_f_liansuo_fg1;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_liansuo_fg1;
	/// <summary>
	/// f_liansuo_fg2 字段元数据
	/// </summary>
	public static BGFieldEnum _f_liansuo_fg2
	{
		get
		{
			if (_ufle12jhs77_f_liansuo_fg2 == null || _ufle12jhs77_f_liansuo_fg2.IsDeleted) _ufle12jhs77_f_liansuo_fg2 = (BGFieldEnum)MetaDefault.GetField(new BGId(5615786837723234422L, 1025286506312852926L), true);
			return _ufle12jhs77_f_liansuo_fg2;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_liansuo_fg2;
	/// <summary>
	/// f_cost 字段元数据
	/// </summary>
	public static BGFieldInt _f_cost
	{
		get
		{
			// Uses the same lookup, cast to BGFieldInt. The f_cost property returns its int values
			// directly.
			if (_ufle12jhs77_f_cost == null || _ufle12jhs77_f_cost.IsDeleted) _ufle12jhs77_f_cost = (BGFieldInt)MetaDefault.GetField(new BGId(5003489088036235560ul, 16709905345036340100ul), true);
			return _ufle12jhs77_f_cost;
		}
	}
	private static BGFieldInt _ufle12jhs77_f_cost;
	/// <summary>
	/// f_slashfx 字段元数据
	/// </summary>
	public static BGFieldEnum _f_slashfx
	{
		get
		{
			if (_ufle12jhs77_f_slashfx == null || _ufle12jhs77_f_slashfx.IsDeleted) _ufle12jhs77_f_slashfx = (BGFieldEnum)MetaDefault.GetField(new BGId(5698343398984229789L, 2685124190013683343L), true);
			return _ufle12jhs77_f_slashfx;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_slashfx;
	/// <summary>
	/// f_hitfx 字段元数据
	/// </summary>
	public static BGFieldEnum _f_hitfx
	{
		get
		{
			if (_ufle12jhs77_f_hitfx == null || _ufle12jhs77_f_hitfx.IsDeleted) _ufle12jhs77_f_hitfx = (BGFieldEnum)MetaDefault.GetField(new BGId(5178869313497496648L, 1411090132029475210L), true);
			return _ufle12jhs77_f_hitfx;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_hitfx;
	/// <summary>
	/// f_buff1 字段元数据
	/// </summary>
	public static BGFieldEnum _f_buff1
	{
		get
		{
			if (_ufle12jhs77_f_buff1 == null || _ufle12jhs77_f_buff1.IsDeleted) _ufle12jhs77_f_buff1 = (BGFieldEnum)MetaDefault.GetField(new BGId(5555700076718742368L, 1352134222079263897L), true);
			return _ufle12jhs77_f_buff1;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_buff1;
	/// <summary>
	/// f_bufftarget1 字段元数据
	/// </summary>
	public static BGFieldEnum _f_bufftarget1
	{
		get
		{
			if (_ufle12jhs77_f_bufftarget1 == null || _ufle12jhs77_f_bufftarget1.IsDeleted) _ufle12jhs77_f_bufftarget1 = (BGFieldEnum)MetaDefault.GetField(new BGId(5592337832477678466ul, 11902578738380410506ul), true);
			return _ufle12jhs77_f_bufftarget1;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_bufftarget1;
	/// <summary>
	/// f_buff2 字段元数据
	/// </summary>
	public static BGFieldEnum _f_buff2
	{
		get
		{
			if (_ufle12jhs77_f_buff2 == null || _ufle12jhs77_f_buff2.IsDeleted) _ufle12jhs77_f_buff2 = (BGFieldEnum)MetaDefault.GetField(new BGId(5287504912071285352ul, 13957912718834629294ul), true);
			return _ufle12jhs77_f_buff2;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_buff2;
	/// <summary>
	/// f_bufftarget2 字段元数据
	/// </summary>
	public static BGFieldEnum _f_bufftarget2
	{
		get
		{
			if (_ufle12jhs77_f_bufftarget2 == null || _ufle12jhs77_f_bufftarget2.IsDeleted) _ufle12jhs77_f_bufftarget2 = (BGFieldEnum)MetaDefault.GetField(new BGId(5165343009536478438L, 8888981658622979243L), true);
			return _ufle12jhs77_f_bufftarget2;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_bufftarget2;
	/// <summary>
	/// f_buff3 字段元数据
	/// </summary>
	public static BGFieldEnum _f_buff3
	{
		get
		{
			// Buff slots 1 to 3 each have their own field and cache. A caller that treats them as
			// a set must read each slot separately.
			if (_ufle12jhs77_f_buff3 == null || _ufle12jhs77_f_buff3.IsDeleted) _ufle12jhs77_f_buff3 = (BGFieldEnum)MetaDefault.GetField(new BGId(4783145473795097337L, 5434225065871560327L), true);
			return _ufle12jhs77_f_buff3;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_buff3;
	/// <summary>
	/// f_bufftarget3 字段元数据
	/// </summary>
	public static BGFieldEnum _f_bufftarget3
	{
		get
		{
			if (_ufle12jhs77_f_bufftarget3 == null || _ufle12jhs77_f_bufftarget3.IsDeleted) _ufle12jhs77_f_bufftarget3 = (BGFieldEnum)MetaDefault.GetField(new BGId(5370438436960795626ul, 11644801067566735537ul), true);
			return _ufle12jhs77_f_bufftarget3;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_bufftarget3;
	/// <summary>
	/// f_beidong1 字段元数据
	/// </summary>
	public static BGFieldEnum _f_beidong1
	{
		get
		{
			if (_ufle12jhs77_f_beidong1 == null || _ufle12jhs77_f_beidong1.IsDeleted) _ufle12jhs77_f_beidong1 = (BGFieldEnum)MetaDefault.GetField(new BGId(5093921507624004154L, 2046065919194886528L), true);
			return _ufle12jhs77_f_beidong1;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_beidong1;
	/// <summary>
	/// f_beidong2 字段元数据
	/// </summary>
	public static BGFieldEnum _f_beidong2
	{
		get
		{
			if (_ufle12jhs77_f_beidong2 == null || _ufle12jhs77_f_beidong2.IsDeleted) _ufle12jhs77_f_beidong2 = (BGFieldEnum)MetaDefault.GetField(new BGId(5610778732729834942ul, 13311829253130695818ul), true);
			return _ufle12jhs77_f_beidong2;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_beidong2;
	/// <summary>
	/// f_beidong3 字段元数据
	/// </summary>
	public static BGFieldEnum _f_beidong3
	{
		get
		{
			if (_ufle12jhs77_f_beidong3 == null || _ufle12jhs77_f_beidong3.IsDeleted) _ufle12jhs77_f_beidong3 = (BGFieldEnum)MetaDefault.GetField(new BGId(4845381917964170887ul, 11250760188689571006ul), true);
			return _ufle12jhs77_f_beidong3;
		}
	}
	private static BGFieldEnum _ufle12jhs77_f_beidong3;
	/// <summary>
	/// f_huodefangfa 字段元数据
	/// </summary>
	public static BGFieldString _f_huodefangfa
	{
		get
		{
			// A string column resolved the same way; f_attackareaname below works in the same way.
			if (_ufle12jhs77_f_huodefangfa == null || _ufle12jhs77_f_huodefangfa.IsDeleted) _ufle12jhs77_f_huodefangfa = (BGFieldString)MetaDefault.GetField(new BGId(4759869552538466348L, 6230343538119243936L), true);
			return _ufle12jhs77_f_huodefangfa;
		}
	}
	private static BGFieldString _ufle12jhs77_f_huodefangfa;
	/// <summary>
	/// f_attackareaname 字段元数据
	/// </summary>
	public static BGFieldString _f_attackareaname
	{
		get
		{
			if (_ufle12jhs77_f_attackareaname == null || _ufle12jhs77_f_attackareaname.IsDeleted) _ufle12jhs77_f_attackareaname = (BGFieldString)MetaDefault.GetField(new BGId(5421655737861017827ul, 17690163497207804600ul), true);
			return _ufle12jhs77_f_attackareaname;
		}
	}
	private static BGFieldString _ufle12jhs77_f_attackareaname;
	/// <summary>
	/// f_jiange 字段元数据
	/// </summary>
	public static BGFieldInt _f_jiange
	{
		get
		{
			// An int column with its own cache; the value is read without conversion by f_jiange.
			if (_ufle12jhs77_f_jiange == null || _ufle12jhs77_f_jiange.IsDeleted) _ufle12jhs77_f_jiange = (BGFieldInt)MetaDefault.GetField(new BGId(4769952269403688370L, 3324945750690300079L), true);
			return _ufle12jhs77_f_jiange;
		}
	}
	private static BGFieldInt _ufle12jhs77_f_jiange;
	/// <summary>
	/// f_mingzhong 字段元数据
	/// </summary>
	public static BGFieldInt _f_mingzhong
	{
		get
		{
			// The last column in this table; the property block below mirrors this list one to
			// one.
			if (_ufle12jhs77_f_mingzhong == null || _ufle12jhs77_f_mingzhong.IsDeleted) _ufle12jhs77_f_mingzhong = (BGFieldInt)MetaDefault.GetField(new BGId(4942983113884426285ul, 18274902029066321081ul), true);
			return _ufle12jhs77_f_mingzhong;
		}
	}
	private static BGFieldInt _ufle12jhs77_f_mingzhong;
	#endregion
	
	#region Feilds
	/// <summary>
	/// f_name 字段的快速获取、赋值方法
	/// </summary>
	public string f_name
	{
		// Each read or write first goes through the _f_name getter, including its null and
		// IsDeleted check, and then indexes the column by this entity's Index. The value therefore
		// lives in the meta's storage, not in this object.
		get{ return _f_name[Index];}
		set{ _f_name[Index] = value;} 
	}
	
	/// <summary>
	/// f_chnname 字段的快速获取、赋值方法
	/// </summary>
	public string f_chnname
	{
		// A plain string column; the value passes through unchanged in both directions.
		get{ return _f_chnname[Index];}
		set{ _f_chnname[Index] = value;} 
	}
	
	/// <summary>
	/// f_type 字段的快速获取、赋值方法
	/// </summary>
	public BingQiType f_type
	{
		// The getter casts the value returned by the enum field to BingQiType. The setter boxes
		// the enum to Enum before storing it. A stored value of a different enum type would make
		// the getter's cast throw.
		get{ return (BingQiType)_f_type[Index];}
		set{ _f_type[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_rare 字段的快速获取、赋值方法
	/// </summary>
	public WuGongRare f_rare
	{
		// Enum round trip as for f_type, with WuGongRare as the target type.
		get{ return (WuGongRare)_f_rare[Index];}
		set{ _f_rare[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_liansuo_mp 字段的快速获取、赋值方法
	/// </summary>
	public LianSuo_MP f_liansuo_mp
	{
		get{ return (LianSuo_MP)_f_liansuo_mp[Index];}
		set{ _f_liansuo_mp[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_liansuo_fg1 字段的快速获取、赋值方法
	/// </summary>
	public LianSuo_FG f_liansuo_fg1
	{
		// f_liansuo_fg1 and f_liansuo_fg2 share the LianSuo_FG enum type but are separate columns.
		get{ return (LianSuo_FG)_f_liansuo_fg1[Index];}
		set{ _f_liansuo_fg1[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_liansuo_fg2 字段的快速获取、赋值方法
	/// </summary>
	public LianSuo_FG f_liansuo_fg2
	{
		get{ return (LianSuo_FG)_f_liansuo_fg2[Index];}
		set{ _f_liansuo_fg2[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_cost 字段的快速获取、赋值方法
	/// </summary>
	public int f_cost
	{
		// An int column read and written directly, with no conversion or range check here.
		get{ return _f_cost[Index];}
		set{ _f_cost[Index] = value;} 
	}
	
	/// <summary>
	/// f_slashfx 字段的快速获取、赋值方法
	/// </summary>
	public SlashFXType f_slashfx
	{
		get{ return (SlashFXType)_f_slashfx[Index];}
		set{ _f_slashfx[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_hitfx 字段的快速获取、赋值方法
	/// </summary>
	public FXType f_hitfx
	{
		get{ return (FXType)_f_hitfx[Index];}
		set{ _f_hitfx[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_buff1 字段的快速获取、赋值方法
	/// </summary>
	public BuffType f_buff1
	{
		// Each buff slot is paired with a target slot of the same number. Changing one slot's type
		// does not touch the matching target property.
		get{ return (BuffType)_f_buff1[Index];}
		set{ _f_buff1[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_bufftarget1 字段的快速获取、赋值方法
	/// </summary>
	public BuffTarget f_bufftarget1
	{
		get{ return (BuffTarget)_f_bufftarget1[Index];}
		set{ _f_bufftarget1[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_buff2 字段的快速获取、赋值方法
	/// </summary>
	public BuffType f_buff2
	{
		get{ return (BuffType)_f_buff2[Index];}
		set{ _f_buff2[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_bufftarget2 字段的快速获取、赋值方法
	/// </summary>
	public BuffTarget f_bufftarget2
	{
		get{ return (BuffTarget)_f_bufftarget2[Index];}
		set{ _f_bufftarget2[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_buff3 字段的快速获取、赋值方法
	/// </summary>
	public BuffType f_buff3
	{
		get{ return (BuffType)_f_buff3[Index];}
		set{ _f_buff3[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_bufftarget3 字段的快速获取、赋值方法
	/// </summary>
	public BuffTarget f_bufftarget3
	{
		get{ return (BuffTarget)_f_bufftarget3[Index];}
		set{ _f_bufftarget3[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_beidong1 字段的快速获取、赋值方法
	/// </summary>
	public BeiDongType f_beidong1
	{
		// The three beidong slots share BeiDongType and are independent columns.
		get{ return (BeiDongType)_f_beidong1[Index];}
		set{ _f_beidong1[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_beidong2 字段的快速获取、赋值方法
	/// </summary>
	public BeiDongType f_beidong2
	{
		get{ return (BeiDongType)_f_beidong2[Index];}
		set{ _f_beidong2[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_beidong3 字段的快速获取、赋值方法
	/// </summary>
	public BeiDongType f_beidong3
	{
		get{ return (BeiDongType)_f_beidong3[Index];}
		set{ _f_beidong3[Index] = (Enum)value;} 
	}
	
	/// <summary>
	/// f_huodefangfa 字段的快速获取、赋值方法
	/// </summary>
	public string f_huodefangfa
	{
		// A plain string column, like f_chnname.
		get{ return _f_huodefangfa[Index];}
		set{ _f_huodefangfa[Index] = value;} 
	}
	
	/// <summary>
	/// f_attackareaname 字段的快速获取、赋值方法
	/// </summary>
	public string f_attackareaname
	{
		get{ return _f_attackareaname[Index];}
		set{ _f_attackareaname[Index] = value;} 
	}
	
	/// <summary>
	/// f_jiange 字段的快速获取、赋值方法
	/// </summary>
	public int f_jiange
	{
		// Int values pass through unchanged; no bounds are enforced at this level.
		get{ return _f_jiange[Index];}
		set{ _f_jiange[Index] = value;} 
	}
	
	/// <summary>
	/// f_mingzhong 字段的快速获取、赋值方法
	/// </summary>
	public int f_mingzhong
	{
		get{ return _f_mingzhong[Index];}
		set{ _f_mingzhong[Index] = value;} 
	}
	
	#endregion
	#region Entities
	
	/// <summary>
	/// Scratch list shared by all FindEntities calls. It receives the untyped BGEntity matches
	/// before they are cast, and it is left empty whenever a call returns normally.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
	/// <summary>
	/// 获得首个满足过滤条件的实体（如果没有则返回空）
	/// </summary><param name="filter">过滤条件，允许为空（返回首个实体）</param><returns>满足过滤条件的实体（如果没有则返回空）</returns>
	public static M_GWuGong FindEntity(Predicate<M_GWuGong> filter)
	{
		// A null filter becomes a predicate that accepts everything, so the meta's first entity is
		// returned. The 'as' cast gives null both when nothing matches and when the found entity
		// is not an M_GWuGong.
		return MetaDefault.FindEntity(delegate(BGEntity entity){return filter == null || filter((M_GWuGong)entity);}) as M_GWuGong;
	}
	/// <summary>
	/// 从数据库中获得满足条件的实体集合
	/// </summary><param name="filter">过滤条件，允许为空（返回所有实体）</param><param name="result">输出参数，满足条件的实体集合，允许为空（结果通过返回值返回）</param><param name="sort">排序，允许为空（按照实体的Index排序）</param><returns>满足条件的实体集合</returns>
	public static List<M_GWuGong> FindEntities(Predicate<M_GWuGong> filter, List<M_GWuGong> result = null, Comparison<M_GWuGong> sort = null)
	{
		// Matches are appended to the caller's list without clearing it first. A list that already
		// holds three entities and gets two matches ends with five.
		result = result ?? new List<M_GWuGong>();
		// Emptied before use so the meta writes into a buffer that starts with no entries.
		_find_Entities_Result.Clear();
		// A null filter or null sort is passed on as null instead of being wrapped, which leaves
		// the meta's default handling in place. Non-null callbacks are wrapped in delegates that
		// cast each BGEntity to M_GWuGong before calling the typed version.
		MetaDefault.FindEntities(filter == null ? (Predicate<BGEntity>)null : delegate(BGEntity e){return filter((M_GWuGong)e);}, _find_Entities_Result, sort == null ? (Comparison<BGEntity>)null : delegate(BGEntity e1, BGEntity e2){return sort((M_GWuGong)e1, (M_GWuGong)e2);});
		// With no matches the buffer is already empty, so the caller's list comes back unchanged.
		// This is a new empty list if none was given.
		if(_find_Entities_Result.Count == 0) return result;
		// Casting one by one keeps the caller's existing items in front of the new matches, in the
		// order the meta produced them.
		for(var i = 0; i < _find_Entities_Result.Count; i++) result.Add((M_GWuGong)_find_Entities_Result[i]);
		// Cleared after copying so the static buffer does not keep holding entity references until
		// the next call.
		_find_Entities_Result.Clear();		
		return result;
	}
	
	/// <summary>
	/// 按照条件进行过滤，符合条件的实体作为输入参数，调用action。
	/// 如果action为空或者没有匹配filter的实体，那么foreach不执行
	/// </summary><param name="action">具体工作</param><param name="filter">过滤条件，允许为空（返回所有实体）</param><param name="sort">排序，允许为空（按照实体的Index排序）</param>
	public static void ForEachEntity(Action<M_GWuGong> action, Predicate<M_GWuGong> filter = null, Comparison<M_GWuGong> sort = null)
	{
		// The action is always wrapped in a casting delegate. The filter and sort are wrapped only
		// when they are non-null and otherwise passed as null.
		MetaDefault.ForEachEntity(delegate(BGEntity entity){action((M_GWuGong)entity);}, filter == null ? (Predicate<BGEntity>)null : delegate(BGEntity entity){return filter((M_GWuGong)entity);}, sort == null ? (Comparison<BGEntity>)null : delegate(BGEntity e1, BGEntity e2){return sort((M_GWuGong)e1, (M_GWuGong)e2);});
	}
	
	/// <summary>
	/// 根据id找出指定实体
	/// </summary><param name="entityId">实体Id</param><returns>指定实体（没找到则返回null）</returns>
	public static M_GWuGong GetEntity(BGId entityId)
	{
		// Explicit cast: a null result from the lookup stays null, but an entity of another type
		// throws InvalidCastException.
		return (M_GWuGong)MetaDefault.GetEntity(entityId);
	}
	
	/// <summary>
	/// 根据实体集合索引位置找到指定实体。
	/// </summary><param name="index">实体在元数据Meta中实体集合中的索引位置</param><returns>指定实体</returns>
	public static M_GWuGong GetEntity(int index)
	{
		// Indexes the meta's entity collection by position. No range check is made here, so the
		// index goes straight to the meta's indexer.
		return (M_GWuGong)MetaDefault[index];
	}
	
	/// <summary>
	/// 根据指定实体名称字段的值找到特定的实体
	/// </summary><returns>指定实体（没找到则返回null）</returns>
	public static M_GWuGong GetEntity(string entityName)
	{
		// Looks the entity up by the value of its name field, the BGFieldEntityName column exposed
		// as _f_name. The result is cast the same way as in the id overload.
		return (M_GWuGong)MetaDefault.GetEntity(entityName);
	}
	
	/// <summary>
	/// 新建题目集合中的实体对象
	/// </summary><returns>新的实体</returns>
	public static M_GWuGong NewEntity()
	{
		// Every constructor is private, so code outside this class obtains instances only through
		// calls like this one and the lookups above.
		return (M_GWuGong)MetaDefault.NewEntity();
	}
	
	#endregion
	#region Entity Factories
	/// <summary>
	/// Static readonly instances, one for each listed entity type, including M_GWuGong itself. They
	/// are created during M_GWuGong's static initialization and never reassigned.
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
	/// 实体工厂类
	/// </summary>
	public class Factory : EntityFactory
	{
		/// <summary>
		/// Because Factory is nested, it can call M_GWuGong's private constructors. This overload
		/// lets the entity get its id from the base constructor.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta)
		{
			return new M_GWuGong(meta);
		}		
		
		/// <summary>
		/// The caller-supplied BGId is passed through unchanged to the entity's base constructor.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta, BGId id)
		{
			return new M_GWuGong(meta,id);
		}		
	}	
	#endregion
	
	/// <summary>
	/// 默认Id构造方法，外部请用GetEntity()及NewEntity()方法获得对象，如果是继承实体，请重写该方法
	/// </summary>
	private M_GWuGong() : base(MetaDefault){ }
	
	/// <summary>
	/// 带Id构造方法，外部请用GetEntity()及NewEntity()方法获得对象，如果是继承实体，请重写该方法
	/// </summary>
	private M_GWuGong(BGId id) : base(MetaDefault, id){ }
	
	/// <summary>
	/// 工厂方法构造方法，外部请用GetEntity()及NewEntity()方法获得对象，如果是继承实体，请重写该方法
	/// </summary>
	private M_GWuGong(BGMetaEntity meta) : base(meta){ }
	
	/// <summary>
	/// 工厂方法带Id构造方法，外部请用GetEntity()及NewEntity()方法获得对象，如果是继承实体，请重写该方法
	/// </summary>
	private M_GWuGong(BGMetaEntity meta, BGId id) : base(meta, id){ }
	
	/// <summary>
	/// 元数据
	/// </summary>
	public static BGMetaRow MetaDefault
	{
		get
		{
			// Looked up from the repository singleton BGRepo.I by a fixed id and cached. It is
			// fetched again when the cache is null or IsDeleted. Every field object and query
			// helper in this class goes through this property, so all of them rely on the lookup
			// finding the meta.
			if(_metaDefault == null || _metaDefault.IsDeleted) _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5571052872458204837L, 937576262350913966L));
			return _metaDefault;
		}
	}
	/// <summary>
	/// Shared cache behind MetaDefault, written only by its getter.
	/// </summary>
	private static BGMetaRow _metaDefault;
	
	/// <summary>
	/// 常用工具(参见BGRepoEvents)：
	/// add/remove元数据发生改变时触发的事件
	/// add/remove实体发生改变时触发的事件
	/// 强行刷新所有数据（无论是否发生改变）的操作
	/// </summary>
	public static BGRepoEvents Events
	{
		get
		{
			// Returns the repository-wide events object of BGRepo.I, not one limited to this meta.
			// Handlers attached here can therefore also be raised by changes to other tables.
			return BGRepo.I.Events;
		}
	}
	
	/// <summary>
	///返回游戏中实体总数
	/// </summary>
	public static int CountEntities
	{
		get
		{
			// Read from the meta on every access and not cached, so it reflects entities added or
			// removed since the last read.
			return MetaDefault.CountEntities;
		}
	}
}
