/*
 * Lists every M_Npc flagged f_isteammate as a DuiYouOption under content when the page wakes, and
 * shows their count over a fixed 6. The static UpdateCount refreshes only the label and does
 * nothing while no page exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DuiYouPage : MonoBehaviour {

	public Transform content;
	public Text qtyLabel;
	public DuiYouOption duiyouPrefab;
	private static DuiYouPage instance;

	void Awake(){
		instance=this;

		init();
	}

	void OnDestroy(){
		instance=null;
	}

	void init(){

		content.removeAllChildren();
		List<M_Npc> npcList=M_Npc.FindEntities((M_Npc entity) => {return entity.f_isteammate;});
		for(int i=0;i<npcList.Count;i++){
			DuiYouOption duiyouOption=Instantiate(duiyouPrefab,content);
			duiyouOption.init(npcList[i]);
		}
		qtyLabel.text=npcList.Count+"/6";
	}


	public static void UpdateCount(){
		if(instance!=null){
			List<M_Npc> npcList=M_Npc.FindEntities((M_Npc entity) => {return entity.f_isteammate;});
			instance.qtyLabel.text=npcList.Count+"/6";
		}
	}

	public void back(){
		GamePage.Back();
	}
}
