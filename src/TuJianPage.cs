/*
 * Shows the details of one chain, either a sect or a style, starting with "少林寺" on Start.
 * showLiansuoInfo clears the previous tier rows and loads the M_GLianSuo tiers whose f_menpai or
 * f_fengge name matches. It fills the header and one row per tier, then lists the M_GWuGong
 * techniques tied to that chain and marks those the ZhuJue character has. Clicking a technique
 * opens its detail window through showWuGongDetail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BansheeGz.BGDatabase;
using UnityEngine;
using UnityEngine.UI;

public class TuJianPage : MonoBehaviour
{
    public LianSuoLvDesc lvnode;
    public Image icon;
    public Text desc;
    public Text liansuoName;
    public Transform wugongnode;
    public Item wugong_prefab;

    private static TuJianPage instance;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        showLiansuoInfo("少林寺");
    }

    public void showLiansuoInfo(string name)
    {
        // Tier rows are the lvnode template plus clones; DestroyCopies is called on each so that
        // the rows from the previous chain are cleared before the new tiers are laid out.
        foreach (LianSuoLvDesc node in lvnode.transform.parent.GetComponentsInChildren<LianSuoLvDesc>())
        {
            node.DestroyCopies();
        }
        List<M_GLianSuo> list = M_GLianSuo.FindEntities(x => x.f_menpai.ToString().Equals(name) || x.f_fengge.ToString().Equals(name), null, null);
        // Ascending f_lv puts the lowest tier first; list[0] then supplies the icon, the choice of
        // description and the chain name.
        list.Sort(delegate (M_GLianSuo x, M_GLianSuo y)
        {
            return x.f_lv - y.f_lv;
        });
        Debug.Log(name + "/" + list.Count);

        {
            var spr = Resources.Load("Texture/fengge/" + list[0].f_png, typeof(Sprite)) as Sprite;
            icon.sprite = spr;

            // An f_menpai of 无 marks a style-based chain, so the description speaks of styles and
            // not sects.
            if (list[0].f_menpai.Equals(LianSuo_MP.无))
            {
                desc.text = "学会指定数量此风格的不同武功触发连锁效果。";
            }
            else
            {
                desc.text = "学会指定数量此门派的不同武功触发连锁效果。";
            }

            liansuoName.text = list[0].f_chnname;

            for (int i = 0; i < list.Count; i++)
            {
                // The first tier reuses the template row; each later tier is a clone placed under
                // the same parent and flagged isCopy.
                if (i == 0)
                {
                    LianSuoLvDesc desc = lvnode;
                    desc.lvLabel.text = list[i].f_qty + "";
                    desc.descLabel.text = list[i].f_desc;
                    desc.descLabel.color = new Color32(50, 50, 50, 255);
                }
                else
                {
                    LianSuoLvDesc desc = Instantiate(lvnode, lvnode.transform.parent);
                    desc.isCopy = true;
                    desc.lvLabel.text = list[i].f_qty + "";
                    desc.descLabel.text = list[i].f_desc;
                    desc.descLabel.color = new Color32(50, 50, 50, 255);
                }
            }
        }

        {
            List<M_GWuGong> list2 = new List<M_GWuGong>();
            // Style chains match a technique on either of its two style slots; sect chains match
            // on f_liansuo_mp.
            if (list[0].f_menpai.Equals(LianSuo_MP.无))
            {
                list2 = M_GWuGong.FindEntities(x => x.f_liansuo_fg1.Equals(list[0].f_fengge) || x.f_liansuo_fg2.Equals(list[0].f_fengge), null, null);
            }
            else
            {
                list2 = M_GWuGong.FindEntities(x => x.f_liansuo_mp.Equals(list[0].f_menpai), null, null);
            }
            // Sorted by ascending rarity value; the old technique items are then removed and
            // rebuilt in that order.
            list2.Sort(delegate (M_GWuGong x, M_GWuGong y)
            {
                return (int)x.f_rare - (int)y.f_rare;
            });

            wugongnode.removeAllChildren();
            foreach (M_GWuGong wugong in list2)
            {
                // A technique counts as owned when an M_JSWugong row for "ZhuJue" carries its
                // name, and that flag goes to Item.init.
                M_JSWugong jswugong = M_JSWugong.FindEntity(x => x.f_juesename.Equals("ZhuJue")  && x.f_wugongname.Equals(wugong.f_name));

                Item item = Instantiate(wugong_prefab, wugongnode);
                item.init(wugong, jswugong != null);
                item.setClickFuntion("showWuGongDetail", wugong);
            }
        }
    }

    public void back()
    {
        GamePage.Back();
    }

    public void showWuGongDetail(M_GWuGong wuGong)
    {
        WuGongDetailWindow window = GameWindow.ShowWuGongDetailWindow();
        window.init(wuGong);
        window.showHuoDeFangFa(wuGong);
    }
}
