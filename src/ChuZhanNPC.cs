/*
 * Shows one NPC, or the main character, as a selectable row with name, gongli and portrait;
 * clicking the row sends its index up the hierarchy as SelectDuiYou.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * 出战NPC内容
 */
public class ChuZhanNPC : MonoBehaviour
{
    public Text nameLabel;
    public Text gongliLabel;
    public GameObject selectnode;

    public TouXiangKuang TouXiangKuang;

    private bool _selected;

    /// <summary>
    /// Setting this switches the gongli label between white and dark grey and shows or hides the
    /// selection marker.
    /// </summary>
    public bool selected
    {
        get
        {
            return _selected;
        }
        set
        {
            _selected = value;
            if (_selected)
            {
                gongliLabel.color = Color.white;
            }
            else
            {
                gongliLabel.color = new Color32(50, 50, 50, 255);
            }
            selectnode.SetActive(_selected);
        }
    }

    private int _index;

    public void init(M_Npc npc, int index)
    {
        _index = index;
        nameLabel.text = npc.f_xing + npc.f_ming;
        gongliLabel.text = npc.f_gongli + " 功力";
        TouXiangKuang.init(npc.f_touxiang);
    }

    public void init(M_ZhuJue zhuJue)
    {
        nameLabel.text = zhuJue.f_xing + zhuJue.f_ming;
        gongliLabel.text = zhuJue.f_gongli + " 功力";
        TouXiangKuang.init("ZhuJue");
    }

    /// <summary>
    /// SendMessageUpwards calls SelectDuiYou on this object and its ancestors; rows built with the
    /// M_ZhuJue overload never set _index, so they send 0.
    /// </summary>
    public void click()
    {
        SendMessageUpwards("SelectDuiYou", _index);
    }
}
