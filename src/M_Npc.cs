/*
 * Typed BGDatabase access to one table: each M_Npc is a row, and each f_ property reads or writes
 * that row's cell by indexing a shared column object with the entity's Index. The table meta and
 * every column are looked up by a fixed BGId and cached in static fields, fetched again whenever
 * the cache is null or reports IsDeleted. Enum columns are stored as System.Enum and cast to game
 * enums such as JueSeType, MenPai or NPC_Rare on read. Static Find, ForEach, Get and NewEntity
 * helpers wrap MetaDefault and cast the results, and the nested Factory creates instances through
 * the private constructors.
 */
using System.Collections.Generic;
using System;
using BansheeGz.BGDatabase;

public class M_Npc : BGEntity {
	#region Meta
	/// <summary>
	/// Scratch list that FindEntities fills with raw BGEntity matches before casting; it is static,
	/// so every call shares it, and it is emptied before and after use.
	/// </summary>
	private static readonly List<BGEntity> _find_Entities_Result = new List<BGEntity>();

	/// <summary>
	/// Cached table meta, null until MetaDefault is first read.
	/// </summary>
	private static BGMetaRow _metaDefault; 
	public static BGMetaRow MetaDefault {
		get {
			// Looked up again when missing or reported deleted, so a removed and reloaded meta is
			// picked up on the next access instead of leaving a dead reference.
			if (_metaDefault == null || _metaDefault.IsDeleted) { _metaDefault = BGRepo.I.GetMeta<BGMetaRow>(new BGId(5731099207256613505L, 744738917162144747UL));}
 			return _metaDefault; 
		}
	}

	/// <summary>
	/// Returns the repository-wide events object from BGRepo.I, not one limited to this table.
	/// </summary>
	public static BGRepoEvents Events {get {return BGRepo.I.Events;}}
	/// <summary>
	/// Reads through MetaDefault, so it also triggers the first meta lookup.
	/// </summary>
	public static int CountEntities {get {return MetaDefault.CountEntities;}}
	#endregion

