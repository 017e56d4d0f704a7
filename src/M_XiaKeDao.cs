using BansheeGz.BGDatabase;
using System.Collections.Generic;
using System;
using UnityEngine;




//Auto-generated: do not edit
// Entity
public class M_XiaKeDao : BGEntity {

	private M_XiaKeDao () : base (MetaDefault){}
	private M_XiaKeDao (BGId id) : base (MetaDefault, id){}
	private M_XiaKeDao (BGMetaEntity meta) : base (meta){}
	private M_XiaKeDao (BGMetaEntity meta, BGId id) : base (meta, id){}

	public static M_XiaKeDao FindEntity (Predicate<M_XiaKeDao> filter) {
		return MetaDefault.FindEntity (entity => filter == null || filter ((M_XiaKeDao)entity)) as M_XiaKeDao;
	}

	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>(); 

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

	public static List<M_XiaKeDao> FindEntities (Predicate<M_XiaKeDao> filter, List<M_XiaKeDao> result = null, Comparison<M_XiaKeDao> sort = null) {
		result = result ?? new List<M_XiaKeDao>();
		_find_Entities_Result.Clear ();

		MetaDefault.FindEntities (filter!=null? e => filter((M_XiaKeDao)e) : (Predicate<BGEntity>)null,   _find_Entities_Result, 
								  sort!=null? (e1, e2) => sort ((M_XiaKeDao)e1, (M_XiaKeDao)e2) : (Comparison<BGEntity>)null);

		if (_find_Entities_Result.Count>0) {
			for (var i = 0; i < _find_Entities_Result.Count; i++) result.Add ((M_XiaKeDao)_find_Entities_Result[i]);
			_find_Entities_Result.Clear();	
		}

		return result;
	}

	public static void ForEachEntity(Action<M_XiaKeDao> action, Predicate<M_XiaKeDao> filter = null, Comparison<M_XiaKeDao> sort = null) {
		MetaDefault.ForEachEntity (entity => action ((M_XiaKeDao)entity), 
		                          filter!=null? e => filter((M_XiaKeDao)e) : (Predicate<BGEntity>)null, 
		                          sort!=null? (e1, e2) => sort ((M_XiaKeDao)e1, (M_XiaKeDao)e2) : (Comparison<BGEntity>)null);
	}

	public static M_XiaKeDao GetEntity (BGId entityId) {
		return (M_XiaKeDao)MetaDefault.GetEntity (entityId);
	}

	public static M_XiaKeDao GetEntity (int index) {
		return (M_XiaKeDao)MetaDefault [index];
	}

	public static M_XiaKeDao GetEntity (string entityName) {
		return (M_XiaKeDao)MetaDefault.GetEntity (entityName);
	}

	public static M_XiaKeDao NewEntity () {
		return (M_XiaKeDao)MetaDefault.NewEntity ();
	}
	
	public class Factory: BGEntity.EntityFactory {
		public BGEntity NewEntity(BGMetaEntity meta){
			return new M_XiaKeDao (meta);				
		}

		public BGEntity NewEntity(BGMetaEntity meta, BGId id){
			return new M_XiaKeDao (meta, id);				
		}
	}

// Meta Data
	public static BGMetaRow MetaDefault
 {
		get { 
			if (_metaDefault==null || _metaDefault.IsDeleted) _metaDefault = (BGMetaRow)BGRepo.I.GetMeta(new BGId(5581191011185900500,17442907478821815480));
			return _metaDefault;
				 
		}
	}
	static private BGMetaRow _metaDefault;

	// Events
	public static BGRepoEvents Events { get { return BGRepo.I.Events; } }

