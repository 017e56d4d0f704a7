/*
 * Builds a menu of activity options. Init sets the title and picks a builder by HuoDongType. Each
 * builder fills a list of HuoDongOptionParam (label, sub-text, icon, interactable flag, click
 * action), and createOptions turns each entry into a HuoDongOption in order. Most actions move on
 * through GamePage to another menu, the kung-fu screen or a map location with a DiQuInfo target,
 * or open a production window. Training actions call ConfirmLianGong, which spends one action
 * point, raises a stat and updates that stat's option in place by index in _optionList. Static
 * methods reach the live page through instance, which is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class HuoDongPage : MonoBehaviour {

	public Text title;
	public Transform content;
	public HuoDongOption optionPrefab;
	public ScrollRect scroll;

	/// <summary>
	/// Views from the last createOptions call, in the same order as the parameter list, so index i
	/// belongs to the builder's i-th option.
	/// </summary>
	private List<HuoDongOption> _optionList;

	private static HuoDongPage instance;

	void Awake(){
		instance=this;
	}

	void OnDestroy(){
		instance=null;
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public static void Init(HuoDongType type){
		instance.title.text=type.ToString();
		// 挖矿, 采药 and 打猎 share one builder, which filters NPCs by the matching JueSeType.
		switch(type){
			case HuoDongType.活动:
				instance.initHuoDong();break;
			case HuoDongType.练功:
				instance.initLianGong();break;
			case HuoDongType.生产:
				instance.initShengChan();break;
			case HuoDongType.委托:
				instance.initWeiTuo();break;
			case HuoDongType.采集:
				instance.initCaiJi();break;
			case HuoDongType.买卖:
				instance.initMaiMai();break;
			case HuoDongType.挖矿:
				instance.initCaiJiDetail(JueSeType.挖矿);break;
			case HuoDongType.采药:
				instance.initCaiJiDetail(JueSeType.采药);break;
			case HuoDongType.打猎:
				instance.initCaiJiDetail(JueSeType.打猎);break;
		}
	}

	/// <summary>
	/// Creates the views under content in list order and rebuilds _optionList alongside them,
	/// keeping the indices aligned.
	/// </summary>
	void createOptions(List<HuoDongOptionParam> options){
		_optionList=new List<HuoDongOption>();
		foreach(HuoDongOptionParam op in options){
			HuoDongOption huodongOption=Instantiate(optionPrefab,content);
			huodongOption.init(op);
			_optionList.Add(huodongOption);
		}
	}

	/// <summary>
	/// 初始化活动
	/// </summary>
	void initHuoDong(){

		// M_ZhuJue row 0 is read as the player character everywhere on this page.
		M_ZhuJue zhujue=M_ZhuJue.GetEntity(0);

		List<HuoDongOptionParam> list=new List<HuoDongOptionParam>();

		HuoDongOptionParam op=new HuoDongOptionParam("练功",HuoDongIcon.练功);
		op.action=()=>{
			GamePage.ShowHuoDong(HuoDongType.练功);
			GameTutor.Next();
		};
		list.Add(op);


		// 练武 is disabled with a note when no M_JSWugong row has f_juesename "ZhuJue".
		List<M_JSWugong> jsWugongList1=M_JSWugong.FindEntities((M_JSWugong entity) => {return entity.f_juesename.Equals("ZhuJue");});
		if(jsWugongList1.Count==0){
			op=new HuoDongOptionParam("练武","未学会武功",HuoDongIcon.练武);
			op.interactable=false;
		}else{
			op=new HuoDongOptionParam("练武",HuoDongIcon.练武);
		}
		op.action=()=>{
			GamePage.ShowWuGong();
			GameTutor.Next();
		};
		list.Add(op);



		// 委托, 采集, 生产 and 买卖 unlock at f_old 20 or more; below that they are shown disabled with a
		// note, but their action is still set.
		if(zhujue.f_old.CompareTo(20)>=0){
			op=new HuoDongOptionParam("委托",HuoDongIcon.委托);
		}else{
			op=new HuoDongOptionParam("委托","20岁解锁",HuoDongIcon.委托);
			op.interactable=false;

		}
		op.action=()=>{
			GameTutor.Next();
			GamePage.ShowHuoDong(HuoDongType.委托);
		};
		list.Add(op);

		if(zhujue.f_old.CompareTo(20)>=0){
			op=new HuoDongOptionParam("采集",HuoDongIcon.采集);
		}else{
			op=new HuoDongOptionParam("采集","20岁解锁",HuoDongIcon.采集);
			op.interactable=false;

		}
		op.action=()=>{
			GamePage.ShowHuoDong(HuoDongType.采集);
		};
		list.Add(op);

		if(zhujue.f_old.CompareTo(20)>=0){
			op=new HuoDongOptionParam("生产",HuoDongIcon.生产);
		}else{
			op=new HuoDongOptionParam("生产","20岁解锁",HuoDongIcon.生产);
			op.interactable=false;

		}
		op.action=()=>{
			GamePage.ShowHuoDong(HuoDongType.生产);
		};
		list.Add(op);

		if(zhujue.f_old.CompareTo(20)>=0){
			op=new HuoDongOptionParam("买卖",HuoDongIcon.买卖);
		}else{
			op=new HuoDongOptionParam("买卖","20岁解锁",HuoDongIcon.买卖);
			op.interactable=false;

		}
		op.action=()=>{
			GamePage.ShowHuoDong(HuoDongType.买卖);
		};
		list.Add(op);


		createOptions(list);
	}

	/// <summary>
	/// 初始化练功
	/// </summary>
	void initLianGong(){
		List<HuoDongOptionParam> list=new List<HuoDongOptionParam>();
		M_ZhuJue zhujue=M_ZhuJue.GetEntity(0);
		// Each stat's cap is 999 plus its own max bonus. The sub-text shows value / cap, and the
		// option turns off once the value reaches the cap. The order 膂力, 根骨, 体魄, 身法 must match the
		// indices 0 to 3 that ConfirmLianGong updates.
		HuoDongOptionParam op=new HuoDongOptionParam("膂力",zhujue.f_lvli+" / "+(999+zhujue.f_lvli_max_plus),HuoDongIcon.行动力);
		op.action=()=>{
			ConfirmLianGong("膂力");
			GameTutor.Next();
		};
		op.interactable=zhujue.f_lvli<(999+zhujue.f_lvli_max_plus);
		list.Add(op);
		op=new HuoDongOptionParam("根骨",zhujue.f_gengu+" / "+(999+zhujue.f_gengu_max_plus),HuoDongIcon.行动力);
		op.action=()=>{
			ConfirmLianGong("根骨");
			GameTutor.Next();
		};
		op.interactable=zhujue.f_gengu<(999+zhujue.f_gengu_max_plus);
		list.Add(op);
		op=new HuoDongOptionParam("体魄",zhujue.f_tipo+" / "+(999+zhujue.f_tipo_max_plus),HuoDongIcon.行动力);
		op.action=()=>{
			ConfirmLianGong("体魄");
			GameTutor.Next();
		};
		op.interactable=zhujue.f_tipo<(999+zhujue.f_tipo_max_plus);
		list.Add(op);
		op=new HuoDongOptionParam("身法",zhujue.f_shenfa+" / "+(999+zhujue.f_shenfa_max_plus),HuoDongIcon.行动力);
		op.action=()=>{
			ConfirmLianGong("身法");
			GameTutor.Next();
		};
		op.interactable=zhujue.f_shenfa<(999+zhujue.f_shenfa_max_plus);
		list.Add(op);


		createOptions(list);
	}

	void initMaiMai(){

		List<HuoDongOptionParam> list=new List<HuoDongOptionParam>();

		M_ZhuJue zhujue=M_ZhuJue.GetEntity(0);
		// The storehouse target comes from the row of the NPC named 库房执事 and its area. area is
		// captured when the menu is built, so the click uses the area found at that moment.
		M_Npc zhishi=M_Npc.FindEntity((M_Npc entity) => {return entity.f_name.Equals("库房执事");});
		M_Area area=M_Area.FindEntity((M_Area entity) => {return entity.f_name.Equals(zhishi.f_area);});
		HuoDongOptionParam op=new HuoDongOptionParam(zhujue.f_menpai.ToShowString()+"库房","门派装备、丹药",HuoDongIcon.前往);
		op.action=()=>{
			GamePage.ShowDiQuByInfo(new DiQuInfo(area.f_didian,area.f_name,"库房执事"));
		};
		list.Add(op);

		op=new HuoDongOptionParam("铸剑谷","武器、防具",HuoDongIcon.前往);
		op.action=()=>{
			// Fixed targets: the location, the area key to preselect, and the NPC to talk to on
			// arrival.
			GamePage.ShowDiQuByInfo(new DiQuInfo(DiDian.姑苏,"gs_zjg","欧冶子"));
		};
		list.Add(op);

		op=new HuoDongOptionParam("明月轩","琴、棋、书、画",HuoDongIcon.前往);
		op.action=()=>{
			GamePage.ShowDiQuByInfo(new DiQuInfo(DiDian.洛阳,"ly_myx","黄珍"));
		};
		list.Add(op);

		op=new HuoDongOptionParam("药王庄","丹药",HuoDongIcon.前往);
		op.action=()=>{
			GamePage.ShowDiQuByInfo(new DiQuInfo(DiDian.大理,"dl_ywz","胡青藤"));
		};
		list.Add(op);

		op=new HuoDongOptionParam("河洛客栈","茶、酒",HuoDongIcon.前往);
		op.action=()=>{
			GamePage.ShowDiQuByInfo(new DiQuInfo(DiDian.洛阳,"ly_hlkz","河洛掌柜"));
		};
		list.Add(op);

		op=new HuoDongOptionParam("悦来客栈","茶、酒",HuoDongIcon.前往);
		op.action=()=>{
			GamePage.ShowDiQuByInfo(new DiQuInfo(DiDian.姑苏,"gs_ylkz","悦来掌柜"));
		};
		list.Add(op);

		op=new HuoDongOptionParam("龙门客栈","茶、酒",HuoDongIcon.前往);
		op.action=()=>{
			GamePage.ShowDiQuByInfo(new DiQuInfo(DiDian.大理,"dl_lmkz","龙门掌柜"));
		};
		list.Add(op);

		createOptions(list);
	}


	/// <summary>
	/// 确认练功
	/// </summary>
	public void ConfirmLianGong(string liangong){
		
		// Each training costs one f_xingdongli; at zero nothing changes and a BAD result line is
		// shown instead.
		M_ZhuJue zhujue=M_ZhuJue.GetEntity(0);
		if(zhujue.f_xingdongli>0){
			zhujue.f_xingdongli--;
			ExtensionMethods.Play(SE.LianGong);
			GameResult.Begin();

			HuoDongOptionParam op;
			int upv=0;
			if(liangong.Equals("膂力")){
				upv=getShuXingUp(zhujue.f_lvli);
				// The random gain is clamped to the room left below the cap, so the stat never
				// passes 999 plus its bonus.
				upv=Mathf.Min(upv,999+zhujue.f_lvli_max_plus-zhujue.f_lvli);
				zhujue.f_lvli+=upv;
				GameResult.Append("膂力 +"+upv,ResultType.GOOD);
				op=new HuoDongOptionParam("膂力",zhujue.f_lvli+" / "+(999+zhujue.f_lvli_max_plus),HuoDongIcon.行动力);
				op.interactable=zhujue.f_lvli<(999+zhujue.f_lvli_max_plus);
				// Refreshes only the option at the same index, with the new value and interactable
				// state, instead of rebuilding the menu.
				_optionList[0].update(op);
			}else if(liangong.Equals("根骨")){
				upv=getShuXingUp(zhujue.f_gengu);
				upv=Mathf.Min(upv,999+zhujue.f_gengu_max_plus-zhujue.f_gengu);

				zhujue.f_gengu+=upv;
				GameResult.Append("根骨 +"+upv,ResultType.GOOD);
				op=new HuoDongOptionParam("根骨",zhujue.f_gengu+" / "+(999+zhujue.f_gengu_max_plus),HuoDongIcon.行动力);
				op.interactable=zhujue.f_gengu<(999+zhujue.f_gengu_max_plus);
				_optionList[1].update(op);
			}else if(liangong.Equals("体魄")){
				upv=getShuXingUp(zhujue.f_tipo);
				upv=Mathf.Min(upv,999+zhujue.f_tipo_max_plus-zhujue.f_tipo);
				zhujue.f_tipo+=upv;
				GameResult.Append("体魄 +"+upv,ResultType.GOOD);
				op=new HuoDongOptionParam("体魄",zhujue.f_tipo+" / "+(999+zhujue.f_tipo_max_plus),HuoDongIcon.行动力);
				op.interactable=zhujue.f_tipo<(999+zhujue.f_tipo_max_plus);
				_optionList[2].update(op);
			}else if(liangong.Equals("身法")){
				upv=getShuXingUp(zhujue.f_shenfa);
				upv=Mathf.Min(upv,999+zhujue.f_shenfa_max_plus-zhujue.f_shenfa);
				zhujue.f_shenfa+=upv;
				GameResult.Append("身法 +"+upv,ResultType.GOOD);
				op=new HuoDongOptionParam("身法",zhujue.f_shenfa+" / "+(999+zhujue.f_shenfa_max_plus),HuoDongIcon.行动力);
				op.interactable=zhujue.f_shenfa<(999+zhujue.f_shenfa_max_plus);
				_optionList[3].update(op);
			}

			// After a stat change, GongLi.Count is given the updated character, then the data is
			// saved and the top bar refreshed.
			GongLi.Count(zhujue);

			DB.Save();
			Top.UpdateTop();
		}else{
			GameResult.Begin();
			GameResult.Append("行动力不足",ResultType.BAD);
		}
	}

	/// <summary>
	/// Gain per training session, which shrinks as the stat grows. Random.Range with ints excludes
	/// max, so a value of 150 yields 21 to 29, and 500 or more always yields 1.
	/// </summary>
	int getShuXingUp(int value){
		int min=1;
		int max=2;
		if(value<100){
			min=25;
			max=36;
		}else if(value<200){
			min=21;
			max=30;
		}else if(value<300){
			min=16;
			max=25;
		}else if(value<400){
			min=7;
			max=14;
		}else if(value<500){
			min=3;
			max=8;
		}else{
			min=1;
			max=2;
		}

		return UnityEngine.Random.Range(min,max);
	}

	void initCaiJi(){
		List<HuoDongOptionParam> list=new List<HuoDongOptionParam>();

		// Sub-texts show the team level from getCaijilv for each gathering type.
		HuoDongOptionParam op=new HuoDongOptionParam("挖矿","队伍累计挖矿等级："+getCaijilv(JueSeType.挖矿)+"级",HuoDongIcon.挖矿);
		op.action=()=>{
			GamePage.ShowHuoDong(HuoDongType.挖矿);
		};
		list.Add(op);

		op=new HuoDongOptionParam("采药","队伍累计采药等级："+getCaijilv(JueSeType.采药)+"级",HuoDongIcon.采药);
		op.action=()=>{
			GamePage.ShowHuoDong(HuoDongType.采药);
		};
		list.Add(op);

		op=new HuoDongOptionParam("打猎","队伍累计打猎等级："+getCaijilv(JueSeType.打猎)+"级",HuoDongIcon.打猎);
		op.action=()=>{
			GamePage.ShowHuoDong(HuoDongType.打猎);
		};
		list.Add(op);

		createOptions(list);
	}

	void initCaiJiDetail(JueSeType type){
		// Keeps only NPCs of the chosen type that have an area.
		List<M_Npc> npcList=M_Npc.FindEntities((M_Npc entity) => {return entity.f_type.Equals(type) && !string.IsNullOrEmpty(entity.f_area);});

		// Unlocked areas come first (f_islock false before true). Within the same lock state, NPCs
		// sort by ascending f_itemrare of their first M_CaiJi row. Each comparison repeats the
		// lookups.
		npcList.Sort((x,y)=>{
			M_Area areax=M_Area.FindEntity((M_Area entity) => {return entity.f_name.Equals(x.f_area);});
			M_Area areay=M_Area.FindEntity((M_Area entity) => {return entity.f_name.Equals(y.f_area);});

			List<M_CaiJi> caijisx=M_CaiJi.FindEntities((M_CaiJi entity) => {return entity.f_npcname.Equals(x.f_name);});
			List<M_CaiJi> caijisy=M_CaiJi.FindEntities((M_CaiJi entity) => {return entity.f_npcname.Equals(y.f_name);});
			if(areax.f_islock!=areay.f_islock){
				if(areax.f_islock){
					return 1;
				}else{
					return -1;
				}
			}
			return (int)caijisx[0].f_itemrare-(int)caijisy[0].f_itemrare;
		});

		List<HuoDongOptionParam> list=new List<HuoDongOptionParam>();

		foreach(M_Npc npc in npcList){
			M_Area area=M_Area.FindEntity((M_Area entity) => {return entity.f_name.Equals(npc.f_area);});
			List<M_CaiJi> caijiList=M_CaiJi.FindEntities((M_CaiJi entity) => {return entity.f_npcname.Equals(npc.f_name);});
			string desc="";

			// Joins all of the NPC's gatherable items with 、, each wrapped in a rich-text color
			// tag taken from its rarity.
			foreach(M_CaiJi caiji in caijiList){
				M_GItem item=M_GItem.FindEntity((M_GItem entity) => {return entity.f_name.Equals(caiji.f_itemname);});
				if(desc.Length>0){
					desc+="、";
				}
				desc+= "<color="+item.f_rare.getRareColorString()+">"+item.f_chnname+"</color>";
			}

			HuoDongOptionParam op=new HuoDongOptionParam(area.f_didian+"-"+area.f_chnname,desc,HuoDongIcon.前往);
			// area and npc are locals of each iteration, so every option's action targets its own
			// NPC.
			op.action=()=>{
				GamePage.ShowDiQuByInfo(new DiQuInfo(area.f_didian,area.f_name,npc.f_name));
			};
			list.Add(op);
		}

		createOptions(list);
	}

	void initWeiTuo(){
		List<HuoDongOptionParam> list=new List<HuoDongOptionParam>();

		M_JiGou jigou=M_JiGou.GetEntity(0);
		M_ZhuJue zhujue=M_ZhuJue.GetEntity(0);
		HuoDongOptionParam op;

		string mp;
		// One level, derived from f_gongli by GetJiGouLv, serves all three agencies. Above 3 the
		// maximum shows as ——; otherwise it is GetJiGouMaxGongLi of that level.
		int lv=zhujue.f_gongli.GetJiGouLv();
		if(lv>3){
			mp="——";
		}else{
			mp=lv.GetJiGouMaxGongLi().ToString();
		}

		op=new HuoDongOptionParam("长风镖局",lv.GetJiGouLvName()+"镖师 [ 功力："+zhujue.f_gongli+" / "+mp+" ]",HuoDongIcon.前往);
		op.action=()=>{
			GamePage.ShowDiQuByInfo(new DiQuInfo(DiDian.姑苏,"gs_cfbj","百里行烈"));
		};
		list.Add(op);
		if(lv>3){
			mp="——";
		}else{
			mp=lv.GetJiGouMaxGongLi().ToString();
		}

		op=new HuoDongOptionParam("六扇门",lv.GetJiGouLvName()+"捕快 [ 功力："+zhujue.f_gongli+" / "+mp+" ]",HuoDongIcon.前往);
		op.action=()=>{
			GamePage.ShowDiQuByInfo(new DiQuInfo(DiDian.洛阳,"ly_lsm","孙白发"));
		};
		list.Add(op);

		if(lv>3){
			mp="——";
		}else{
			mp=lv.GetJiGouMaxGongLi().ToString();
		}

		op=new HuoDongOptionParam("追魂阁",lv.GetJiGouLvName()+"杀手 [ 功力："+zhujue.f_gongli+" / "+mp+" ]",HuoDongIcon.前往);
		op.action=()=>{
			GamePage.ShowDiQuByInfo(new DiQuInfo(DiDian.大理,"dl_zhg","薛依楼"));
		};
		list.Add(op);

		createOptions(list);
	}

	void initShengChan(){

		List<HuoDongOptionParam> list=new List<HuoDongOptionParam>();
		HuoDongOptionParam op=new HuoDongOptionParam("锻造","队伍累计锻造等级："+getCurrentlv(ShengChanType.锻造)+"级",HuoDongIcon.锻造);
		op.action=()=>{
			GameWindow.ShowShengchanWindow().init(ShengChanType.锻造);
		};
		list.Add(op);
		op=new HuoDongOptionParam("炼丹","队伍累计炼丹等级："+getCurrentlv(ShengChanType.炼丹)+"级",HuoDongIcon.炼丹);
		op.action=()=>{
			GameWindow.ShowShengchanWindow().init(ShengChanType.炼丹);
		};
		list.Add(op);
		op=new HuoDongOptionParam("裁缝","队伍累计裁缝等级："+getCurrentlv(ShengChanType.裁缝)+"级",HuoDongIcon.裁缝);
		op.action=()=>{
			GameWindow.ShowShengchanWindow().init(ShengChanType.裁缝);
		};
		list.Add(op);

		createOptions(list);
	}


	/// <summary>
	/// Team gathering level: the player's own level plus every teammate's, capped by the table
	/// entry at the player's own level. Example: player 挖矿 1 with teammates at 2 and 3 gives a sum
	/// of 6, cap pohuairate[1]=5, result 5. Types other than the three cases return 0.
	/// </summary>
	int getCaijilv(JueSeType f_type){
		M_ZhuJue zhujue=M_ZhuJue.GetEntity(0);

		int[] pohuairate=new int[]{2,5,8,12,16,20};

		List<M_Npc> npcList=M_Npc.FindEntities((M_Npc entity) => {return entity.f_isteammate;});
		int currlv=0;
		int maxlv=0;
		switch(f_type){
			case JueSeType.挖矿:
				currlv=zhujue.f_wakuang;
				maxlv=pohuairate[zhujue.f_wakuang];
				for(int i=0;i<npcList.Count;i++){
					currlv+=npcList[i].f_wakuang;
				}
				if(currlv>maxlv){
					currlv=maxlv;
				}
				break;
			case JueSeType.采药:
				currlv=zhujue.f_caiyao;
				maxlv=pohuairate[zhujue.f_caiyao];
				for(int i=0;i<npcList.Count;i++){
					currlv+=npcList[i].f_caiyao;
				}
				if(currlv>maxlv){
					currlv=maxlv;
				}
				break;
			case JueSeType.打猎:
				currlv=zhujue.f_dalie;
				maxlv=pohuairate[zhujue.f_dalie];
				for(int i=0;i<npcList.Count;i++){
					currlv+=npcList[i].f_dalie;
				}

				if(currlv>maxlv){
					currlv=maxlv;
				}
				break;
		}
		return currlv;
	}

	/// <summary>
	/// Same rule for production skills. Example: 锻造 0 with one teammate at 4 gives a sum of 4,
	/// capped to maxlv[0]=2.
	/// </summary>
	int getCurrentlv(ShengChanType type){
		M_ZhuJue zhujue=M_ZhuJue.GetEntity(0);

		int[] maxlv=new int[]{2,5,8,12,16,20};

		List<M_Npc> npcList=M_Npc.FindEntities((M_Npc entity) => {return entity.f_isteammate;});
		int currlv=0;
		int lvmax=0;
		switch(type){
			case ShengChanType.锻造:
				currlv=zhujue.f_duanzao;
				lvmax=maxlv[zhujue.f_duanzao];
				for(int i=0;i<npcList.Count;i++){
					currlv+=npcList[i].f_duanzao;
				}
				if(currlv>lvmax){
					currlv=lvmax;
				}
				break;
			case ShengChanType.裁缝:
				currlv=zhujue.f_caifeng;
				lvmax=maxlv[zhujue.f_caifeng];
				for(int i=0;i<npcList.Count;i++){
					currlv+=npcList[i].f_caifeng;
				}
				if(currlv>lvmax){
					currlv=lvmax;
				}
				break;
			case ShengChanType.炼丹:
				currlv=zhujue.f_liandan;
				lvmax=maxlv[zhujue.f_liandan];
				for(int i=0;i<npcList.Count;i++){
					currlv+=npcList[i].f_liandan;
				}
				if(currlv>lvmax){
					currlv=lvmax;
				}
				break;
		}
		return currlv;
	}

	/// <summary>
	/// Static relays that pass drag events to the live page's ScrollRect.
	/// </summary>
	public static void OnDrag(PointerEventData eventData){
		instance.scroll.OnDrag(eventData);
	}
	public static void OnBeginDrag(PointerEventData eventData){
		instance.scroll.OnBeginDrag(eventData);
	}
	public static void OnEndDrag(PointerEventData eventData){
		instance.scroll.OnEndDrag(eventData);
	}
}
