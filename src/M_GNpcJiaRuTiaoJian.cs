/*
 * Gives typed access to one table of a BGDatabase repository, whose rows hold a name, a second
 * string, a TiaoJianType value, an int and a string. Static members look up the table's meta and
 * its five fields in the repository by fixed ids, cache each one, and look it up again once the
 * cached object is deleted. The lookup and iteration helpers hand their work to that meta and cast
 * each BGEntity it returns back to this class. Instance properties read and write a row's values
 * through the cached field objects at the row's Index, so the meta and fields must resolve before
 * any property is used.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

public class M_GNpcJiaRuTiaoJian:BGEntity
{
#region static
	/// <summary>
	/// Cached meta for this table, filled lazily by MetaDefault.
	/// </summary>
	static BGMetaRow _metaDefault;
	/// <summary>
	/// Looks the meta up again when the cache is empty or the cached meta reports IsDeleted, so a
	/// deleted meta is never handed out from the cache.
	/// </summary>
	public static BGMetaRow MetaDefault {get{ if(_metaDefault==null || _metaDefault.IsDeleted ) _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(4915172979494128971,18026660907898453177)); return _metaDefault; }}
	/// <summary>
	/// One scratch list shared by every FindEntities call; the meta fills it, and its contents are
	/// then copied into the caller's typed list.
	/// </summary>
	static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>(); 

	/// <summary>
	/// Returns the repository-wide event hub, not one limited to this table.
	/// </summary>
	public static BGRepoEvents Events { get {  return BGRepo.I.Events; } }

	/// <summary>
	/// Reading the count resolves MetaDefault first, so it goes through the same lazy lookup as
	/// every other static member.
	/// </summary>
	public static int CountEntities { get { return MetaDefault.CountEntities; } }

	/// <summary>
	/// One instance of each listed type's Factory is created once, when this class's static fields
	/// are initialized.
	/// </summary>
	static readonly M_ZhuJue.Factory _factory0_PFS=new M_ZhuJue.Factory();

	static readonly M_XingNang.Factory _factory1_PFS=new M_XingNang.Factory();

	static readonly M_ShangBing.Factory _factory2_PFS=new M_ShangBing.Factory();

	static readonly M_JSWugong.Factory _factory3_PFS=new M_JSWugong.Factory();

	static readonly M_GWuGong.Factory _factory4_PFS=new M_GWuGong.Factory();

	static readonly M_GWuGongDetail.Factory _factory5_PFS=new M_GWuGongDetail.Factory();

	static readonly M_GItem.Factory _factory6_PFS=new M_GItem.Factory();

	static readonly M_GArea.Factory _factory7_PFS=new M_GArea.Factory();

	static readonly M_GNpc.Factory _factory8_PFS=new M_GNpc.Factory();

	static readonly M_GNpcJiaRuTiaoJian.Factory _factory9_PFS=new M_GNpcJiaRuTiaoJian.Factory();

	static readonly M_GNpcAttribute.Factory _factory10_PFS=new M_GNpcAttribute.Factory();

	static readonly M_GNpcWuGong.Factory _factory11_PFS=new M_GNpcWuGong.Factory();

	static readonly M_GNpcXieDai.Factory _factory12_PFS=new M_GNpcXieDai.Factory();

	static readonly M_RenWu.Factory _factory13_PFS=new M_RenWu.Factory();

	static readonly M_Area.Factory _factory14_PFS=new M_Area.Factory();

	static readonly M_QingYuan.Factory _factory15_PFS=new M_QingYuan.Factory();

	static readonly M_Npc.Factory _factory16_PFS=new M_Npc.Factory();

	static readonly M_JiGou.Factory _factory17_PFS=new M_JiGou.Factory();

	static readonly M_Life.Factory _factory18_PFS=new M_Life.Factory();

	static readonly M_GLianSuo.Factory _factory19_PFS=new M_GLianSuo.Factory();

	static readonly M_GShangBing.Factory _factory20_PFS=new M_GShangBing.Factory();

	static readonly M_PeiFang.Factory _factory21_PFS=new M_PeiFang.Factory();

	static readonly M_GYaoQing.Factory _factory22_PFS=new M_GYaoQing.Factory();

	static readonly M_JiaoXue.Factory _factory23_PFS=new M_JiaoXue.Factory();

	static readonly M_CaiJi.Factory _factory24_PFS=new M_CaiJi.Factory();

	static readonly M_AttackArea.Factory _factory25_PFS=new M_AttackArea.Factory();

	static readonly M_Xing.Factory _factory26_PFS=new M_Xing.Factory();

	static readonly M_Ming.Factory _factory27_PFS=new M_Ming.Factory();

	static readonly M_ChuanShou.Factory _factory28_PFS=new M_ChuanShou.Factory();

	static readonly M_Shop.Factory _factory29_PFS=new M_Shop.Factory();

	static readonly M_GWeiLi.Factory _factory30_PFS=new M_GWeiLi.Factory();

	static readonly M_GQingJiaoPeiFang.Factory _factory31_PFS=new M_GQingJiaoPeiFang.Factory();

	static readonly M_MingZi.Factory _factory32_PFS=new M_MingZi.Factory();

	static readonly M_TouXiang.Factory _factory33_PFS=new M_TouXiang.Factory();

	static readonly M_JingMai.Factory _factory34_PFS=new M_JingMai.Factory();

	static readonly M_GNPCWuGongType.Factory _factory35_PFS=new M_GNPCWuGongType.Factory();

	static readonly M_MuBiao.Factory _factory36_PFS=new M_MuBiao.Factory();

	static readonly M_ChengHao.Factory _factory37_PFS=new M_ChengHao.Factory();

	static readonly M_NpcGongLi.Factory _factory38_PFS=new M_NpcGongLi.Factory();

	static readonly M_XiaKeDao.Factory _factory39_PFS=new M_XiaKeDao.Factory();

	static readonly M_MenPaiInfo.Factory _factory40_PFS=new M_MenPaiInfo.Factory();

	static readonly M_Ads.Factory _factory41_PFS=new M_Ads.Factory();

	static readonly M_QYTemp.Factory _factory42_PFS=new M_QYTemp.Factory();

	static readonly M_GCdKey.Factory _factory43_PFS=new M_GCdKey.Factory();

/// <summary>
/// Builds rows of this class through its private constructors, either with a new identity or with
/// an existing BGId.
/// </summary>
public class Factory:EntityFactory
{
				public BGEntity NewEntity(BGMetaEntity meta)
				{
								return new M_GNpcJiaRuTiaoJian(meta);
				}
				public BGEntity NewEntity(BGMetaEntity meta, BGId id)
				{
								return new M_GNpcJiaRuTiaoJian(meta,id);
				}
}
	///<summary>Find first entity matching the filter</summary>
	public static M_GNpcJiaRuTiaoJian FindEntity(Predicate<M_GNpcJiaRuTiaoJian> filter)
	{
		// A null filter accepts every entity, so the first entity of the table is returned; the as
		// cast yields null when nothing matches.
		return MetaDefault.FindEntity(entity => filter==null|| filter((M_GNpcJiaRuTiaoJian)entity)) as M_GNpcJiaRuTiaoJian;
	}

	public static List<M_GNpcJiaRuTiaoJian> FindEntities(Predicate<M_GNpcJiaRuTiaoJian> filter, List<M_GNpcJiaRuTiaoJian> result = null, Comparison<M_GNpcJiaRuTiaoJian> sort = null)
	{
		// The result list is appended to, never cleared: passing a list that already holds 2 rows,
		// with 3 matches, returns 5 rows.
		result = result ?? new List<M_GNpcJiaRuTiaoJian>();
		// Cleared first so that entries left from an earlier call cannot end up in this result.
		_find_Entities_Result.Clear(); 
		// Null filter or sort stays null instead of being wrapped, so the meta gets no predicate
		// or comparison; each wrapper casts BGEntity back to this class.
		MetaDefault.FindEntities(filter==null?null:(BGEntity e)=>filter((M_GNpcJiaRuTiaoJian)e), _find_Entities_Result, sort == null ? null : (e1,e2) => sort((M_GNpcJiaRuTiaoJian)e1, (M_GNpcJiaRuTiaoJian)e2));
		if (_find_Entities_Result.Count != 0) 
		{
			for (int i = 0; i < _find_Entities_Result.Count; i++) result.Add((M_GNpcJiaRuTiaoJian)_find_Entities_Result[i]);
			// Emptied after copying so the shared list keeps no references to rows between calls.
			_find_Entities_Result.Clear();
		}
		return result;
	}

	public static void ForEachEntity(Action<M_GNpcJiaRuTiaoJian> action, Predicate<M_GNpcJiaRuTiaoJian> filter = null, Comparison<M_GNpcJiaRuTiaoJian> sort = null)
	{
		// The action is wrapped without a null check, while filter and sort are passed as null
		// when absent.
		MetaDefault.ForEachEntity(
			entity => action((M_GNpcJiaRuTiaoJian)entity),
			filter==null?null:(BGEntity entity) => filter((M_GNpcJiaRuTiaoJian)entity), 
			sort==null?null:(BGEntity e1,BGEntity e2) => sort((M_GNpcJiaRuTiaoJian)e1, (M_GNpcJiaRuTiaoJian)e2)
			);
	}

	/// <summary>Get entity by its id</summary>
	public static M_GNpcJiaRuTiaoJian GetEntity(BGId entityId)
	{
		// A null result from the meta casts to null; an entity of another class would throw
		// InvalidCastException.
		return (M_GNpcJiaRuTiaoJian) MetaDefault.GetEntity(entityId);
	}

				//Get entity by order number
				public static M_GNpcJiaRuTiaoJian GetEntity(int index)
				{
								// The index is the row's position within this table's meta.
								return (M_GNpcJiaRuTiaoJian) MetaDefault[index];
				} 

	//Get entity by name
				public static M_GNpcJiaRuTiaoJian GetEntity(string entityName)
				{
								return (M_GNpcJiaRuTiaoJian) MetaDefault.GetEntity(entityName);
				}

	/// <summary>return new instance of M_GNpcJiaRuTiaoJian</summary>
	public static M_GNpcJiaRuTiaoJian NewEntity()
	{ 
		// Creates the row in MetaDefault, so it belongs to this table.
		return (M_GNpcJiaRuTiaoJian) MetaDefault.NewEntity();
	}

#endregion
#region fields

				/// <summary>
				/// Cached field objects behind the _f_ accessors below; each accessor refills its
				/// cache when it is null or IsDeleted, fetching by fixed id.
				/// </summary>
				static BGFieldEntityName _ufle12jhs77_f_name;
				static BGFieldString _ufle12jhs77_f_juesename;
				static BGFieldEnum _ufle12jhs77_f_type;
				static BGFieldInt _ufle12jhs77_f_intvalue;
				static BGFieldString _ufle12jhs77_f_stringvalue;

	///<summary>typeof(BGFieldEntityName)</summary>
	public static BGFieldEntityName _f_name{ get { if(_ufle12jhs77_f_name==null || _ufle12jhs77_f_name.IsDeleted ) _ufle12jhs77_f_name = (BGFieldEntityName) MetaDefault.GetField(new BGId(5761140395220596004,5914293405641033407),true); return _ufle12jhs77_f_name; }}
	///<summary>typeof(BGFieldString)</summary>
	public static BGFieldString _f_juesename{ get { if(_ufle12jhs77_f_juesename==null || _ufle12jhs77_f_juesename.IsDeleted ) _ufle12jhs77_f_juesename = (BGFieldString) MetaDefault.GetField(new BGId(5320893877264078129,12788974580429603259),true); return _ufle12jhs77_f_juesename; }}
	///<summary>typeof(BGFieldEnum)</summary>
	public static BGFieldEnum _f_type{ get { if(_ufle12jhs77_f_type==null || _ufle12jhs77_f_type.IsDeleted ) _ufle12jhs77_f_type = (BGFieldEnum) MetaDefault.GetField(new BGId(5352877374926581010,14354636376015722424),true); return _ufle12jhs77_f_type; }}
	///<summary>typeof(BGFieldInt)</summary>
	public static BGFieldInt _f_intvalue{ get { if(_ufle12jhs77_f_intvalue==null || _ufle12jhs77_f_intvalue.IsDeleted ) _ufle12jhs77_f_intvalue = (BGFieldInt) MetaDefault.GetField(new BGId(5711574088185672557,6524153752431137932),true); return _ufle12jhs77_f_intvalue; }}
	///<summary>typeof(BGFieldString)</summary>
	public static BGFieldString _f_stringvalue{ get { if(_ufle12jhs77_f_stringvalue==null || _ufle12jhs77_f_stringvalue.IsDeleted ) _ufle12jhs77_f_stringvalue = (BGFieldString) MetaDefault.GetField(new BGId(5731477641333417108,1601194270860225418),true); return _ufle12jhs77_f_stringvalue; }}

	/// <summary>BGFieldData</summary>
	public String f_name
	{
		// Values live in the field objects, not in this instance, and are addressed by this row's
		// Index.
		get{ return _f_name[Index]; }
		set{ _f_name[Index]=value; }
	}
	/// <summary>BGFieldData</summary>
	public String f_juesename
	{
		get{ return _f_juesename[Index]; }
		set{ _f_juesename[Index]=value; }
	}
	/// <summary>BGFieldData</summary>
	public TiaoJianType f_type
	{
		// The field's stored value is cast to TiaoJianType on read; the setter passes the enum
		// value to the field as is.
		get{ return (TiaoJianType)_f_type[Index]; }
		set{ _f_type[Index]=value; }
	}
	/// <summary>BGFieldData</summary>
	public int f_intvalue
	{
		// Goes through the same lazy _f_intvalue lookup, so the first access also resolves the
		// meta.
		get{ return _f_intvalue[Index]; }
		set{ _f_intvalue[Index]=value; }
	}
	/// <summary>BGFieldData</summary>
	public String f_stringvalue
	{
		// Like f_juesename, a plain string field, read and written at this row's Index.
		get{ return _f_stringvalue[Index]; }
		set{ _f_stringvalue[Index]=value; }
	}
#endregion

#region constructors
	/// <summary>
	/// All constructors are private, so code outside the class creates rows through Factory or the
	/// static NewEntity; the first two bind to MetaDefault.
	/// </summary>
	M_GNpcJiaRuTiaoJian():base(MetaDefault){}
	M_GNpcJiaRuTiaoJian(BGId id):base(MetaDefault, id){}
	M_GNpcJiaRuTiaoJian(BGMetaEntity meta):base(meta){}
	M_GNpcJiaRuTiaoJian(BGMetaEntity meta, BGId id):base(meta, id){}
#endregion
}
