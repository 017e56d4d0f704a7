/*
 * Lists the player's owned titles as grouped toggles, led by an entry for having no title, and
 * pre-selects the one that matches the protagonist's current title. It also shows the summed
 * attribute bonuses of all owned titles. Each toggle passes its index back to onToggle, which maps
 * it into _ChengHaos, so that list must keep the order Start built the toggles in.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChengHaoWindow : MonoBehaviour
{
    public Transform xiaoguoNode;
    public WindowDetailText xiaoguoPrefab;
    public ToggleGroup chenghaosNode;
    public ChengHaoToggle chenghaoPrefab;
    public ScrollRect scroll;

    /// <summary>
    /// Owned titles in toggle order, so the i-th toggle carries index i into this list.
    /// </summary>
    private List<M_ChengHao> _ChengHaos;
    // Start is called before the first frame update
    void Start()
    {
        _ChengHaos = M_ChengHao.FindEntities(entity=>entity.f_isget);

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        int[] shuxings = new int[4];

        ToggleButton toggle = Instantiate<ChengHaoToggle>(chenghaoPrefab, chenghaosNode.transform);
        toggle.GetComponent<ScrollItem>().SetScroll(scroll);
        // Index -1 marks the no-title entry, and onToggle treats it as clearing the title.
        toggle.init(-1, "<color="+new Color32(150, 150, 150, 255).GetString16()+">无</color>");
        toggle.setGroup(chenghaosNode);
        if(string.IsNullOrEmpty(zhujue.f_chenghao)) {
            toggle.isOn = true;
        }
        for(int i=0; i<_ChengHaos.Count; i++) {
            ChengHaoToggle toggle1 = Instantiate<ChengHaoToggle>(chenghaoPrefab, chenghaosNode.transform);
            toggle1.GetComponent<ScrollItem>().SetScroll(scroll);
            toggle1.init(_ChengHaos[i], i);
            toggle1.setGroup(chenghaosNode);
            // Bonuses are summed per attribute type. For example, two titles of type 1 worth 5 and
            // 3 give shuxings[1] = 8 and one line ending in " +8".
            shuxings[(int)_ChengHaos[i].f_shuxingtype] += _ChengHaos[i].f_value;
            if(_ChengHaos[i].f_name.Equals(zhujue.f_chenghao)) {
                toggle1.isOn = true;
            }
        }

        for(int i=0; i<shuxings.Length; i++) {
            // Types whose sum is zero or negative get no line.
            if(shuxings[i]>0) {
                WindowDetailText text = Instantiate<WindowDetailText>(xiaoguoPrefab, xiaoguoNode);
                text.text = ((ShuXingType)i).ToString() + " +" + shuxings[i];
            }
        }
    }

    public void onToggle(int index) {
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        // -1 comes from the no-title toggle, and any other value indexes _ChengHaos.
        if(index==-1) {
            zhujue.f_chenghao = "";
        }else {
            zhujue.f_chenghao = _ChengHaos[index].f_name;
        }
        DB.Save();
        Top.UpdateTop();
        MuBiaoPage.updateChengHao();
    }

    public void close() {
        gameObject.SetActive(false);
        DestroyImmediate(gameObject);
    }
}
