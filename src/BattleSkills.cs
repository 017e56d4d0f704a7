/*
 * Builds and maintains a scrolling row of skill buttons for the lead fighter in battle. initLayer
 * creates the buttons, sorts them and disables them. sortButtons reorders and refreshes them from
 * the fighter's current zhenqi and weapon, and zhuJueAction and updateRoundingSkill run it again.
 * Paging slides the container 167 units per step and toggles the arrow buttons, while selection
 * lights one button and reports its skill upward.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class BattleSkills : MonoBehaviour {
	
	public GameObject button_pre;
	public GameObject button_next;
	
	public Transform zhaoshi_node;
	public GameObject zhaoShiPrafab;
	
	List<ZhaoShiButton> _buttons;
	
	int selectIndex;
	int firstIndex;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void initLayer(BattleJueSe zhujue){
		selectIndex = 0;
		firstIndex = 0;
		
		// At least five buttons are always built; slots past the fighter's skills get a null
		// skill, so a fighter with three skills still fills five slots.
		int length = Mathf.Max (zhujue.zhaoshi.Length,5);
		
		_buttons = new List<ZhaoShiButton>();
		
		for (int i = 0; i < length; i++) {
			GameObject go = Instantiate(zhaoShiPrafab,zhaoshi_node);
			
			ZhaoShi sp = null;
			if(i < zhujue.zhaoshi.Length){
				sp = zhujue.zhaoshi[i];
			}
			
			ZhaoShiButton button = go.GetComponent<ZhaoShiButton>();
			button.init(sp);
			
			_buttons.Add(button);
		}
		
		sortButtons (zhujue);
		
		checkPreNext();

        startRound();
	}
	
	public void previousZhaoShi(){
		firstIndex--;
		// The row slides left 167 units per step, so firstIndex 2 moves it to -334 over 0.1
		// seconds.
		zhaoshi_node.transform.DOLocalMoveX(-167 * firstIndex,0.1f);
		
		checkPreNext();
	}
	
	public void nextZhaoShi(){
		firstIndex++;
		zhaoshi_node.transform.DOLocalMoveX(-167 * firstIndex,0.1f);
		
		checkPreNext();
	}
	
	public void selectZhaoShi(int index){
		selectIndex = index;
		
		for(int i=0;i<_buttons.Count;i++){
			_buttons[i].showHideLight(false);
		}
		
		_buttons[selectIndex].showHideLight(true);
		
		// Ancestor objects receive the chosen skill through a selectZhaoShiFin message.
		gameObject.SendMessageUpwards("selectZhaoShiFin",_buttons[selectIndex].zhaoShi);
	}

    /// <summary>
    /// Resets every button to disabled and unlit; initLayer and updateRoundingSkill both end here.
    /// </summary>
    public void startRound()
    {
        for(int i = 0;i<_buttons.Count;i++){
            _buttons[i].setEnabled(false);
            _buttons[i].showHideLight(false);
        }
    }

    public void disableAllSkill()
    {
        for (int i = 0; i < _buttons.Count; i++)
        {
            _buttons[i].setEnabled(false);
        }
    }

	void checkPreNext(){
		
		if(firstIndex > 0){
			button_pre.SetActive(true);
		}
		else{
			button_pre.SetActive(false);
		}
		
		// Five slots are visible, so with seven buttons the next arrow shows only while firstIndex
		// is below 2.
		if(firstIndex < (_buttons.Count - 5)){
			button_next.SetActive(true);
		}
		else{
			button_next.SetActive(false);
		}
	}

	// Sort zhaoshi
	void sortButtons(BattleJueSe zhujue){
		int zhenqi = zhujue.zhenqi;
		
		// The order is 普通 rarity first, cost -1 last, weapon-compatible before incompatible,
		// usable before unusable, then higher rarity and higher cost first.
		_buttons.Sort( delegate(ZhaoShiButton x, ZhaoShiButton y) {
			if(x.rare == ZhaoShiRare.普通){
				return y.rare == ZhaoShiRare.普通 ? 0 : -1;
			}
			else if(y.rare == ZhaoShiRare.普通){
				return 1;
			}
			else if (x.cost == -1) {
				return y.cost == -1 ? 0 : 1;
			}
			else if (y.cost == -1) {
				return -1;
			}
			else if(canUseWeapon(zhujue.bingqi,x.bingQi) != canUseWeapon(zhujue.bingqi,y.bingQi)){
				if(!canUseWeapon(zhujue.bingqi,x.bingQi)){
					return 1;
				}
				else if(!canUseWeapon(zhujue.bingqi,y.bingQi)){
					return -1;
				}
			}
			//can use :  -1
			if(canUse(x.cost,zhenqi,zhujue.bingqi,x.bingQi) && !canUse(y.cost,zhenqi,zhujue.bingqi,y.bingQi)){
				return -1;
			}
			else if(!canUse(x.cost,zhenqi,zhujue.bingqi,x.bingQi) && canUse(y.cost,zhenqi,zhujue.bingqi,y.bingQi)){
				return 1;
			}
			else if(x.rare != y.rare){
				return y.rare.CompareTo(x.rare);
			}
			else {
				return y.cost.CompareTo(x.cost);
			}
		});
		
		for(int j=0;j<_buttons.Count;j++){
			// Each button receives its new position and whether it can be used now.
			_buttons[j].updateButton(j,canUse(_buttons[j].cost,zhenqi,zhujue.bingqi,_buttons[j].bingQi));
		}
	}
	
	bool canUse(int cost, int zhenqi, BingQiType zhujueType, BingQiType zhaoshiType){
		// Cost -1 marks a skill as unusable; otherwise, for example, cost 30 against zhenqi 20
		// also fails.
		if(cost != -1 && zhenqi >= cost && canUseWeapon(zhujueType,zhaoshiType)){
			return true;
		}
		else{
			return false;
		}
	}
	
	bool canUseWeapon(BingQiType zhujueType, BingQiType zhaoshiType){
		bool result = false;
		// 内功 skills fit any weapon, and other skills need the same type as the fighter's weapon.
		if(zhaoshiType == BingQiType.内功 || zhaoshiType == zhujueType){
			result = true;
		}
		return result;
	}
	
	public void zhuJueAction(BattleJueSe zhujue)
    {
		sortButtons(zhujue);
		
		for(int i = 0;i<_buttons.Count;i++){
			_buttons[i].showHideLight(false);
		}
    }
	
	public void updateRoundingSkill(BattleJueSe zhujue){
		sortButtons(zhujue);

        startRound();
	}
}
