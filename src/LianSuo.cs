/*
 * Draws one chain entry from an M_GLianSuo: its icon, a count label, and a row of segment images.
 * The number and widths of the segments depend on f_qtytype. Segments at or beyond f_lv are greyed
 * out. setToggleAction stores the callback that showLianSuoDetail runs when the toggle turns on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LianSuo : MonoBehaviour
{
    public Image icon;
    public Text label;
    public RectTransform node;
    public Sprite disableSpr;


    private Action _action;

    public void init(M_GLianSuo liansuo, int value)
    {
        // Calls the full overload with hasJiChu false.
        init(liansuo, value, false);
    }

    public void init(M_GLianSuo liansuo, int value, bool hasJiChu)
    {
        //显示图片
        Sprite ste = Resources.Load("Texture/fengge/" + liansuo.f_png, typeof(Sprite)) as Sprite;
        icon.sprite = ste;

        /*数值*/
        int close = value;
        // Counts above f_nextqty are capped for every type except LT_1. For example, value 7 with
        // f_nextqty 5 reads 5/5, while LT_1 reads 7/5.
        if (value > liansuo.f_nextqty)
        {
            if (!liansuo.f_qtytype.Equals(LianSuoType.LT_1))
            {
                close = liansuo.f_nextqty;
            }
        }
        label.text = close + "/" + liansuo.f_nextqty;

        /*显示外观*/
        List<RectTransform> lists = new List<RectTransform>();
        lists.Add(node);
        if (liansuo.f_qtytype.Equals(LianSuoType.LT_1) || liansuo.f_qtytype.Equals(LianSuoType.LT_1))
        {
            node.sizeDelta = new Vector2(50f, node.sizeDelta.y);
        }
        else if (liansuo.f_qtytype.Equals(LianSuoType.LT_12) || liansuo.f_qtytype.Equals(LianSuoType.LT_24) || liansuo.f_qtytype.Equals(LianSuoType.LT_36) || liansuo.f_qtytype.Equals(LianSuoType.LT_48))
        {
            node.sizeDelta = new Vector2(25f, node.sizeDelta.y);
            // Clones are made after the resize, so they inherit the new width. Each init call adds
            // more clones under node's parent.
            lists.Add(Instantiate(node, node.parent));
        }
        else if (liansuo.f_qtytype.Equals(LianSuoType.LT_246) || liansuo.f_qtytype.Equals(LianSuoType.LT_369))
        {
            node.sizeDelta = new Vector2(16f, node.sizeDelta.y);
            lists.Add(Instantiate(node, node.parent));
            lists.Add(Instantiate(node, node.parent));
        }
        else if (liansuo.f_qtytype.Equals(LianSuoType.LT_23))
        {
            // Two unequal segments: the original is 36 wide and the clone is 18.
            node.sizeDelta = new Vector2(36f, node.sizeDelta.y);
            RectTransform copyNode = Instantiate(node, node.parent);
            copyNode.sizeDelta = new Vector2(18f, copyNode.sizeDelta.y);
            lists.Add(copyNode);
        }
        else if (liansuo.f_qtytype.Equals(LianSuoType.LT_35))
        {
            node.sizeDelta = new Vector2(33f, node.sizeDelta.y);
            RectTransform copyNode = Instantiate(node, node.parent);
            copyNode.sizeDelta = new Vector2(22f, copyNode.sizeDelta.y);
            lists.Add(copyNode);
        }

        // Any type not listed above keeps a single node at its existing width. For the
        // multi-segment types, segments from index f_lv onward get disableSpr; for example, LT_246
        // at f_lv 1 greys segments 1 and 2.
        if (!liansuo.f_qtytype.Equals(LianSuoType.LT_1))
        {
            for (int i = liansuo.f_lv; i < lists.Count; i++)
            {
                lists[i].GetComponent<Image>().sprite = disableSpr;
            }
        }
        else
        {
            // For LT_1, the single segment is greyed and the label turns red when value exceeds
            // f_qty, unless hasJiChu is true.
            if (value > liansuo.f_qty && !hasJiChu)
            {
                lists[0].GetComponent<Image>().sprite = disableSpr;
                label.color = Color.red;
            }
        }
    }

    public void setToggleAction(Action action)
    {
        _action = action;
    }

    public void showLianSuoDetail(bool isOn)
    {
        // Switching the toggle off does nothing. Switching it on plays the button sound and calls
        // the stored action, which must already be set.
        if (isOn)
        {
            SE.Button.Play();
            _action.Invoke();
        }
    }
}