	#region Fields
	/// <summary>
	/// One factory instance per table class, created when M_Npc's static fields initialise.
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
	/// <summary>
	/// This table's own factory, the same nested Factory type declared below.
	/// </summary>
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
	/// Cached column handles, one per f_ property, each filled on first use by its matching _f_
	/// accessor.
	/// </summary>
	private static BGFieldEntityName _ufle12jhs77_f_name; 
	private static BGFieldEnum _ufle12jhs77_f_type; 
	private static BGFieldString _ufle12jhs77_f_ming; 
	private static BGFieldString _ufle12jhs77_f_xing; 
	private static BGFieldString _ufle12jhs77_f_area; 
	private static BGFieldBool _ufle12jhs77_f_isteammate; 
	private static BGFieldEnum _ufle12jhs77_f_menpai; 
	private static BGFieldInt _ufle12jhs77_f_lv; 
	private static BGFieldInt _ufle12jhs77_f_gongli; 
	private static BGFieldInt _ufle12jhs77_f_qinmidu; 
	private static BGFieldBool _ufle12jhs77_f_isescape; 
	private static BGFieldEnum _ufle12jhs77_f_rare; 
	private static BGFieldInt _ufle12jhs77_f_lv_0; 
	private static BGFieldInt _ufle12jhs77_f_duanzao; 
	private static BGFieldEnum _ufle12jhs77_f_bingqitype; 
	private static BGFieldInt _ufle12jhs77_f_xiayi; 
	private static BGFieldInt _ufle12jhs77_f_caifeng; 
	private static BGFieldInt _ufle12jhs77_f_liandan; 
	private static BGFieldInt _ufle12jhs77_f_caiyao; 
	private static BGFieldInt _ufle12jhs77_f_dalie; 
	private static BGFieldInt _ufle12jhs77_f_wakuang; 
	private static BGFieldEnum _ufle12jhs77_f_sex; 
	private static BGFieldBool _ufle12jhs77_f_isjiaotou; 
	private static BGFieldBool _ufle12jhs77_f_isguanshiren; 
	private static BGFieldEnum _ufle12jhs77_f_likerare; 
	private static BGFieldEnum _ufle12jhs77_f_dengji; 
	private static BGFieldInt _ufle12jhs77_f_daojian; 
	private static BGFieldInt _ufle12jhs77_f_qiangbang; 
	private static BGFieldInt _ufle12jhs77_f_shenfa; 
	private static BGFieldEnum _ufle12jhs77_f_changzhangtype; 
	private static BGFieldEnum _ufle12jhs77_f_diwei; 
	private static BGFieldLong _ufle12jhs77_f_wuqingid; 
	private static BGFieldInt _ufle12jhs77_f_xiuwei; 
	private static BGFieldEnum _ufle12jhs77_f_wugongtype; 
	private static BGFieldString _ufle12jhs77_f_touxiang; 
	private static BGFieldInt _ufle12jhs77_f_gengu; 
	private static BGFieldInt _ufle12jhs77_f_lvli; 
	private static BGFieldInt _ufle12jhs77_f_tipo; 
	private static BGFieldInt _ufle12jhs77_f_anqi; 
	private static BGFieldInt _ufle12jhs77_f_mingsheng; 
	private static BGFieldInt _ufle12jhs77_f_quanzhang; 
	private static BGFieldLong _ufle12jhs77_f_fangjuid; 
	private static BGFieldInt _ufle12jhs77_f_gengu_plus; 
	private static BGFieldInt _ufle12jhs77_f_tipo_plus; 
	private static BGFieldInt _ufle12jhs77_f_lvli_plus; 
	private static BGFieldInt _ufle12jhs77_f_shenfa_plus; 
	private static BGFieldInt _ufle12jhs77_f_gold; 
	private static BGFieldInt _ufle12jhs77_f_zuizhongzhi; 
	private static BGFieldFloat _ufle12jhs77_f_caifeng_up; 
	private static BGFieldFloat _ufle12jhs77_f_caiyao_up; 
	private static BGFieldFloat _ufle12jhs77_f_dalie_up; 
	private static BGFieldFloat _ufle12jhs77_f_duanzao_up; 
	private static BGFieldFloat _ufle12jhs77_f_liandan_up; 
	private static BGFieldFloat _ufle12jhs77_f_wakuang_up; 
	private static BGFieldInt _ufle12jhs77_f_caifeng_0; 
	private static BGFieldInt _ufle12jhs77_f_caiyao_0; 
	private static BGFieldInt _ufle12jhs77_f_dalie_0; 
	private static BGFieldInt _ufle12jhs77_f_duanzao_0; 
	private static BGFieldInt _ufle12jhs77_f_liandan_0; 
	private static BGFieldInt _ufle12jhs77_f_neigong; 
	private static BGFieldInt _ufle12jhs77_f_wakuang_0; 
	private static BGFieldBool _ufle12jhs77_f_hasqiecuo; 
	private static BGFieldInt _ufle12jhs77_f_chushizhi; 
	private static BGFieldString _ufle12jhs77_f_fangjuname; 
	private static BGFieldBool _ufle12jhs77_f_l_cha; 
	private static BGFieldBool _ufle12jhs77_f_l_hua; 
	private static BGFieldBool _ufle12jhs77_f_l_jiu; 
	private static BGFieldBool _ufle12jhs77_f_l_qi; 
	private static BGFieldBool _ufle12jhs77_f_l_qin; 
	private static BGFieldBool _ufle12jhs77_f_l_shu; 
	private static BGFieldEnum _ufle12jhs77_f_tupotype; 
	private static BGFieldString _ufle12jhs77_f_wuqiname; 
	private static BGFieldInt _ufle12jhs77_f_exp; 
	private static BGFieldString _ufle12jhs77_f_friend1; 
	private static BGFieldInt _ufle12jhs77_f_gengu_0; 
	private static BGFieldFloat _ufle12jhs77_f_gengu_up; 
	private static BGFieldInt _ufle12jhs77_f_lvli_0; 
	private static BGFieldFloat _ufle12jhs77_f_lvli_up; 
	private static BGFieldInt _ufle12jhs77_f_shenfa_0; 
	private static BGFieldFloat _ufle12jhs77_f_shenfa_up; 
	private static BGFieldInt _ufle12jhs77_f_tipo_0; 
	private static BGFieldFloat _ufle12jhs77_f_tipo_up; 
	private static BGFieldString _ufle12jhs77_f_friend2; 
	private static BGFieldBool _ufle12jhs77_f_lastchuzhan; 
	private static BGFieldEnum _ufle12jhs77_f_shengchantype; 
	private static BGFieldBool _ufle12jhs77_f_isshangren; 
	private static BGFieldString _ufle12jhs77_f_otherwuqiname; 
	private static BGFieldBool _ufle12jhs77_f_cengjingyaoqing; 
	private static BGFieldBool _ufle12jhs77_f_hastupo; 
	/// <summary>
	/// Instance properties share one shape: the getter indexes the static column accessor with this
	/// row's Index and the setter writes the same cell.
	/// </summary>
	public string f_name {get {return (_f_name) [Index];} set {_f_name[Index] = value;}}
	/// <summary>
	/// Enum cells come back as System.Enum; going through object lets the value be unboxed as
	/// JueSeType, which throws InvalidCastException if the stored enum is of another type, and the
	/// setter stores it back as Enum.
	/// </summary>
	public JueSeType f_type {get {return (JueSeType) (object) (_f_type) [Index];} set {_f_type[Index] = (Enum)value;}}
	public string f_ming {get {return (_f_ming) [Index];} set {_f_ming[Index] = value;}}
	public string f_xing {get {return (_f_xing) [Index];} set {_f_xing[Index] = value;}}
	public string f_area {get {return (_f_area) [Index];} set {_f_area[Index] = value;}}
	public bool f_isteammate {get {return (_f_isteammate) [Index];} set {_f_isteammate[Index] = value;}}
	public MenPai f_menpai {get {return (MenPai) (object) (_f_menpai) [Index];} set {_f_menpai[Index] = (Enum)value;}}
	public int f_lv {get {return (_f_lv) [Index];} set {_f_lv[Index] = value;}}
	/// <summary>
	/// Written by GongLi.Count(M_Npc), which rebuilds a JueSe from this row and stores the rounded
	/// estimate here; changing the row's stats doesn't update this value by itself.
	/// </summary>
	public int f_gongli {get {return (_f_gongli) [Index];} set {_f_gongli[Index] = value;}}
	public int f_qinmidu {get {return (_f_qinmidu) [Index];} set {_f_qinmidu[Index] = value;}}
	public bool f_isescape {get {return (_f_isescape) [Index];} set {_f_isescape[Index] = value;}}
	public NPC_Rare f_rare {get {return (NPC_Rare) (object) (_f_rare) [Index];} set {_f_rare[Index] = (Enum)value;}}
	public int f_lv_0 {get {return (_f_lv_0) [Index];} set {_f_lv_0[Index] = value;}}
	public int f_duanzao {get {return (_f_duanzao) [Index];} set {_f_duanzao[Index] = value;}}
	public BingQiType f_bingqitype {get {return (BingQiType) (object) (_f_bingqitype) [Index];} set {_f_bingqitype[Index] = (Enum)value;}}
	public int f_xiayi {get {return (_f_xiayi) [Index];} set {_f_xiayi[Index] = value;}}
	public int f_caifeng {get {return (_f_caifeng) [Index];} set {_f_caifeng[Index] = value;}}
	public int f_liandan {get {return (_f_liandan) [Index];} set {_f_liandan[Index] = value;}}
	public int f_caiyao {get {return (_f_caiyao) [Index];} set {_f_caiyao[Index] = value;}}
	public int f_dalie {get {return (_f_dalie) [Index];} set {_f_dalie[Index] = value;}}
	public int f_wakuang {get {return (_f_wakuang) [Index];} set {_f_wakuang[Index] = value;}}
	public Sex f_sex {get {return (Sex) (object) (_f_sex) [Index];} set {_f_sex[Index] = (Enum)value;}}
	public bool f_isjiaotou {get {return (_f_isjiaotou) [Index];} set {_f_isjiaotou[Index] = value;}}
	public bool f_isguanshiren {get {return (_f_isguanshiren) [Index];} set {_f_isguanshiren[Index] = value;}}
	public ItemRare f_likerare {get {return (ItemRare) (object) (_f_likerare) [Index];} set {_f_likerare[Index] = (Enum)value;}}
	public Dengji f_dengji {get {return (Dengji) (object) (_f_dengji) [Index];} set {_f_dengji[Index] = (Enum)value;}}
	public int f_daojian {get {return (_f_daojian) [Index];} set {_f_daojian[Index] = value;}}
	public int f_qiangbang {get {return (_f_qiangbang) [Index];} set {_f_qiangbang[Index] = value;}}
	public int f_shenfa {get {return (_f_shenfa) [Index];} set {_f_shenfa[Index] = value;}}
	public NPC_ChengZhangType f_changzhangtype {get {return (NPC_ChengZhangType) (object) (_f_changzhangtype) [Index];} set {_f_changzhangtype[Index] = (Enum)value;}}
	public DiWei f_diwei {get {return (DiWei) (object) (_f_diwei) [Index];} set {_f_diwei[Index] = (Enum)value;}}
	/// <summary>
	/// A long column, read and written through BGFieldLong like f_fangjuid.
	/// </summary>
	public long f_wuqingid {get {return (_f_wuqingid) [Index];} set {_f_wuqingid[Index] = value;}}
	public int f_xiuwei {get {return (_f_xiuwei) [Index];} set {_f_xiuwei[Index] = value;}}
	public NPC_WuGongType f_wugongtype {get {return (NPC_WuGongType) (object) (_f_wugongtype) [Index];} set {_f_wugongtype[Index] = (Enum)value;}}
	public string f_touxiang {get {return (_f_touxiang) [Index];} set {_f_touxiang[Index] = value;}}
	public int f_gengu {get {return (_f_gengu) [Index];} set {_f_gengu[Index] = value;}}
	public int f_lvli {get {return (_f_lvli) [Index];} set {_f_lvli[Index] = value;}}
	public int f_tipo {get {return (_f_tipo) [Index];} set {_f_tipo[Index] = value;}}
	public int f_anqi {get {return (_f_anqi) [Index];} set {_f_anqi[Index] = value;}}
	public int f_mingsheng {get {return (_f_mingsheng) [Index];} set {_f_mingsheng[Index] = value;}}
	public int f_quanzhang {get {return (_f_quanzhang) [Index];} set {_f_quanzhang[Index] = value;}}
	public long f_fangjuid {get {return (_f_fangjuid) [Index];} set {_f_fangjuid[Index] = value;}}
	public int f_gengu_plus {get {return (_f_gengu_plus) [Index];} set {_f_gengu_plus[Index] = value;}}
	public int f_tipo_plus {get {return (_f_tipo_plus) [Index];} set {_f_tipo_plus[Index] = value;}}
	public int f_lvli_plus {get {return (_f_lvli_plus) [Index];} set {_f_lvli_plus[Index] = value;}}
	public int f_shenfa_plus {get {return (_f_shenfa_plus) [Index];} set {_f_shenfa_plus[Index] = value;}}
	public int f_gold {get {return (_f_gold) [Index];} set {_f_gold[Index] = value;}}
	public int f_zuizhongzhi {get {return (_f_zuizhongzhi) [Index];} set {_f_zuizhongzhi[Index] = value;}}
	/// <summary>
	/// The _up columns are the float columns of this table; each setter writes the float unchanged.
	/// </summary>
	public float f_caifeng_up {get {return (_f_caifeng_up) [Index];} set {_f_caifeng_up[Index] = value;}}
	public float f_caiyao_up {get {return (_f_caiyao_up) [Index];} set {_f_caiyao_up[Index] = value;}}
	public float f_dalie_up {get {return (_f_dalie_up) [Index];} set {_f_dalie_up[Index] = value;}}
	public float f_duanzao_up {get {return (_f_duanzao_up) [Index];} set {_f_duanzao_up[Index] = value;}}
	public float f_liandan_up {get {return (_f_liandan_up) [Index];} set {_f_liandan_up[Index] = value;}}
	public float f_wakuang_up {get {return (_f_wakuang_up) [Index];} set {_f_wakuang_up[Index] = value;}}
	public int f_caifeng_0 {get {return (_f_caifeng_0) [Index];} set {_f_caifeng_0[Index] = value;}}
	public int f_caiyao_0 {get {return (_f_caiyao_0) [Index];} set {_f_caiyao_0[Index] = value;}}
	public int f_dalie_0 {get {return (_f_dalie_0) [Index];} set {_f_dalie_0[Index] = value;}}
	public int f_duanzao_0 {get {return (_f_duanzao_0) [Index];} set {_f_duanzao_0[Index] = value;}}
	public int f_liandan_0 {get {return (_f_liandan_0) [Index];} set {_f_liandan_0[Index] = value;}}
	public int f_neigong {get {return (_f_neigong) [Index];} set {_f_neigong[Index] = value;}}
	public int f_wakuang_0 {get {return (_f_wakuang_0) [Index];} set {_f_wakuang_0[Index] = value;}}
	public bool f_hasqiecuo {get {return (_f_hasqiecuo) [Index];} set {_f_hasqiecuo[Index] = value;}}
	public int f_chushizhi {get {return (_f_chushizhi) [Index];} set {_f_chushizhi[Index] = value;}}
	public string f_fangjuname {get {return (_f_fangjuname) [Index];} set {_f_fangjuname[Index] = value;}}
	public bool f_l_cha {get {return (_f_l_cha) [Index];} set {_f_l_cha[Index] = value;}}
	public bool f_l_hua {get {return (_f_l_hua) [Index];} set {_f_l_hua[Index] = value;}}
	public bool f_l_jiu {get {return (_f_l_jiu) [Index];} set {_f_l_jiu[Index] = value;}}
	public bool f_l_qi {get {return (_f_l_qi) [Index];} set {_f_l_qi[Index] = value;}}
	public bool f_l_qin {get {return (_f_l_qin) [Index];} set {_f_l_qin[Index] = value;}}
	public bool f_l_shu {get {return (_f_l_shu) [Index];} set {_f_l_shu[Index] = value;}}
	public ShuXingType f_tupotype {get {return (ShuXingType) (object) (_f_tupotype) [Index];} set {_f_tupotype[Index] = (Enum)value;}}
	public string f_wuqiname {get {return (_f_wuqiname) [Index];} set {_f_wuqiname[Index] = value;}}
	public int f_exp {get {return (_f_exp) [Index];} set {_f_exp[Index] = value;}}
	public string f_friend1 {get {return (_f_friend1) [Index];} set {_f_friend1[Index] = value;}}
	public int f_gengu_0 {get {return (_f_gengu_0) [Index];} set {_f_gengu_0[Index] = value;}}
	public float f_gengu_up {get {return (_f_gengu_up) [Index];} set {_f_gengu_up[Index] = value;}}
	public int f_lvli_0 {get {return (_f_lvli_0) [Index];} set {_f_lvli_0[Index] = value;}}
	public float f_lvli_up {get {return (_f_lvli_up) [Index];} set {_f_lvli_up[Index] = value;}}
	public int f_shenfa_0 {get {return (_f_shenfa_0) [Index];} set {_f_shenfa_0[Index] = value;}}
	public float f_shenfa_up {get {return (_f_shenfa_up) [Index];} set {_f_shenfa_up[Index] = value;}}
	public int f_tipo_0 {get {return (_f_tipo_0) [Index];} set {_f_tipo_0[Index] = value;}}
	public float f_tipo_up {get {return (_f_tipo_up) [Index];} set {_f_tipo_up[Index] = value;}}
	public string f_friend2 {get {return (_f_friend2) [Index];} set {_f_friend2[Index] = value;}}
	public bool f_lastchuzhan {get {return (_f_lastchuzhan) [Index];} set {_f_lastchuzhan[Index] = value;}}
	public ShengChanType f_shengchantype {get {return (ShengChanType) (object) (_f_shengchantype) [Index];} set {_f_shengchantype[Index] = (Enum)value;}}
	public bool f_isshangren {get {return (_f_isshangren) [Index];} set {_f_isshangren[Index] = value;}}
	public string f_otherwuqiname {get {return (_f_otherwuqiname) [Index];} set {_f_otherwuqiname[Index] = value;}}
	public bool f_cengjingyaoqing {get {return (_f_cengjingyaoqing) [Index];} set {_f_cengjingyaoqing[Index] = value;}}
	public bool f_hastupo {get {return (_f_hastupo) [Index];} set {_f_hastupo[Index] = value;}}
	/// <summary>
	/// Column accessor: the first call, or the first after the cached field reports IsDeleted,
	/// fetches the column from MetaDefault by its fixed BGId and casts it to BGFieldEntityName;
	/// later calls return the cached object. Every instance property reads through one of these
	/// accessors, never through the _ufle12jhs77_ fields directly.
	/// </summary>
	public static BGFieldEntityName _f_name { get { if (_ufle12jhs77_f_name == null || _ufle12jhs77_f_name.IsDeleted) _ufle12jhs77_f_name = (BGFieldEntityName) MetaDefault.GetField(new BGId(4914909799429268657L, 4956266668519978981UL), true); return _ufle12jhs77_f_name;}}
	/// <summary>
	/// Enum columns are fetched as BGFieldEnum; the game enum type appears only in the instance
	/// property's cast.
	/// </summary>
	public static BGFieldEnum _f_type { get { if (_ufle12jhs77_f_type == null || _ufle12jhs77_f_type.IsDeleted) _ufle12jhs77_f_type = (BGFieldEnum) MetaDefault.GetField(new BGId(4685548312088700817L, 145547621609242864UL), true); return _ufle12jhs77_f_type;}}
	public static BGFieldString _f_ming { get { if (_ufle12jhs77_f_ming == null || _ufle12jhs77_f_ming.IsDeleted) _ufle12jhs77_f_ming = (BGFieldString) MetaDefault.GetField(new BGId(4603646459335541656L, 7630548357613632758UL), true); return _ufle12jhs77_f_ming;}}
	public static BGFieldString _f_xing { get { if (_ufle12jhs77_f_xing == null || _ufle12jhs77_f_xing.IsDeleted) _ufle12jhs77_f_xing = (BGFieldString) MetaDefault.GetField(new BGId(5336029827956255793L, 2411157131151783069UL), true); return _ufle12jhs77_f_xing;}}
	public static BGFieldString _f_area { get { if (_ufle12jhs77_f_area == null || _ufle12jhs77_f_area.IsDeleted) _ufle12jhs77_f_area = (BGFieldString) MetaDefault.GetField(new BGId(5214733913420552515L, 9557348374434592099UL), true); return _ufle12jhs77_f_area;}}
	public static BGFieldBool _f_isteammate { get { if (_ufle12jhs77_f_isteammate == null || _ufle12jhs77_f_isteammate.IsDeleted) _ufle12jhs77_f_isteammate = (BGFieldBool) MetaDefault.GetField(new BGId(4640162582181914596L, 14333890704833872311UL), true); return _ufle12jhs77_f_isteammate;}}
	public static BGFieldEnum _f_menpai { get { if (_ufle12jhs77_f_menpai == null || _ufle12jhs77_f_menpai.IsDeleted) _ufle12jhs77_f_menpai = (BGFieldEnum) MetaDefault.GetField(new BGId(4774944656766916151L, 17662491701528934820UL), true); return _ufle12jhs77_f_menpai;}}
	public static BGFieldInt _f_lv { get { if (_ufle12jhs77_f_lv == null || _ufle12jhs77_f_lv.IsDeleted) _ufle12jhs77_f_lv = (BGFieldInt) MetaDefault.GetField(new BGId(5411439929755646160L, 6155063059870739398UL), true); return _ufle12jhs77_f_lv;}}
	public static BGFieldInt _f_gongli { get { if (_ufle12jhs77_f_gongli == null || _ufle12jhs77_f_gongli.IsDeleted) _ufle12jhs77_f_gongli = (BGFieldInt) MetaDefault.GetField(new BGId(5686801075881664765L, 16949404572608120617UL), true); return _ufle12jhs77_f_gongli;}}
	public static BGFieldInt _f_qinmidu { get { if (_ufle12jhs77_f_qinmidu == null || _ufle12jhs77_f_qinmidu.IsDeleted) _ufle12jhs77_f_qinmidu = (BGFieldInt) MetaDefault.GetField(new BGId(4789953915795341769L, 1761567656430734877UL), true); return _ufle12jhs77_f_qinmidu;}}
	public static BGFieldBool _f_isescape { get { if (_ufle12jhs77_f_isescape == null || _ufle12jhs77_f_isescape.IsDeleted) _ufle12jhs77_f_isescape = (BGFieldBool) MetaDefault.GetField(new BGId(5470149254469292674L, 14230002157104927311UL), true); return _ufle12jhs77_f_isescape;}}
	public static BGFieldEnum _f_rare { get { if (_ufle12jhs77_f_rare == null || _ufle12jhs77_f_rare.IsDeleted) _ufle12jhs77_f_rare = (BGFieldEnum) MetaDefault.GetField(new BGId(5427339911397609391L, 5129075061810948831UL), true); return _ufle12jhs77_f_rare;}}
	public static BGFieldInt _f_lv_0 { get { if (_ufle12jhs77_f_lv_0 == null || _ufle12jhs77_f_lv_0.IsDeleted) _ufle12jhs77_f_lv_0 = (BGFieldInt) MetaDefault.GetField(new BGId(4738916578841741469L, 12202073776382422603UL), true); return _ufle12jhs77_f_lv_0;}}
	public static BGFieldInt _f_duanzao { get { if (_ufle12jhs77_f_duanzao == null || _ufle12jhs77_f_duanzao.IsDeleted) _ufle12jhs77_f_duanzao = (BGFieldInt) MetaDefault.GetField(new BGId(5439187225093784227L, 8308730831924022928UL), true); return _ufle12jhs77_f_duanzao;}}
	public static BGFieldEnum _f_bingqitype { get { if (_ufle12jhs77_f_bingqitype == null || _ufle12jhs77_f_bingqitype.IsDeleted) _ufle12jhs77_f_bingqitype = (BGFieldEnum) MetaDefault.GetField(new BGId(5570632774787813695L, 7952397777886381055UL), true); return _ufle12jhs77_f_bingqitype;}}
	public static BGFieldInt _f_xiayi { get { if (_ufle12jhs77_f_xiayi == null || _ufle12jhs77_f_xiayi.IsDeleted) _ufle12jhs77_f_xiayi = (BGFieldInt) MetaDefault.GetField(new BGId(4668937335553066520L, 2297431689491782906UL), true); return _ufle12jhs77_f_xiayi;}}
	public static BGFieldInt _f_caifeng { get { if (_ufle12jhs77_f_caifeng == null || _ufle12jhs77_f_caifeng.IsDeleted) _ufle12jhs77_f_caifeng = (BGFieldInt) MetaDefault.GetField(new BGId(5573896246059980957L, 3391139122695764369UL), true); return _ufle12jhs77_f_caifeng;}}
	public static BGFieldInt _f_liandan { get { if (_ufle12jhs77_f_liandan == null || _ufle12jhs77_f_liandan.IsDeleted) _ufle12jhs77_f_liandan = (BGFieldInt) MetaDefault.GetField(new BGId(4861445880849053038L, 1956566346635572564UL), true); return _ufle12jhs77_f_liandan;}}
	public static BGFieldInt _f_caiyao { get { if (_ufle12jhs77_f_caiyao == null || _ufle12jhs77_f_caiyao.IsDeleted) _ufle12jhs77_f_caiyao = (BGFieldInt) MetaDefault.GetField(new BGId(4615966102405085804L, 2766292304956182025UL), true); return _ufle12jhs77_f_caiyao;}}
	public static BGFieldInt _f_dalie { get { if (_ufle12jhs77_f_dalie == null || _ufle12jhs77_f_dalie.IsDeleted) _ufle12jhs77_f_dalie = (BGFieldInt) MetaDefault.GetField(new BGId(5217820583710175498L, 633630666141956690UL), true); return _ufle12jhs77_f_dalie;}}
	public static BGFieldInt _f_wakuang { get { if (_ufle12jhs77_f_wakuang == null || _ufle12jhs77_f_wakuang.IsDeleted) _ufle12jhs77_f_wakuang = (BGFieldInt) MetaDefault.GetField(new BGId(5281810956843193894L, 6633965922191874440UL), true); return _ufle12jhs77_f_wakuang;}}
	public static BGFieldEnum _f_sex { get { if (_ufle12jhs77_f_sex == null || _ufle12jhs77_f_sex.IsDeleted) _ufle12jhs77_f_sex = (BGFieldEnum) MetaDefault.GetField(new BGId(5364023051928050555L, 16348651074187976654UL), true); return _ufle12jhs77_f_sex;}}
	public static BGFieldBool _f_isjiaotou { get { if (_ufle12jhs77_f_isjiaotou == null || _ufle12jhs77_f_isjiaotou.IsDeleted) _ufle12jhs77_f_isjiaotou = (BGFieldBool) MetaDefault.GetField(new BGId(4755144491728615859L, 16627261283225092137UL), true); return _ufle12jhs77_f_isjiaotou;}}
	public static BGFieldBool _f_isguanshiren { get { if (_ufle12jhs77_f_isguanshiren == null || _ufle12jhs77_f_isguanshiren.IsDeleted) _ufle12jhs77_f_isguanshiren = (BGFieldBool) MetaDefault.GetField(new BGId(4630401809603564725L, 8606229694979967012UL), true); return _ufle12jhs77_f_isguanshiren;}}
	public static BGFieldEnum _f_likerare { get { if (_ufle12jhs77_f_likerare == null || _ufle12jhs77_f_likerare.IsDeleted) _ufle12jhs77_f_likerare = (BGFieldEnum) MetaDefault.GetField(new BGId(4792987991368623149L, 10133700113692790590UL), true); return _ufle12jhs77_f_likerare;}}
	public static BGFieldEnum _f_dengji { get { if (_ufle12jhs77_f_dengji == null || _ufle12jhs77_f_dengji.IsDeleted) _ufle12jhs77_f_dengji = (BGFieldEnum) MetaDefault.GetField(new BGId(5011942411547232607L, 3725861384811674369UL), true); return _ufle12jhs77_f_dengji;}}
	public static BGFieldInt _f_daojian { get { if (_ufle12jhs77_f_daojian == null || _ufle12jhs77_f_daojian.IsDeleted) _ufle12jhs77_f_daojian = (BGFieldInt) MetaDefault.GetField(new BGId(5567002516683390795L, 12368201382458102836UL), true); return _ufle12jhs77_f_daojian;}}
	public static BGFieldInt _f_qiangbang { get { if (_ufle12jhs77_f_qiangbang == null || _ufle12jhs77_f_qiangbang.IsDeleted) _ufle12jhs77_f_qiangbang = (BGFieldInt) MetaDefault.GetField(new BGId(4610733798737329191L, 18231006500111087153UL), true); return _ufle12jhs77_f_qiangbang;}}
	public static BGFieldInt _f_shenfa { get { if (_ufle12jhs77_f_shenfa == null || _ufle12jhs77_f_shenfa.IsDeleted) _ufle12jhs77_f_shenfa = (BGFieldInt) MetaDefault.GetField(new BGId(4862355551208284651L, 17518102737876068198UL), true); return _ufle12jhs77_f_shenfa;}}
	public static BGFieldEnum _f_changzhangtype { get { if (_ufle12jhs77_f_changzhangtype == null || _ufle12jhs77_f_changzhangtype.IsDeleted) _ufle12jhs77_f_changzhangtype = (BGFieldEnum) MetaDefault.GetField(new BGId(5151436495096968875L, 8197708435077871503UL), true); return _ufle12jhs77_f_changzhangtype;}}
	public static BGFieldEnum _f_diwei { get { if (_ufle12jhs77_f_diwei == null || _ufle12jhs77_f_diwei.IsDeleted) _ufle12jhs77_f_diwei = (BGFieldEnum) MetaDefault.GetField(new BGId(5303556283130339036L, 14649130811970214070UL), true); return _ufle12jhs77_f_diwei;}}
	/// <summary>
	/// Each accessor hard-casts its column, so a column whose actual type differs (here
	/// BGFieldLong) throws InvalidCastException on first use.
	/// </summary>
	public static BGFieldLong _f_wuqingid { get { if (_ufle12jhs77_f_wuqingid == null || _ufle12jhs77_f_wuqingid.IsDeleted) _ufle12jhs77_f_wuqingid = (BGFieldLong) MetaDefault.GetField(new BGId(5023902056292295518L, 3929673673247933136UL), true); return _ufle12jhs77_f_wuqingid;}}
	public static BGFieldInt _f_xiuwei { get { if (_ufle12jhs77_f_xiuwei == null || _ufle12jhs77_f_xiuwei.IsDeleted) _ufle12jhs77_f_xiuwei = (BGFieldInt) MetaDefault.GetField(new BGId(5217254084612498008L, 30221766671916940UL), true); return _ufle12jhs77_f_xiuwei;}}
	public static BGFieldEnum _f_wugongtype { get { if (_ufle12jhs77_f_wugongtype == null || _ufle12jhs77_f_wugongtype.IsDeleted) _ufle12jhs77_f_wugongtype = (BGFieldEnum) MetaDefault.GetField(new BGId(4663039356348858617L, 1384756678902873595UL), true); return _ufle12jhs77_f_wugongtype;}}
	public static BGFieldString _f_touxiang { get { if (_ufle12jhs77_f_touxiang == null || _ufle12jhs77_f_touxiang.IsDeleted) _ufle12jhs77_f_touxiang = (BGFieldString) MetaDefault.GetField(new BGId(4666547763590591607L, 11700474860699354740UL), true); return _ufle12jhs77_f_touxiang;}}
	public static BGFieldInt _f_gengu { get { if (_ufle12jhs77_f_gengu == null || _ufle12jhs77_f_gengu.IsDeleted) _ufle12jhs77_f_gengu = (BGFieldInt) MetaDefault.GetField(new BGId(5378625914037683940L, 11261505364200844297UL), true); return _ufle12jhs77_f_gengu;}}
	public static BGFieldInt _f_lvli { get { if (_ufle12jhs77_f_lvli == null || _ufle12jhs77_f_lvli.IsDeleted) _ufle12jhs77_f_lvli = (BGFieldInt) MetaDefault.GetField(new BGId(4926789683189140794L, 6154831338369257953UL), true); return _ufle12jhs77_f_lvli;}}
	public static BGFieldInt _f_tipo { get { if (_ufle12jhs77_f_tipo == null || _ufle12jhs77_f_tipo.IsDeleted) _ufle12jhs77_f_tipo = (BGFieldInt) MetaDefault.GetField(new BGId(5302943818021521163L, 8254015329740304377UL), true); return _ufle12jhs77_f_tipo;}}
	public static BGFieldInt _f_anqi { get { if (_ufle12jhs77_f_anqi == null || _ufle12jhs77_f_anqi.IsDeleted) _ufle12jhs77_f_anqi = (BGFieldInt) MetaDefault.GetField(new BGId(5189212162402170429L, 14050200976450905498UL), true); return _ufle12jhs77_f_anqi;}}
	public static BGFieldInt _f_mingsheng { get { if (_ufle12jhs77_f_mingsheng == null || _ufle12jhs77_f_mingsheng.IsDeleted) _ufle12jhs77_f_mingsheng = (BGFieldInt) MetaDefault.GetField(new BGId(5175592805910063344L, 1613925463064821569UL), true); return _ufle12jhs77_f_mingsheng;}}
	public static BGFieldInt _f_quanzhang { get { if (_ufle12jhs77_f_quanzhang == null || _ufle12jhs77_f_quanzhang.IsDeleted) _ufle12jhs77_f_quanzhang = (BGFieldInt) MetaDefault.GetField(new BGId(4622852733730613766L, 11715826387280312385UL), true); return _ufle12jhs77_f_quanzhang;}}
	public static BGFieldLong _f_fangjuid { get { if (_ufle12jhs77_f_fangjuid == null || _ufle12jhs77_f_fangjuid.IsDeleted) _ufle12jhs77_f_fangjuid = (BGFieldLong) MetaDefault.GetField(new BGId(5654417376807619962L, 6026398060904262256UL), true); return _ufle12jhs77_f_fangjuid;}}
	public static BGFieldInt _f_gengu_plus { get { if (_ufle12jhs77_f_gengu_plus == null || _ufle12jhs77_f_gengu_plus.IsDeleted) _ufle12jhs77_f_gengu_plus = (BGFieldInt) MetaDefault.GetField(new BGId(5698512271709262351L, 13215132545603864467UL), true); return _ufle12jhs77_f_gengu_plus;}}
	public static BGFieldInt _f_tipo_plus { get { if (_ufle12jhs77_f_tipo_plus == null || _ufle12jhs77_f_tipo_plus.IsDeleted) _ufle12jhs77_f_tipo_plus = (BGFieldInt) MetaDefault.GetField(new BGId(5525210583659578319L, 5424184451018417678UL), true); return _ufle12jhs77_f_tipo_plus;}}
	public static BGFieldInt _f_lvli_plus { get { if (_ufle12jhs77_f_lvli_plus == null || _ufle12jhs77_f_lvli_plus.IsDeleted) _ufle12jhs77_f_lvli_plus = (BGFieldInt) MetaDefault.GetField(new BGId(4821880217326178811L, 10850597847124335048UL), true); return _ufle12jhs77_f_lvli_plus;}}
	public static BGFieldInt _f_shenfa_plus { get { if (_ufle12jhs77_f_shenfa_plus == null || _ufle12jhs77_f_shenfa_plus.IsDeleted) _ufle12jhs77_f_shenfa_plus = (BGFieldInt) MetaDefault.GetField(new BGId(4782308181534395782L, 86701123604925142UL), true); return _ufle12jhs77_f_shenfa_plus;}}
	public static BGFieldInt _f_gold { get { if (_ufle12jhs77_f_gold == null || _ufle12jhs77_f_gold.IsDeleted) _ufle12jhs77_f_gold = (BGFieldInt) MetaDefault.GetField(new BGId(4648703892861726953L, 1688918141408244572UL), true); return _ufle12jhs77_f_gold;}}
	public static BGFieldInt _f_zuizhongzhi { get { if (_ufle12jhs77_f_zuizhongzhi == null || _ufle12jhs77_f_zuizhongzhi.IsDeleted) _ufle12jhs77_f_zuizhongzhi = (BGFieldInt) MetaDefault.GetField(new BGId(5616742965798428034L, 5907547083707729826UL), true); return _ufle12jhs77_f_zuizhongzhi;}}
	/// <summary>
	/// Float columns are fetched as BGFieldFloat.
	/// </summary>
	public static BGFieldFloat _f_caifeng_up { get { if (_ufle12jhs77_f_caifeng_up == null || _ufle12jhs77_f_caifeng_up.IsDeleted) _ufle12jhs77_f_caifeng_up = (BGFieldFloat) MetaDefault.GetField(new BGId(5066988821981305229L, 18223404409806101662UL), true); return _ufle12jhs77_f_caifeng_up;}}
	public static BGFieldFloat _f_caiyao_up { get { if (_ufle12jhs77_f_caiyao_up == null || _ufle12jhs77_f_caiyao_up.IsDeleted) _ufle12jhs77_f_caiyao_up = (BGFieldFloat) MetaDefault.GetField(new BGId(4606008131355742169L, 2702652463755586044UL), true); return _ufle12jhs77_f_caiyao_up;}}
	public static BGFieldFloat _f_dalie_up { get { if (_ufle12jhs77_f_dalie_up == null || _ufle12jhs77_f_dalie_up.IsDeleted) _ufle12jhs77_f_dalie_up = (BGFieldFloat) MetaDefault.GetField(new BGId(5493864494286764864L, 6943673215973021425UL), true); return _ufle12jhs77_f_dalie_up;}}
	public static BGFieldFloat _f_duanzao_up { get { if (_ufle12jhs77_f_duanzao_up == null || _ufle12jhs77_f_duanzao_up.IsDeleted) _ufle12jhs77_f_duanzao_up = (BGFieldFloat) MetaDefault.GetField(new BGId(4923750860350830046L, 2602901589898005068UL), true); return _ufle12jhs77_f_duanzao_up;}}
	public static BGFieldFloat _f_liandan_up { get { if (_ufle12jhs77_f_liandan_up == null || _ufle12jhs77_f_liandan_up.IsDeleted) _ufle12jhs77_f_liandan_up = (BGFieldFloat) MetaDefault.GetField(new BGId(5166013276876071957L, 4202332330823045789UL), true); return _ufle12jhs77_f_liandan_up;}}
	public static BGFieldFloat _f_wakuang_up { get { if (_ufle12jhs77_f_wakuang_up == null || _ufle12jhs77_f_wakuang_up.IsDeleted) _ufle12jhs77_f_wakuang_up = (BGFieldFloat) MetaDefault.GetField(new BGId(5338748730766863626L, 9365101194577859817UL), true); return _ufle12jhs77_f_wakuang_up;}}
	public static BGFieldInt _f_caifeng_0 { get { if (_ufle12jhs77_f_caifeng_0 == null || _ufle12jhs77_f_caifeng_0.IsDeleted) _ufle12jhs77_f_caifeng_0 = (BGFieldInt) MetaDefault.GetField(new BGId(5102288690971499524L, 3865879779048304073UL), true); return _ufle12jhs77_f_caifeng_0;}}
	public static BGFieldInt _f_caiyao_0 { get { if (_ufle12jhs77_f_caiyao_0 == null || _ufle12jhs77_f_caiyao_0.IsDeleted) _ufle12jhs77_f_caiyao_0 = (BGFieldInt) MetaDefault.GetField(new BGId(5189133040998789862L, 9728856228591276847UL), true); return _ufle12jhs77_f_caiyao_0;}}
	public static BGFieldInt _f_dalie_0 { get { if (_ufle12jhs77_f_dalie_0 == null || _ufle12jhs77_f_dalie_0.IsDeleted) _ufle12jhs77_f_dalie_0 = (BGFieldInt) MetaDefault.GetField(new BGId(4603822034127457218L, 12531360681327076673UL), true); return _ufle12jhs77_f_dalie_0;}}
	public static BGFieldInt _f_duanzao_0 { get { if (_ufle12jhs77_f_duanzao_0 == null || _ufle12jhs77_f_duanzao_0.IsDeleted) _ufle12jhs77_f_duanzao_0 = (BGFieldInt) MetaDefault.GetField(new BGId(4818970724960715912L, 4031063057595540406UL), true); return _ufle12jhs77_f_duanzao_0;}}
	public static BGFieldInt _f_liandan_0 { get { if (_ufle12jhs77_f_liandan_0 == null || _ufle12jhs77_f_liandan_0.IsDeleted) _ufle12jhs77_f_liandan_0 = (BGFieldInt) MetaDefault.GetField(new BGId(4940563235804242596L, 2762640514736805603UL), true); return _ufle12jhs77_f_liandan_0;}}
	public static BGFieldInt _f_neigong { get { if (_ufle12jhs77_f_neigong == null || _ufle12jhs77_f_neigong.IsDeleted) _ufle12jhs77_f_neigong = (BGFieldInt) MetaDefault.GetField(new BGId(5431912642942279998L, 8475274354058872201UL), true); return _ufle12jhs77_f_neigong;}}
	public static BGFieldInt _f_wakuang_0 { get { if (_ufle12jhs77_f_wakuang_0 == null || _ufle12jhs77_f_wakuang_0.IsDeleted) _ufle12jhs77_f_wakuang_0 = (BGFieldInt) MetaDefault.GetField(new BGId(4619203952377933041L, 6085249910469483298UL), true); return _ufle12jhs77_f_wakuang_0;}}
	public static BGFieldBool _f_hasqiecuo { get { if (_ufle12jhs77_f_hasqiecuo == null || _ufle12jhs77_f_hasqiecuo.IsDeleted) _ufle12jhs77_f_hasqiecuo = (BGFieldBool) MetaDefault.GetField(new BGId(4606669976936922374L, 15432327704471659612UL), true); return _ufle12jhs77_f_hasqiecuo;}}
	public static BGFieldInt _f_chushizhi { get { if (_ufle12jhs77_f_chushizhi == null || _ufle12jhs77_f_chushizhi.IsDeleted) _ufle12jhs77_f_chushizhi = (BGFieldInt) MetaDefault.GetField(new BGId(4860776933189451880L, 5856659372861749658UL), true); return _ufle12jhs77_f_chushizhi;}}
	public static BGFieldString _f_fangjuname { get { if (_ufle12jhs77_f_fangjuname == null || _ufle12jhs77_f_fangjuname.IsDeleted) _ufle12jhs77_f_fangjuname = (BGFieldString) MetaDefault.GetField(new BGId(5318559424453304896L, 6860210513269662458UL), true); return _ufle12jhs77_f_fangjuname;}}
	public static BGFieldBool _f_l_cha { get { if (_ufle12jhs77_f_l_cha == null || _ufle12jhs77_f_l_cha.IsDeleted) _ufle12jhs77_f_l_cha = (BGFieldBool) MetaDefault.GetField(new BGId(5068121013833929597L, 8820433575816664527UL), true); return _ufle12jhs77_f_l_cha;}}
	public static BGFieldBool _f_l_hua { get { if (_ufle12jhs77_f_l_hua == null || _ufle12jhs77_f_l_hua.IsDeleted) _ufle12jhs77_f_l_hua = (BGFieldBool) MetaDefault.GetField(new BGId(5296604437404890141L, 9381233123596798245UL), true); return _ufle12jhs77_f_l_hua;}}
	public static BGFieldBool _f_l_jiu { get { if (_ufle12jhs77_f_l_jiu == null || _ufle12jhs77_f_l_jiu.IsDeleted) _ufle12jhs77_f_l_jiu = (BGFieldBool) MetaDefault.GetField(new BGId(5534238531325504874L, 6791188572774839142UL), true); return _ufle12jhs77_f_l_jiu;}}
	public static BGFieldBool _f_l_qi { get { if (_ufle12jhs77_f_l_qi == null || _ufle12jhs77_f_l_qi.IsDeleted) _ufle12jhs77_f_l_qi = (BGFieldBool) MetaDefault.GetField(new BGId(5293861885312199139L, 17565397009229046013UL), true); return _ufle12jhs77_f_l_qi;}}
	public static BGFieldBool _f_l_qin { get { if (_ufle12jhs77_f_l_qin == null || _ufle12jhs77_f_l_qin.IsDeleted) _ufle12jhs77_f_l_qin = (BGFieldBool) MetaDefault.GetField(new BGId(4623218736436357707L, 346146747672030855UL), true); return _ufle12jhs77_f_l_qin;}}
	public static BGFieldBool _f_l_shu { get { if (_ufle12jhs77_f_l_shu == null || _ufle12jhs77_f_l_shu.IsDeleted) _ufle12jhs77_f_l_shu = (BGFieldBool) MetaDefault.GetField(new BGId(5110921145994260302L, 627517771204948564UL), true); return _ufle12jhs77_f_l_shu;}}
	public static BGFieldEnum _f_tupotype { get { if (_ufle12jhs77_f_tupotype == null || _ufle12jhs77_f_tupotype.IsDeleted) _ufle12jhs77_f_tupotype = (BGFieldEnum) MetaDefault.GetField(new BGId(4844539398163803228L, 9494123596371445323UL), true); return _ufle12jhs77_f_tupotype;}}
	public static BGFieldString _f_wuqiname { get { if (_ufle12jhs77_f_wuqiname == null || _ufle12jhs77_f_wuqiname.IsDeleted) _ufle12jhs77_f_wuqiname = (BGFieldString) MetaDefault.GetField(new BGId(4625984350131692944L, 9343379413420724570UL), true); return _ufle12jhs77_f_wuqiname;}}
	public static BGFieldInt _f_exp { get { if (_ufle12jhs77_f_exp == null || _ufle12jhs77_f_exp.IsDeleted) _ufle12jhs77_f_exp = (BGFieldInt) MetaDefault.GetField(new BGId(5741809809259481127L, 17613248778571886949UL), true); return _ufle12jhs77_f_exp;}}
	public static BGFieldString _f_friend1 { get { if (_ufle12jhs77_f_friend1 == null || _ufle12jhs77_f_friend1.IsDeleted) _ufle12jhs77_f_friend1 = (BGFieldString) MetaDefault.GetField(new BGId(4761376500633028666L, 2340577610632533727UL), true); return _ufle12jhs77_f_friend1;}}
	public static BGFieldInt _f_gengu_0 { get { if (_ufle12jhs77_f_gengu_0 == null || _ufle12jhs77_f_gengu_0.IsDeleted) _ufle12jhs77_f_gengu_0 = (BGFieldInt) MetaDefault.GetField(new BGId(4864300520302837552L, 15752296970550801907UL), true); return _ufle12jhs77_f_gengu_0;}}
	public static BGFieldFloat _f_gengu_up { get { if (_ufle12jhs77_f_gengu_up == null || _ufle12jhs77_f_gengu_up.IsDeleted) _ufle12jhs77_f_gengu_up = (BGFieldFloat) MetaDefault.GetField(new BGId(4652926403106062927L, 2477831503241852649UL), true); return _ufle12jhs77_f_gengu_up;}}
	public static BGFieldInt _f_lvli_0 { get { if (_ufle12jhs77_f_lvli_0 == null || _ufle12jhs77_f_lvli_0.IsDeleted) _ufle12jhs77_f_lvli_0 = (BGFieldInt) MetaDefault.GetField(new BGId(5455281161515321110L, 5239329638763141296UL), true); return _ufle12jhs77_f_lvli_0;}}
	public static BGFieldFloat _f_lvli_up { get { if (_ufle12jhs77_f_lvli_up == null || _ufle12jhs77_f_lvli_up.IsDeleted) _ufle12jhs77_f_lvli_up = (BGFieldFloat) MetaDefault.GetField(new BGId(5097718401193895900L, 17918301981321266470UL), true); return _ufle12jhs77_f_lvli_up;}}
	public static BGFieldInt _f_shenfa_0 { get { if (_ufle12jhs77_f_shenfa_0 == null || _ufle12jhs77_f_shenfa_0.IsDeleted) _ufle12jhs77_f_shenfa_0 = (BGFieldInt) MetaDefault.GetField(new BGId(5679685428548583116L, 5146581544044061491UL), true); return _ufle12jhs77_f_shenfa_0;}}
	public static BGFieldFloat _f_shenfa_up { get { if (_ufle12jhs77_f_shenfa_up == null || _ufle12jhs77_f_shenfa_up.IsDeleted) _ufle12jhs77_f_shenfa_up = (BGFieldFloat) MetaDefault.GetField(new BGId(5266921937180294079L, 15022195462813118036UL), true); return _ufle12jhs77_f_shenfa_up;}}
	public static BGFieldInt _f_tipo_0 { get { if (_ufle12jhs77_f_tipo_0 == null || _ufle12jhs77_f_tipo_0.IsDeleted) _ufle12jhs77_f_tipo_0 = (BGFieldInt) MetaDefault.GetField(new BGId(5322375011613802622L, 14505475640523226763UL), true); return _ufle12jhs77_f_tipo_0;}}
	public static BGFieldFloat _f_tipo_up { get { if (_ufle12jhs77_f_tipo_up == null || _ufle12jhs77_f_tipo_up.IsDeleted) _ufle12jhs77_f_tipo_up = (BGFieldFloat) MetaDefault.GetField(new BGId(4614138932155232350L, 15867092534588661901UL), true); return _ufle12jhs77_f_tipo_up;}}
	public static BGFieldString _f_friend2 { get { if (_ufle12jhs77_f_friend2 == null || _ufle12jhs77_f_friend2.IsDeleted) _ufle12jhs77_f_friend2 = (BGFieldString) MetaDefault.GetField(new BGId(4856440117109389060L, 17120928562576421311UL), true); return _ufle12jhs77_f_friend2;}}
	public static BGFieldBool _f_lastchuzhan { get { if (_ufle12jhs77_f_lastchuzhan == null || _ufle12jhs77_f_lastchuzhan.IsDeleted) _ufle12jhs77_f_lastchuzhan = (BGFieldBool) MetaDefault.GetField(new BGId(5127563673877388806L, 17041744985754205016UL), true); return _ufle12jhs77_f_lastchuzhan;}}
	public static BGFieldEnum _f_shengchantype { get { if (_ufle12jhs77_f_shengchantype == null || _ufle12jhs77_f_shengchantype.IsDeleted) _ufle12jhs77_f_shengchantype = (BGFieldEnum) MetaDefault.GetField(new BGId(5665938117507647602L, 6388297173474653106UL), true); return _ufle12jhs77_f_shengchantype;}}
	public static BGFieldBool _f_isshangren { get { if (_ufle12jhs77_f_isshangren == null || _ufle12jhs77_f_isshangren.IsDeleted) _ufle12jhs77_f_isshangren = (BGFieldBool) MetaDefault.GetField(new BGId(5400839200528756070L, 11396001777420895140UL), true); return _ufle12jhs77_f_isshangren;}}
	public static BGFieldString _f_otherwuqiname { get { if (_ufle12jhs77_f_otherwuqiname == null || _ufle12jhs77_f_otherwuqiname.IsDeleted) _ufle12jhs77_f_otherwuqiname = (BGFieldString) MetaDefault.GetField(new BGId(4991478186767810227L, 2688947686346242289UL), true); return _ufle12jhs77_f_otherwuqiname;}}
	public static BGFieldBool _f_cengjingyaoqing { get { if (_ufle12jhs77_f_cengjingyaoqing == null || _ufle12jhs77_f_cengjingyaoqing.IsDeleted) _ufle12jhs77_f_cengjingyaoqing = (BGFieldBool) MetaDefault.GetField(new BGId(5321560703983888808L, 17992569078546612080UL), true); return _ufle12jhs77_f_cengjingyaoqing;}}
	public static BGFieldBool _f_hastupo { get { if (_ufle12jhs77_f_hastupo == null || _ufle12jhs77_f_hastupo.IsDeleted) _ufle12jhs77_f_hastupo = (BGFieldBool) MetaDefault.GetField(new BGId(4642254351956857043L, 14441971010763014835UL), true); return _ufle12jhs77_f_hastupo;}}

