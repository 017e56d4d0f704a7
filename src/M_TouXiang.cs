/*
 * Gives typed access to one BGDatabase table whose rows hold a name, six appearance strings and
 * two enum values. MetaDefault finds the table by a fixed id through BGRepo.I and keeps it cached
 * until that meta reports IsDeleted. Each static field accessor caches its column from that table
 * in the same way. Each instance property reads or writes its column at the entity's Index. The
 * static lookup methods wrap the caller's typed delegates in lambdas that cast BGEntity to
 * M_TouXiang, hand them to the table, and cast the results back.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;

#region Entity Class
[Serializable]
public class M_TouXiang: BGEntity {
	
	#region Factory
	
	/// <summary>
	/// Scratch list shared by every FindEntities call, since it is static. It is emptied before
	/// each search and again after its contents are copied, so it holds nothing between calls.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();
	
	/// <summary>
	/// The repository uses this factory to build instances of this class for a meta. One overload
	/// leaves the id to the base constructor and the other passes the given id. The new modifier
	/// hides the inherited member named Factory.
	/// </summary>
	[Serializable]
	public new class Factory: BGEntity.EntityFactory {
		public BGEntity NewEntity(BGMetaEntity meta) {return new M_TouXiang(meta); }
		public BGEntity NewEntity(BGMetaEntity meta, BGId id){ return new M_TouXiang(meta, id); }
	}
	
	#endregion
	
	#region Local Factories
	
	/// <summary>
	/// One static factory instance per generated entity class in the same database, including this
	/// class's own at _factory33_PFS. Each is created once when the type is initialized.
	/// </summary>
	private static readonly M_ZhuJue.Factory _factory0_PFS=new M_ZhuJue.Factory();
	private static readonly M_XingNang.Factory _factory1_PFS=new M_XingNang.Factory();
	private static readonly M_ShangBing.Factory _factory2_PFS=new M_ShangBing.Factory();
	private static readonly M_JSWugong.Factory _factory3_PFS=new M_JSWugong.Factory();
	private static readonly M_GWuGong.Factory _factory4_PFS=new M_GWuGong.Factory();
	private static readonly M_GWuGongDetail.Factory _factory5_PFS=new M_GWuGongDetail.Factory();
	private static readonly M_GItem.Factory _factory6_PFS=new M_GItem.Factory();
	private static readonly M_GArea.Factory _factory7_PFS=new M_GArea.Factory();
	private static readonly M_GNpc.Factory _factory8_PFS=new M_GNpc.Factory();
	private static readonly M_GNpcJiaRuTiaoJian.Factory _factory9_PFS=new M_GNpcJiaRuTiaoJian.Factory();
	private static readonly M_GNpcAttribute.Factory _factory10_PFS=new M_GNpcAttribute.Factory();
	private static readonly M_GNpcWuGong.Factory _factory11_PFS=new M_GNpcWuGong.Factory();
	private static readonly M_GNpcXieDai.Factory _factory12_PFS=new M_GNpcXieDai.Factory();
	private static readonly M_RenWu.Factory _factory13_PFS=new M_RenWu.Factory();
	private static readonly M_Area.Factory _factory14_PFS=new M_Area.Factory();
	private static readonly M_QingYuan.Factory _factory15_PFS=new M_QingYuan.Factory();
	private static readonly M_Npc.Factory _factory16_PFS=new M_Npc.Factory();
	private static readonly M_JiGou.Factory _factory17_PFS=new M_JiGou.Factory();
	private static readonly M_Life.Factory _factory18_PFS=new M_Life.Factory();
	private static readonly M_GLianSuo.Factory _factory19_PFS=new M_GLianSuo.Factory();
	private static readonly M_GShangBing.Factory _factory20_PFS=new M_GShangBing.Factory();
	private static readonly M_PeiFang.Factory _factory21_PFS=new M_PeiFang.Factory();
	private static readonly M_GYaoQing.Factory _factory22_PFS=new M_GYaoQing.Factory();
	private static readonly M_JiaoXue.Factory _factory23_PFS=new M_JiaoXue.Factory();
	private static readonly M_CaiJi.Factory _factory24_PFS=new M_CaiJi.Factory();
	private static readonly M_AttackArea.Factory _factory25_PFS=new M_AttackArea.Factory();
	private static readonly M_Xing.Factory _factory26_PFS=new M_Xing.Factory();
	private static readonly M_Ming.Factory _factory27_PFS=new M_Ming.Factory();
	private static readonly M_ChuanShou.Factory _factory28_PFS=new M_ChuanShou.Factory();
	private static readonly M_Shop.Factory _factory29_PFS=new M_Shop.Factory();
	private static readonly M_GWeiLi.Factory _factory30_PFS=new M_GWeiLi.Factory();
	private static readonly M_GQingJiaoPeiFang.Factory _factory31_PFS=new M_GQingJiaoPeiFang.Factory();
	private static readonly M_MingZi.Factory _factory32_PFS=new M_MingZi.Factory();
	private static readonly M_TouXiang.Factory _factory33_PFS=new M_TouXiang.Factory();
	private static readonly M_JingMai.Factory _factory34_PFS=new M_JingMai.Factory();
	private static readonly M_GNPCWuGongType.Factory _factory35_PFS=new M_GNPCWuGongType.Factory();
	private static readonly M_MuBiao.Factory _factory36_PFS=new M_MuBiao.Factory();
	private static readonly M_ChengHao.Factory _factory37_PFS=new M_ChengHao.Factory();
	private static readonly M_NpcGongLi.Factory _factory38_PFS=new M_NpcGongLi.Factory();
	private static readonly M_XiaKeDao.Factory _factory39_PFS=new M_XiaKeDao.Factory();
	private static readonly M_MenPaiInfo.Factory _factory40_PFS=new M_MenPaiInfo.Factory();
	private static readonly M_Ads.Factory _factory41_PFS=new M_Ads.Factory();
	private static readonly M_QYTemp.Factory _factory42_PFS=new M_QYTemp.Factory();
	private static readonly M_GCdKey.Factory _factory43_PFS=new M_GCdKey.Factory();
	
	#endregion
	
	#region Sinletone
	/// <summary>
	/// Cached table meta; it stays null until MetaDefault is first read.
	/// </summary>
	private static BGMetaRow _metaDefault;
	
	/// <summary>
	/// Looks up the table again whenever the cache is null or the cached meta has been deleted, so
	/// a meta that was removed and reloaded is picked up on the next access. The id is a constant,
	/// so the lookup always targets the same table.
	/// </summary>
	public static BGMetaRow MetaDefault{ get {return _metaDefault!=null && !_metaDefault.IsDeleted ? _metaDefault: (_metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5322886224684968619ul, 15313150705861486253ul))); } }
	public static BGRepoEvents Events{ get {return BGRepo.I.Events;}}
	/// <summary>
	/// Goes through MetaDefault, so the first read may trigger the table lookup.
	/// </summary>
	public static int CountEntities{ get {return MetaDefault.CountEntities;} }
	
	#endregion
	
	/// <summary>
	/// Each column stores values for all rows, and the property indexes that column by this
	/// entity's Index. Both get and set resolve the column through its static accessor on every
	/// call.
	/// </summary>
	public string f_name { get {return _f_name[Index];} set {_f_name[Index] = value;} 	}
	public string f_qianfa { get {return _f_qianfa[Index];} set {_f_qianfa[Index] = value;} 	}
	public string f_houfa { get {return _f_houfa[Index];} set {_f_houfa[Index] = value;} 	}
	public string f_meimao { get {return _f_meimao[Index];} set {_f_meimao[Index] = value;} 	}
	public string f_maozi { get {return _f_maozi[Index];} set {_f_maozi[Index] = value;} 	}
	public string f_lianshi { get {return _f_lianshi[Index];} set {_f_lianshi[Index] = value;} 	}
	public string f_huzi { get {return _f_huzi[Index];} set {_f_huzi[Index] = value;} 	}
	/// <summary>
	/// Enum columns store values as System.Enum. The getter unboxes to Sex and the setter boxes the
	/// value before storing it.
	/// </summary>
	public Sex f_sex { get {return (Sex)_f_sex[Index];} set {_f_sex[Index] = (System.Enum)value;} }
	/// <summary>
	/// Same boxing pattern as f_sex, here with TouXiangType.
	/// </summary>
	public TouXiangType f_type { get {return (TouXiangType)_f_type[Index];} set {_f_type[Index] = (System.Enum)value;} }
	
	#region Meta fields
	/// <summary>
	/// Backing caches for the column metadata. Each is filled on first use by its matching public
	/// accessor below.
	/// </summary>
	private static BGFieldEntityName _ufle12jhs77_f_name;
	private static BGFieldString _ufle12jhs77_f_qianfa;
	private static BGFieldString _ufle12jhs77_f_houfa;
	private static BGFieldString _ufle12jhs77_f_meimao;
	private static BGFieldString _ufle12jhs77_f_maozi;
	private static BGFieldString _ufle12jhs77_f_lianshi;
	private static BGFieldString _ufle12jhs77_f_huzi;
	private static BGFieldEnum _ufle12jhs77_f_sex;
	private static BGFieldEnum _ufle12jhs77_f_type;
	/// <summary>
	/// Resolves the column by a fixed id on MetaDefault and refetches it if the cached one was
	/// deleted. The explicit cast throws InvalidCastException if the field found is not a
	/// BGFieldEntityName.
	/// </summary>
	public static BGFieldEntityName _f_name { get {return _ufle12jhs77_f_name != null&& !_ufle12jhs77_f_name.IsDeleted ? _ufle12jhs77_f_name:(_ufle12jhs77_f_name = (BGFieldEntityName) MetaDefault.GetField(new BGId(4996340558316925901L,7037066755660029076L), true));} }
	/// <summary>
	/// The same lazy lookup pattern applies to each string and enum column accessor below, each
	/// with its own fixed id and field type.
	/// </summary>
	public static BGFieldString _f_qianfa { get {return _ufle12jhs77_f_qianfa != null&& !_ufle12jhs77_f_qianfa.IsDeleted ? _ufle12jhs77_f_qianfa:(_ufle12jhs77_f_qianfa = (BGFieldString) MetaDefault.GetField(new BGId(4976158019674177850L,7887680304761211581L), true));} }
	public static BGFieldString _f_houfa { get {return _ufle12jhs77_f_houfa != null&& !_ufle12jhs77_f_houfa.IsDeleted ? _ufle12jhs77_f_houfa:(_ufle12jhs77_f_houfa = (BGFieldString) MetaDefault.GetField(new BGId(5608915820531732929ul,11650173992146285733ul), true));} }
	public static BGFieldString _f_meimao { get {return _ufle12jhs77_f_meimao != null&& !_ufle12jhs77_f_meimao.IsDeleted ? _ufle12jhs77_f_meimao:(_ufle12jhs77_f_meimao = (BGFieldString) MetaDefault.GetField(new BGId(4905901573138486364ul,13245572950061269930ul), true));} }
	public static BGFieldString _f_maozi { get {return _ufle12jhs77_f_maozi != null&& !_ufle12jhs77_f_maozi.IsDeleted ? _ufle12jhs77_f_maozi:(_ufle12jhs77_f_maozi = (BGFieldString) MetaDefault.GetField(new BGId(4784357985825814559ul,11179954773322167682ul), true));} }
	public static BGFieldString _f_lianshi { get {return _ufle12jhs77_f_lianshi != null&& !_ufle12jhs77_f_lianshi.IsDeleted ? _ufle12jhs77_f_lianshi:(_ufle12jhs77_f_lianshi = (BGFieldString) MetaDefault.GetField(new BGId(5485305715186478022ul,14868267720467568782ul), true));} }
	public static BGFieldString _f_huzi { get {return _ufle12jhs77_f_huzi != null&& !_ufle12jhs77_f_huzi.IsDeleted ? _ufle12jhs77_f_huzi:(_ufle12jhs77_f_huzi = (BGFieldString) MetaDefault.GetField(new BGId(4991682738936755628ul,16156513285762646164ul), true));} }
	public static BGFieldEnum _f_sex { get {return _ufle12jhs77_f_sex != null&& !_ufle12jhs77_f_sex.IsDeleted ? _ufle12jhs77_f_sex:(_ufle12jhs77_f_sex = (BGFieldEnum) MetaDefault.GetField(new BGId(5565221665517970969ul,14458689802867471024ul), true));} }
	public static BGFieldEnum _f_type { get {return _ufle12jhs77_f_type != null&& !_ufle12jhs77_f_type.IsDeleted ? _ufle12jhs77_f_type:(_ufle12jhs77_f_type = (BGFieldEnum) MetaDefault.GetField(new BGId(5284136449819793522L,5887443909445952161L), true));} }
	#endregion
	
	/// <summary>
	/// These two constructors bind the new entity to MetaDefault. The meta-taking pair further down
	/// is what Factory calls.
	/// </summary>
	private M_TouXiang() :base(MetaDefault){}
	private M_TouXiang(BGId id) : base(MetaDefault, id){}
	private M_TouXiang(BGMetaEntity meta) : base(meta){}
	
	private M_TouXiang(BGMetaEntity meta, BGId id) : base(meta, id){}
	
	
	/// Returns first found entity or null if nothing found.
	public static M_TouXiang FindEntity(Predicate<M_TouXiang> filter){return MetaDefault.FindEntity(entity => filter == null || filter((M_TouXiang)entity)) as M_TouXiang;}
	
	/// Returns list of found entities. If nothing found, then empty list is returned. If sort is provided, then result is sorted.
	public static List<M_TouXiang> FindEntities (Predicate<M_TouXiang> filter, List<M_TouXiang> result = null, Comparison<M_TouXiang> sort = null){
		// A caller-supplied list is appended to, not cleared, so any entries already in it stay
		// ahead of the new results.
		result = result ?? new List<M_TouXiang> (); 
		_find_Entities_Result.Clear ();
		// A null filter or sort is forwarded as null instead of a wrapper, so the table does no
		// filtering or sorting. Otherwise each lambda casts the BGEntity arguments before calling
		// the caller's delegate.
		MetaDefault.FindEntities(filter==null ? (Predicate<BGEntity>)null : (e)=>{ return filter((M_TouXiang) e); }, _find_Entities_Result, sort==null ? (Comparison<BGEntity>)null : (e1,e2)=>sort((M_TouXiang)e1, (M_TouXiang)e2));
		// Copies the results in the order the table returned them, casting each one. The scratch
		// list is then emptied so it holds no entity references between calls.
		if(_find_Entities_Result.Count!=0){
			for (var i = 0; i < _find_Entities_Result.Count; i++) result.Add((M_TouXiang) _find_Entities_Result[i]);
			_find_Entities_Result.Clear ();
		}
		// Returns the same list instance the caller passed, or the newly created one.
		return result;
	}
	
	/// Executes action for each found entity. If sort is provided, then action is called in sorted order.
	public static void ForEachEntity (Action<M_TouXiang> action, Predicate<M_TouXiang> filter = null, Comparison<M_TouXiang> sort =null) {
		// Wraps action, filter and sort so they receive M_TouXiang. Null filter and sort are
		// passed through as null, just as in FindEntities.
		MetaDefault.ForEachEntity(entity=>action((M_TouXiang)entity), filter==null ? (Predicate<BGEntity>)null : (entity)=>filter((M_TouXiang)entity), sort ==null ? (Comparison<BGEntity>)null: (e1, e2)=> sort((M_TouXiang)e1,(M_TouXiang)e2));
	}
	/// Shortcut for MetaDefault.GetEntity(entityId)
	public static M_TouXiang GetEntity(BGId entityId){return (M_TouXiang)MetaDefault.GetEntity(entityId);}
	/// <summary>
	/// Uses MetaDefault's indexer, so index means row position in the table, not an id. The result
	/// is cast to M_TouXiang.
	/// </summary>
	public static M_TouXiang GetEntity(int index){return (M_TouXiang)MetaDefault[index];}
	/// Shortcut for MetaDefault.GetEntity(entityName)
	public static M_TouXiang GetEntity(string entityName){return (M_TouXiang)MetaDefault.GetEntity(entityName);}
	
	/// Shortcut for MetaDefault.NewEntity()
	public static M_TouXiang NewEntity(){return (M_TouXiang)MetaDefault.NewEntity();}
	
	
}
#endregion
