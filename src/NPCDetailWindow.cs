/*
 * Fills a detail window from one M_Npc record and lets the player switch between three panels.
 * init writes the header texts, the four attributes with signed modifiers and scaled bars, the
 * xiuwei-based skill lines and six JiYi widgets, then shows or hides the rarity badge. It then
 * creates one display-only Item card per M_XingNang row and per M_JSWugong row whose f_juesename
 * equals the NPC's f_name, under the matching scroll content. The show methods toggle the three
 * tab panels, and close removes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class NPCDetailWindow : MonoBehaviour
{
    public Text namelable;
    public Transform touxiangkuang;
    public Text menpailabel;
    public Text gonglilabel;
    public Text mingshenglabel;
    public Text xiayilabel;
    public Text dengjilabel;
    public Item itemPrefab;
    public Transform wugongnode;
    public Transform itemnode;
    public Text lvli;
    public Text gengu;
    public Text tipo;
    public Text shenfa;
    public Text lvli_plus;
    public Text gengu_plus;
    public Text tipo_plus;
    public Text shenfa_plus;
    public RectTransform lvlibar;
    public RectTransform gengubar;
    public RectTransform tipobar;
    public RectTransform shenfabar;
    public Text xiuwei;
    public Text quanzhang;
    public Text daojian;
    public Text qiangbang;
    public Text anqi;
    public Text neigong;
    public JiYi wakuang;
    public JiYi caiyao;
    public JiYi dalie;
    public JiYi duanzao;
    public JiYi liandan;
    public JiYi caifeng;
    public GameObject shuxingtab;
    public GameObject wugongtab;
    public GameObject itemtab;
    public GameObject rareNode;
    public GameObject rarehintbutton;
    public Image rareBack;
    public Text rareLabel;
    public Transform itemContent;
    public Transform wugongContent;
    public ScrollRect xingNangScroll;
    public ScrollRect wuGongScroll;
    /// <summary>
    /// Adds children under touxiangkuang, itemContent and wugongContent without removing existing
    /// ones, so each call on the same instance stacks another face and more cards.
    /// </summary>
    public void init(M_Npc npc)
    {
        namelable.text = npc.f_xing + npc.f_ming;
        // The face prefab is loaded by the path "Prefabs/Face/" plus f_touxiang and parented to
        // touxiangkuang.
        GameObject touxiang = GameObject.Instantiate(Resources.Load("Prefabs/Face/" + npc.f_touxiang), touxiangkuang) as GameObject;

        // A 江湖 NPC shows only its faction text; any other faction gets diwei appended after a
        // space.
        if (npc.f_menpai.Equals(MenPai.江湖))
        {
            menpailabel.text = npc.f_menpai.ToShowString();
        }
        else
        {
            menpailabel.text = npc.f_menpai.ToShowString() + " " + npc.f_diwei.ToShowString();
        }

        gonglilabel.text = npc.f_gongli + " 功力";
        mingshenglabel.text = "名声：" + npc.f_mingsheng;
        xiayilabel.text = "侠义：" + npc.f_xiayi;
        dengjilabel.text = npc.f_dengji.ToShowString();

        lvli.text = npc.f_lvli + "";
        gengu.text = npc.f_gengu + "";
        tipo.text = npc.f_tipo + "";
        shenfa.text = npc.f_shenfa + "";

        // A positive modifier gets an explicit "+" and one color tag, a negative one keeps its own
        // minus sign under a second color, and zero shows blank; e.g. -3 gives
        // "<color=#A0373A>-3</color>". The next three attributes repeat this pattern.
        if (npc.f_lvli_plus > 0)
        {
            lvli_plus.text = "<color=#578454>+" + npc.f_lvli_plus + "</color>";
        }
        else if (npc.f_lvli_plus < 0)
        {
            lvli_plus.text = "<color=#A0373A>" + npc.f_lvli_plus + "</color>";
        }
        else
        {
            lvli_plus.text = "";
        }

        if (npc.f_gengu_plus > 0)
        {
            gengu_plus.text = "<color=#578454>+" + npc.f_gengu_plus + "</color>";
        }
        else if (npc.f_gengu_plus < 0)
        {
            gengu_plus.text = "<color=#A0373A>" + npc.f_gengu_plus + "</color>";
        }
        else
        {
            gengu_plus.text = "";
        }

        if (npc.f_tipo_plus > 0)
        {
            tipo_plus.text = "<color=#578454>+" + npc.f_tipo_plus + "</color>";
        }
        else if (npc.f_tipo_plus < 0)
        {
            tipo_plus.text = "<color=#A0373A>" + npc.f_tipo_plus + "</color>";
        }
        else
        {
            tipo_plus.text = "";
        }

        if (npc.f_shenfa_plus > 0)
        {
            shenfa_plus.text = "<color=#578454>+" + npc.f_shenfa_plus + "</color>";
        }
        else if (npc.f_shenfa_plus < 0)
        {
            shenfa_plus.text = "<color=#A0373A>" + npc.f_shenfa_plus + "</color>";
        }
        else
        {
            shenfa_plus.text = "";
        }

        xiuwei.text = npc.f_xiuwei + "";
        // Each weapon skill is shown as its value over xiuwei, e.g. quanzhang 120 with xiuwei 300
        // gives "120 / 300".
        quanzhang.text = npc.f_quanzhang + " / " + npc.f_xiuwei;
        daojian.text = npc.f_daojian + " / " + npc.f_xiuwei;
        qiangbang.text = npc.f_qiangbang + " / " + npc.f_xiuwei;
        anqi.text = npc.f_anqi + " / " + npc.f_xiuwei;
        neigong.text = npc.f_neigong + " / " + npc.f_xiuwei;

        // Width is linear in the value with the height kept: 999 gives 1090, 500 gives about
        // 545.5, and values above 999 overshoot 1090.
        lvlibar.sizeDelta = new Vector2((npc.f_lvli / 999f) * 1090, lvlibar.sizeDelta.y);
        gengubar.sizeDelta = new Vector2((npc.f_gengu / 999f) * 1090, gengubar.sizeDelta.y);
        tipobar.sizeDelta = new Vector2((npc.f_tipo / 999f) * 1090, tipobar.sizeDelta.y);
        shenfabar.sizeDelta = new Vector2((npc.f_shenfa / 999f) * 1090, shenfabar.sizeDelta.y);

        wakuang.init(npc.f_wakuang);
        caiyao.init(npc.f_caiyao);
        dalie.init(npc.f_dalie);
        duanzao.init(npc.f_duanzao);
        liandan.init(npc.f_liandan);
        caifeng.init(npc.f_caifeng);

        // Only 普通 characters show the rarity badge, and the hint button appears only for 特殊
        // rarity; every other type hides the whole badge node.
        if (npc.f_type.Equals(JueSeType.普通))
        {
            rareLabel.text = npc.f_rare.ToString();
            rareBack.color = npc.f_rare.GetColor();

            if (npc.f_rare.Equals(NPC_Rare.特殊))
            {
                rarehintbutton.SetActive(true);
            }
            else
            {
                rarehintbutton.SetActive(false);
            }
        }
        else
        {
            rareNode.SetActive(false);
            rarehintbutton.SetActive(false);
        }

        // Collects every bag row owned by this NPC by matching f_juesename against f_name.
        List<M_XingNang> itemList = M_XingNang.FindEntities(entity =>
               {
                   return entity.f_juesename.Equals(npc.f_name);
               });

        // Higher rarity values sort first; equal rarities fall back to ascending type. For
        // example, rarity 2 precedes rarity 1, and within one rarity type 0 precedes type 3.
        itemList.Sort((x, y) =>
        {
            if (!x.f_rare.Equals(y.f_rare))
            {
                return (int)y.f_rare - (int)x.f_rare;
            }
            else
            {
                return (int)x.f_type - (int)y.f_type;
            }
        });

        // Cards are scaled to 0.8, linked to xingNangScroll through ScrollItem and made
        // non-interactable so they only display.
        for (int i = 0; i < itemList.Count; i++)
        {
            Item item = GameObject.Instantiate(itemPrefab, itemContent);
            item.init(itemList[i]);
            item.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            item.GetComponent<ScrollItem>().scroll = xingNangScroll;
            item.GetComponent<Button>().interactable = false;
        }

        // Skill rows are matched the same way but not sorted, so they appear in the order
        // FindEntities returns them.
        List<M_JSWugong> wugongList = M_JSWugong.FindEntities(entity =>
        {
            return entity.f_juesename.Equals(npc.f_name);
        });

        for (int i = 0; i < wugongList.Count; i++)
        {
            Item item = GameObject.Instantiate(itemPrefab, wugongContent);
            item.init(wugongList[i]);
            item.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            item.GetComponent<Button>().interactable = false;
            item.GetComponent<ScrollItem>().scroll = wuGongScroll;
        }
    }

    public void close()
    {
        // Deactivating first hides the window at once, then DestroyImmediate removes it together
        // with every card and face created under it.
        gameObject.SetActive(false);
        GameObject.DestroyImmediate(gameObject);
    }

    public void showShuxing(bool isOn)
    {
        // A call with false changes nothing, so only the call with true decides which of the three
        // panels is visible; the two methods below follow the same rule.
        if (isOn)
        {
            shuxingtab.SetActive(true);
            wugongtab.SetActive(false);
            itemtab.SetActive(false);
        }
    }

    public void showWugong(bool isOn)
    {
        if (isOn)
        {
            shuxingtab.SetActive(false);
            wugongtab.SetActive(true);
            itemtab.SetActive(false);
        }
    }

    public void showItem(bool isOn)
    {
        if (isOn)
        {
            shuxingtab.SetActive(false);
            wugongtab.SetActive(false);
            itemtab.SetActive(true);
        }
    }
}