	#endregion


	#region Constructors
	/// <summary>
	/// All constructors are private, so code outside the class gets rows only through NewEntity,
	/// GetEntity, the Find helpers or the nested Factory.
	/// </summary>
	private M_Npc(): base(MetaDefault) {}
	private M_Npc(BGId id): base(MetaDefault, id) {}
	private M_Npc(BGMetaEntity meta): base(meta) {}
	private M_Npc(BGMetaEntity meta, BGId id): base(meta, id) {}
	#endregion

	#region Find-Sort-Filter-Iterate
	
	/// <summary>
	/// A null filter matches any row; the as-cast returns null when nothing matches.
	/// </summary>
	public static M_Npc FindEntity(Predicate<M_Npc> filter) {return MetaDefault.FindEntity(entity=>filter == null || filter((M_Npc)entity)) as M_Npc;}
	public static List<M_Npc> FindEntities(Predicate<M_Npc> filter, List<M_Npc> result = null, Comparison<M_Npc> sort = null)
	{
		// A caller-supplied result list is appended to, not cleared, so items already in it are
		// kept; without one a new list is returned.
		result = result ?? new List<M_Npc>(); _find_Entities_Result.Clear();
		// A null filter or sort is passed on as null rather than wrapped in a casting lambda.
		MetaDefault.FindEntities(filter == null ? (Predicate<BGEntity>) null : e=>filter((M_Npc)e), _find_Entities_Result, sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((M_Npc)e1, (M_Npc)e2));
		// Each raw match is cast into the caller's list, and the shared scratch list is cleared
		// straight away.
		if (_find_Entities_Result.Count > 0){ for (var i = 0; i < _find_Entities_Result.Count; i++) result.Add((M_Npc)_find_Entities_Result[i]); _find_Entities_Result.Clear();}
		return result;
	}