	public static int CountEntities { get { return MetaDefault.CountEntities; } }

// Fields 
	/// <summary>
	/// Returns field f_name value for current entity
	///</summary>
	/// <remarks>
	/// <para>More info about this field you can get by following this link: <see cref="_f_name"/></para></remarks>
	public string f_name {
		get {return _f_name[Index];}
		set {_f_name[Index] = value;}
	}

	
	/// <summary>
	/// Metadata for field f_name
	///</summary>
	public static BGFieldEntityName _f_name { 
		get { 
			if (_ufle12jhs77_f_name==null || _ufle12jhs77_f_name.IsDeleted) _ufle12jhs77_f_name = (BGFieldEntityName)MetaDefault.GetField (new BGId(5015126143976605717,3978090387920067764));
			return _ufle12jhs77_f_name;
		}
	}
	private static BGFieldEntityName _ufle12jhs77_f_name;

	
	/// <summary>
	/// Returns field f_lv value for current entity
	///</summary>
	/// <remarks>
	/// <para>More info about this field you can get by following this link: <see cref="_f_lv"/></para></remarks>
	public int f_lv {
		get {return _f_lv[Index];}
		set {_f_lv[Index] = value;}
	}

	
	/// <summary>
	/// Metadata for field f_lv
	///</summary>
	public static BGFieldInt _f_lv { 
		get { 
			if (_ufle12jhs77_f_lv==null || _ufle12jhs77_f_lv.IsDeleted) _ufle12jhs77_f_lv = (BGFieldInt)MetaDefault.GetField (new BGId(5542556503072822816,11819204526341798830));
			return _ufle12jhs77_f_lv;
		}
	}
	private static BGFieldInt _ufle12jhs77_f_lv;

	
	/// <summary>
	/// Returns field f_npc1 value for current entity
	///</summary>
	/// <remarks>
	/// <para>More info about this field you can get by following this link: <see cref="_f_npc1"/></para></remarks>
	public string f_npc1 {
		get {return _f_npc1[Index];}
		set {_f_npc1[Index] = value;}
	}

	
	/// <summary>
	/// Metadata for field f_npc1
	///</summary>
	public static BGFieldString _f_npc1 { 
		get { 
			if (_ufle12jhs77_f_npc1==null || _ufle12jhs77_f_npc1.IsDeleted) _ufle12jhs77_f_npc1 = (BGFieldString)MetaDefault.GetField (new BGId(5342860273698014069,8690395916562371247));
			return _ufle12jhs77_f_npc1;
		}
	}
	private static BGFieldString _ufle12jhs77_f_npc1;

	
	/// <summary>
	/// Returns field f_npc2 value for current entity
	///</summary>
	/// <remarks>
	/// <para>More info about this field you can get by following this link: <see cref="_f_npc2"/></para></remarks>
	public string f_npc2 {
		get {return _f_npc2[Index];}
		set {_f_npc2[Index] = value;}
	}

	
	/// <summary>
	/// Metadata for field f_npc2
	///</summary>
	public static BGFieldString _f_npc2 { 
		get { 
			if (_ufle12jhs77_f_npc2==null || _ufle12jhs77_f_npc2.IsDeleted) _ufle12jhs77_f_npc2 = (BGFieldString)MetaDefault.GetField (new BGId(5510623090306622355,8449737734190168978));
			return _ufle12jhs77_f_npc2;
		}
	}
	private static BGFieldString _ufle12jhs77_f_npc2;

	
	/// <summary>
	/// Returns field f_npc3 value for current entity
	///</summary>
	/// <remarks>
	/// <para>More info about this field you can get by following this link: <see cref="_f_npc3"/></para></remarks>
	public string f_npc3 {
		get {return _f_npc3[Index];}
		set {_f_npc3[Index] = value;}
	}

	
	/// <summary>
	/// Metadata for field f_npc3
	///</summary>
	public static BGFieldString _f_npc3 { 
		get { 
			if (_ufle12jhs77_f_npc3==null || _ufle12jhs77_f_npc3.IsDeleted) _ufle12jhs77_f_npc3 = (BGFieldString)MetaDefault.GetField (new BGId(4847212068859666517,5530546706681231515));
			return _ufle12jhs77_f_npc3;
		}
	}
	private static BGFieldString _ufle12jhs77_f_npc3;

	
	/// <summary>
	/// Returns field f_gongli value for current entity
	///</summary>
	/// <remarks>
	/// <para>More info about this field you can get by following this link: <see cref="_f_gongli"/></para></remarks>
	public int f_gongli {
		get {return _f_gongli[Index];}
		set {_f_gongli[Index] = value;}
	}

	
	/// <summary>
	/// Metadata for field f_gongli
	///</summary>
	public static BGFieldInt _f_gongli { 
		get { 
			if (_ufle12jhs77_f_gongli==null || _ufle12jhs77_f_gongli.IsDeleted) _ufle12jhs77_f_gongli = (BGFieldInt)MetaDefault.GetField (new BGId(5183411954570575784,4041088739959796666));
			return _ufle12jhs77_f_gongli;
		}
	}
	private static BGFieldInt _ufle12jhs77_f_gongli;

	
	/// <summary>
	/// Returns field f_isclear value for current entity
	///</summary>
	/// <remarks>
	/// <para>More info about this field you can get by following this link: <see cref="_f_isclear"/></para></remarks>
	public bool f_isclear {
		get {return _f_isclear[Index];}
		set {_f_isclear[Index] = value;}
	}

	
	/// <summary>
	/// Metadata for field f_isclear
	///</summary>
	public static BGFieldBool _f_isclear { 
		get { 
			if (_ufle12jhs77_f_isclear==null || _ufle12jhs77_f_isclear.IsDeleted) _ufle12jhs77_f_isclear = (BGFieldBool)MetaDefault.GetField (new BGId(4809217238530390075,10280019406248085153));
			return _ufle12jhs77_f_isclear;
		}
	}
	private static BGFieldBool _ufle12jhs77_f_isclear;

	
	/// <summary>
	/// Returns field f_isnext value for current entity
	///</summary>
	/// <remarks>
	/// <para>More info about this field you can get by following this link: <see cref="_f_isnext"/></para></remarks>
	public bool f_isnext {
		get {return _f_isnext[Index];}
		set {_f_isnext[Index] = value;}
	}

	
	/// <summary>
	/// Metadata for field f_isnext
	///</summary>
	public static BGFieldBool _f_isnext { 
		get { 
			if (_ufle12jhs77_f_isnext==null || _ufle12jhs77_f_isnext.IsDeleted) _ufle12jhs77_f_isnext = (BGFieldBool)MetaDefault.GetField (new BGId(4827569579516248750,14764699102522064774));
			return _ufle12jhs77_f_isnext;
		}
	}
	private static BGFieldBool _ufle12jhs77_f_isnext;
}
