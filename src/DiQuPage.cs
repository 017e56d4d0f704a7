/*
 * Shows one map location and the NPCs of the area picked inside it. init loads the location's
 * prefab into diquNode. gotoquyu fills npcNode with the area's NPCs and opens a talk with one of
 * them. Static state keeps the last area (_lastQuyu) and a pending jump target (_info) across page
 * rebuilds. isDefaultArea reads that state to say which area counts as the default. The static
 * entry points reach the live page through instance, so they need a page that has already run
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class DiQuPage : MonoBehaviour {

	public Text title;
	public Transform diquNode;
	public Transform npcNode;
	public DiQuNPC npcPrefab;

	private static DiQuPage instance;

	/// <summary>
	/// Area name last opened by GotoQuyu. It is cleared by Init(DiQuInfo), back and Reset, and also
	/// by init when the new location has no area of that name.
	/// </summary>
	private static string _lastQuyu;

	/// <summary>
	/// Pending target set by Init(DiQuInfo). isDefaultArea uses its area until an area is opened,
	/// and gotoquyu uses its npc once and then sets it to null.
	/// </summary>
	private static DiQuInfo _info;

	void Awake(){
		instance=this;
	}

	void OnDestroy(){
		instance=null;
	}

	public static void Init(DiQuInfo info){
		_info=info;
		_lastQuyu=null;
		instance.init(info.diDian);
	}

	/// <summary>
	/// Unlike the other overload, this keeps _lastQuyu, so reopening a location can restore the
	/// previously chosen area.
	/// </summary>
	public static void Init(DiDian diDian){
		instance.init(diDian);
	}

	void init(DiDian diDian){

		// Drops a remembered area that is not among this location's M_Area rows, so isDefaultArea
		// cannot point to an area of another place.
		if(_lastQuyu!=null){
			//判断quyu是否存在
			List<M_Area> areaList=M_Area.FindEntities((M_Area entity) => {return entity.f_didian.Equals(diDian);});
			bool isExist=false;
			foreach(M_Area area in areaList){
				if(area.f_name.Equals(_lastQuyu)){
					isExist=true;
				}
			}
			if(!isExist){
				_lastQuyu=null;
			}
		}

		title.text=diDian.ToString();
		string path="Prefabs/Area/";
		// Maps the location to a prefab name under Resources/Prefabs/Area; a DiDian with no case
		// leaves just the folder path.
		switch(diDian){
			case DiDian.丐帮总坛:path+="GaiBangZongDuo";break;
			case DiDian.光明顶:path+="GuangMingDing";break;
			case DiDian.华山:path+="HuaShan";break;
			case DiDian.大理:path+="DaLi";break;
			case DiDian.姑苏:path+="GuSu";break;
			case DiDian.少室山:path+="ShaoShiShan";break;
			case DiDian.桃花岛:path+="TaoHuaDao";break;
			case DiDian.武当山:path+="WuDangShan";break;
			case DiDian.洛阳:path+="LuoYang";break;
			case DiDian.活死人墓:path+="HuoSiRenMu";break;
			case DiDian.终南山:path+="ZhongNanShan";break;
			case DiDian.缥缈峰:path+="PiaoMiaoFeng";break;
			case DiDian.苗疆:path+="MiaoJiang";break;
			case DiDian.黑木岭:path+="HeiMuYa";break;
			case DiDian.牛家村:path+="CunZhuang";break;
		}
		diquNode.removeAllChildren();
		Instantiate(Resources.Load(path) as GameObject,diquNode);
		GameQuest.ReceiveMsg(new QuestMsg("进入地图",diDian.ToString()));
	}

	public static void GotoQuyu(string quyu){
		instance.gotoquyu(quyu);
	}

	void gotoquyu(string quyu){
		_lastQuyu=quyu;
		npcNode.removeAllChildren();

		// Keeps only this area's NPCs that have not escaped, then sorts them ascending by their
		// JueSeType number.
		List<M_Npc> npcList=M_Npc.FindEntities((M_Npc entity) => {return quyu.Equals(entity.f_area) && !entity.f_isescape;});

		M_Area area=M_Area.FindEntity((M_Area entity) => {return entity.f_name.Equals(quyu);});

		npcList.Sort((x,y) => {return (int)x.f_type-(int)y.f_type;});


		string npcName="";

		// An NPC named in the pending info wins; the info is used once, even when its npc is
		// empty.
		if(_info!=null){

			if(_info.npc.Length>0){
				npcName=_info.npc;
			}
			_info=null;
		}

		if(npcName.Length==0){

			// Otherwise picks the first NPC in sorted order that has one of the listed job types
			// or a non-empty mission1 quest variable.
			for(int i=0;i<npcList.Count;i++){
				if(npcList[i].f_type.Equals(JueSeType.任务NPC橙) || 
					npcList[i].f_type.Equals(JueSeType.任务NPC红) || 
					npcList[i].f_type.Equals(JueSeType.任务互动橙) || 
					npcList[i].f_type.Equals(JueSeType.任务互动红) || 
					npcList[i].f_type.Equals(JueSeType.打扫) || 
					npcList[i].f_type.Equals(JueSeType.挑水) || 
					npcList[i].f_type.Equals(JueSeType.砍柴)){
					npcName=npcList[i].f_name;
					break;
				}else{
					QuestDialogueInfo questDialogueInfo=GameQuest.CheckNPC(npcList[i]);
					if(questDialogueInfo.variables.ContainsKey("mission1")
						&& questDialogueInfo.variables["mission1"].ToString().Length>0){
						npcName=npcList[i].f_name;
						break;
					}
				}
			}
		
		}

		// As a last resort uses the area's f_defaultnpc.
		if(npcName.Length==0 && !string.IsNullOrEmpty(area.f_defaultnpc)){
			npcName=area.f_defaultnpc;
		}
		for(int i=0;i<npcList.Count;i++){
			DiQuNPC diquNPC=Instantiate(npcPrefab,npcNode);
			diquNPC.init(npcList[i]);

			// Matches by name, so every spawned NPC with that name starts talking.
			if(npcList[i].f_name.Equals(npcName)){
				diquNPC.talk();
			}
		}
	}

	public void back(){
		_lastQuyu=null;
		GamePage.Back();
	}

	public static void Reset(){
		_lastQuyu=null;
	}

	public static bool isDefaultArea(M_Area area){
		if(_lastQuyu!=null){
			if(_lastQuyu.Equals(area.f_name)){
				return true;
			}else{
				return false;
			}
		}else{
			if(_info!=null && area.f_name.Equals(_info.area)){
				return true;
			}else{
				return false;
			}
			
		}
		
	}
}


public class DiQuInfo{
	public DiDian diDian;
	public string area;
	public string npc;

	public DiQuInfo(DiDian d,string a,string n){
		diDian=d;
		area=a;
		npc=n;
	}
}