	/// <summary>
	/// action is wrapped without a null check, so a null action throws once it is invoked for a
	/// row.
	/// </summary>
	public static void ForEachEntity(Action<M_Npc> action, Predicate<M_Npc> filter = null, Comparison<M_Npc> sort = null) {MetaDefault.ForEachEntity(entity=>action((M_Npc)entity), filter == null ? (Predicate<BGEntity>) null : entity=>filter((M_Npc)entity), sort == null ? (Comparison<BGEntity>) null : (e1, e2) => sort((M_Npc)e1, (M_Npc)e2));}
	#endregion

	#region GetEntity
	/// <summary>
	/// These lookups hard-cast: a null result stays null, but an entity of another class throws
	/// instead of returning null as FindEntity would.
	/// </summary>
	public static M_Npc GetEntity(BGId entityId) {return (M_Npc) MetaDefault.GetEntity(entityId);}
	public static M_Npc GetEntity(int index) {return (M_Npc) MetaDefault[index];}
	public static M_Npc GetEntity(string entityName) {return (M_Npc) MetaDefault.GetEntity(entityName);}
	#endregion

	#region NewEntity
	/// <summary>
	/// The new row is created by MetaDefault and cast back to M_Npc.
	/// </summary>
	public static M_Npc NewEntity() {return (M_Npc) MetaDefault.NewEntity();}
	#endregion
		
	#region Factory
	/// <summary>
	/// Lets the meta build M_Npc instances, since the constructors are private.
	/// </summary>
	public class Factory : EntityFactory
	{
		/// <summary>
		/// Uses the meta it is given rather than MetaDefault.
		/// </summary>
		public BGEntity NewEntity(BGMetaEntity meta) {return new M_Npc(meta);}
		public BGEntity NewEntity(BGMetaEntity meta, BGId id) {return new M_Npc(meta, id);}
	}
	#endregion

}
