/*
 * Lets the player pick up to two teammates to join the protagonist in battle, then puts the picks
 * in the battle parameters and loads the battle scene. Start does nothing, so init must be called
 * before use. init fills _duiyouList, the parallel ChuZhanNPC items in _chuZhans and the
 * selection. _selectList holds indices shared by both lists. Teammates picked last time are
 * pre-selected, and ChuZhan writes the new picks back to f_lastchuzhan.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChuZhanWindow : MonoBehaviour
{
    public ChuZhanNPC zhujueNode;
    public ChuZhanNPC duiyouPrefab;
    public Transform duiyounode;
    public Text qtylabel;

    private List<M_Npc> _duiyouList;
    private List<int> _selectList;
    private ScenesParam.BattleInfo _battleInfo;
    private List<ChuZhanNPC> _chuZhans;
    // Start is called before the first frame update
    void Start()
    {
    }

    public void init(ScenesParam.BattleInfo info) {
        {
            M_ZhuJue zj = M_ZhuJue.GetEntity(0);
            zhujueNode.init(zj);
        }
        _battleInfo = info;
        _selectList = new List<int>();
        _duiyouList = M_Npc.FindEntities(entity=>entity.f_isteammate);
        // Sorts descending by f_gongli, because y minus x is positive when y is larger.
        _duiyouList.Sort((x, y)=>y.f_gongli - x.f_gongli);
        _chuZhans = new List<ChuZhanNPC>();
        
        for(int i=0; i<_duiyouList.Count; i++) {
            ChuZhanNPC item = Instantiate<ChuZhanNPC>(duiyouPrefab, duiyounode);
            item.init(_duiyouList[i], i);
            if(_duiyouList[i].f_lastchuzhan && canChuZhan(_duiyouList[i],false)) {
                item.selected = true;
                _selectList.Add(i);
            }
            _chuZhans.Add(item);
        }
        // The +1 counts the protagonist, so the label runs from "1 / 3" to "3 / 3".
        qtylabel.text = (_selectList.Count+1)+" / 3";
    }

    private bool canChuZhan(M_Npc duiyou, bool showhint) {
        return true;
    }

    public void SelectDuiYou(int i) {
        // Clicking a selected teammate removes it, and the remaining picks keep their order.
        if(_selectList.Contains(i)) {
            _selectList.Remove(i);
            _chuZhans[i].selected = false;
        }else {
            if(canChuZhan(_duiyouList[i], true)) {
                // Two teammates plus the protagonist fill all three places, so a third pick only
                // shows a message.
                if(_selectList.Count >= 2) {
                    GameResult.Begin();
                    GameResult.Append("出战人数已满", ResultType.NORMAL);
                }else {
                    _selectList.Add(i);
                    _chuZhans[i].selected = true;
                }

            }
            
        }
        qtylabel.text = (_selectList.Count+1)+" / 3";
    }

    public void ChuZhan() {
        JueSe[] duiyou = new JueSe[_selectList.Count];
        for(int i=0; i<_selectList.Count; i++) {
            // Teammates go in the order of _selectList, which is the click order, not the sorted
            // list order.
            duiyou[i] = new JueSe(_duiyouList[_selectList[i]]);
        }
        // Every teammate's f_lastchuzhan is rewritten, so ones left out are cleared for the next
        // opening.
        for(int i=0; i<_duiyouList.Count; i++) {
            if(_selectList.Contains(i)) {
                _duiyouList[i].f_lastchuzhan = true;
            }else {
                _duiyouList[i].f_lastchuzhan = false;
            }
        }
        ScenesParam.battleParams.duiYou = duiyou;
        LoadScene.Load(Scene.BattleScene);
        gameObject.SetActive(false);
        DestroyImmediate(gameObject);
    }
}
