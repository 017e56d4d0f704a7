/*
 * A Unity UI panel that shows one martial-art entry, filling its text, icons and rows from static
 * table lookups on M_GWuGong, M_GWuGongDetail and M_GLianSuo. One init overload renders a
 * character's learned instance at its current level. The other renders a table entry at its
 * level-9 row and hides the training section. showXiuLianInfo fills the training section with
 * progress bars, breakpoint markers and stat bonuses, and UpdateInfo redraws the level-dependent
 * parts after a change. The button handlers run callbacks stored earlier by showXiuLianButton and
 * showYiWangButton, and close advances GameTutor before destroying the window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

/// <summary>
/// Public fields are serialized by Unity and used without null checks, so every one that a called
/// method touches must be assigned on the prefab.
/// </summary>
public class WuGongDetailWindow : MonoBehaviour
{
    public Text nameLable;
    public Image rare;
    public Image icon;
    public Image lightimg;
    public Text typelable;
    public Text jingjieLabel;
    public Transform liansuoNode;
    public Image liansuoPrefab;
    public Transform detailnode;
    public WindowDetailText detailTextPrefab;
    public GameObject xiuliannode;
    public Text expLabel;
    public RectTransform expbar;
    public RectTransform disablebar;
    /// <summary>
    /// The breakpoint loop indexes entries 0 to 2, so at least three entries are required; only the
    /// parents of entries 0 and 1 are repositioned, and entry 2's parent keeps its laid-out
    /// position.
    /// </summary>
    public Text[] pointTexts;
    public Transform xiulianxiaoguonode;
    public GameObject xiulianButton;
    public GameObject yiwangButton;
    public GameObject hint;
    /// <summary>
    /// Indexed by the integer value of the rarity enum, so it needs one sprite for every rarity
    /// value that can occur.
    /// </summary>
    public Sprite[] rares;
    public Sprite neigongIcon;
    public GameObject tujiannode;
    public Text huodelabel;
    public Text xisuidanlabel;
    public Text yiwanglabel;

    /// <summary>
    /// Set by showXiuLianButton and invoked by xiulian; invoking it before it has been set throws a
    /// NullReferenceException.
    /// </summary>
    System.Action _action;
    /// <summary>
    /// Set by showYiWangButton and invoked by yiwang, which then closes the window.
    /// </summary>
    System.Action _yiwangAction;

    /// <summary>
    /// The static row is matched by name and the detail row by name plus current level, so power,
    /// buff layers, HP and qi rate reflect the character's progress. This method adds children to
    /// liansuoNode and detailnode without clearing them, so each window instance should get only
    /// one init call.
    /// </summary>
    public void init(M_JSWugong wugong)
    {
        M_GWuGong gwugong = M_GWuGong.FindEntity(delegate (M_GWuGong entity)
        {
            return entity.f_name.Equals(wugong.f_wugongname);
        });
        M_GWuGongDetail detail = M_GWuGongDetail.FindEntity(delegate (M_GWuGongDetail entity) {
            return entity.f_wugongname.Equals(wugong.f_wugongname) && entity.f_lv.Equals(wugong.f_currentlv);
        });
        // Works only while the rarity enum values stay within the bounds of the rares array.
        rare.sprite = rares[(int)gwugong.f_rare];

        M_GLianSuo liansuo;
        Sprite lianSuoPng;




        // Any type without its own case, including 内功, falls through to the neigong icon.
        switch (gwugong.f_type)
        {
            case BingQiType.拳: icon.sprite = Resources.Load("Texture/item/wg_quan01", typeof(Sprite)) as Sprite; break;
            case BingQiType.刀: icon.sprite = Resources.Load("Texture/item/wg_dao01", typeof(Sprite)) as Sprite; break;
            case BingQiType.剑: icon.sprite = Resources.Load("Texture/item/wg_jian01", typeof(Sprite)) as Sprite; break;
            case BingQiType.枪: icon.sprite = Resources.Load("Texture/item/wg_qiang01", typeof(Sprite)) as Sprite; break;
            case BingQiType.棍: icon.sprite = Resources.Load("Texture/item/wg_gun01", typeof(Sprite)) as Sprite; break;
            case BingQiType.暗器: icon.sprite = Resources.Load("Texture/item/wg_anqi01", typeof(Sprite)) as Sprite; break;
            default: icon.sprite = Resources.Load("Texture/item/wg_neigong01", typeof(Sprite)) as Sprite; break;
        }

        // Uses the instance's own f_wugongtype rather than the table's f_type, which the other
        // overload uses.
        typelable.text = wugongTypeString(wugong.f_wugongtype);
        nameLable.text = gwugong.f_chnname;
        nameLable.color = gwugong.f_rare.getRareTextColor();
        // Shows current level and cap, e.g. currentlv 4 and maxlv 7 give 第四重（七）; getChnNum limits
        // both values to the range 0 to 10.
        jingjieLabel.text = "第" + getChnNum(wugong.f_currentlv) + "重（" + getChnNum(wugong.f_maxlv) + "）";
        lightimg.color = gwugong.f_rare.getRareColor();

        // The first link icon is matched on sect (f_menpai) and the second on style (f_fengge);
        // each icon is a fresh prefab instance under liansuoNode, so their order is the order of
        // the sibling icons.
        Image imgMenpai = GameObject.Instantiate<Image>(liansuoPrefab, liansuoNode);
        liansuo = M_GLianSuo.FindEntity(delegate (M_GLianSuo entity)
        {
            return entity.f_menpai.Equals(wugong.f_liansuo_mp);
        });
        lianSuoPng = Resources.Load("Texture/fengge/" + liansuo.f_png, typeof(Sprite)) as Sprite;
        imgMenpai.sprite = lianSuoPng;

        Image imgFengge1 = GameObject.Instantiate<Image>(liansuoPrefab, liansuoNode);
        liansuo = M_GLianSuo.FindEntity(delegate (M_GLianSuo entity)
        {
            return entity.f_fengge.Equals(wugong.f_liansuo_fg1);
        });
        lianSuoPng = Resources.Load("Texture/fengge/" + liansuo.f_png, typeof(Sprite)) as Sprite;
        imgFengge1.sprite = lianSuoPng;

        // The second style slot is optional, and 无 means that no third icon is created.
        if(!wugong.f_liansuo_fg2.Equals(LianSuo_FG.无))
        {
            Image imgFengge2 = GameObject.Instantiate<Image>(liansuoPrefab, liansuoNode);
            liansuo = M_GLianSuo.FindEntity(delegate (M_GLianSuo entity)
            {
                return entity.f_fengge.Equals(wugong.f_liansuo_fg2);
            });
            lianSuoPng = Resources.Load("Texture/fengge/" + liansuo.f_png, typeof(Sprite)) as Sprite;
            imgFengge2.sprite = lianSuoPng;
        }
        // Non-内功 entries list power, qi cost and buffs, while 内功 entries list passives instead.
        if (!gwugong.f_type.Equals(BingQiType.内功))
        {
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "招式威力：" + detail.f_weili;
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "消耗真气：" + gwugong.f_cost;
            // The buff line appears only when buff1 is set, and buff2 and buff3 are appended only
            // inside that branch, so they are never shown on their own; getBuffStr supplies the
            // leading space between them.
            if (!gwugong.f_buff1.Equals(BuffType.NO))
            {
                string s = "特殊效果：";
                s += getBuffStr(gwugong.f_buff1, detail.f_b1value);
                if (!gwugong.f_buff2.Equals(BuffType.NO))
                {
                    s += getBuffStr(gwugong.f_buff2, detail.f_b2value);
                }
                if (!gwugong.f_buff3.Equals(BuffType.NO))
                {
                    s += getBuffStr(gwugong.f_buff3, detail.f_b3value);
                }
                GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = s;
            }
        }
        else
        {
            // The first passive row is optional and described by the level's f_b1value, while the
            // HP and qi-rate rows are added for every 内功 entry.
            if (!gwugong.f_beidong1.Equals(BeiDongType.NO))
            {
                GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "<color=#b95f34>" + gwugong.f_beidong1.GetDesc(detail.f_b1value) + "</color>";
            }
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "<color=#4e8cbf>唯一被动-内丹 ： </color>体力值 +" + detail.f_hp;
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "<color=#4e8cbf>唯一被动-行脉 ： </color>真气增加速度 +" + detail.f_zhenqiup + "%";
        }
    }

    /// <summary>
    /// Preview of a table entry with no learned instance: it reads the detail row at level 9, shows
    /// the level without a cap in parentheses, and hides the training section.
    /// </summary>
    public void init(M_GWuGong gWuGong)
    {
        M_GWuGongDetail detail = M_GWuGongDetail.FindEntity(delegate (M_GWuGongDetail entity) {
            // Only the row whose f_lv equals 9 is matched, so power, buff layers and passives
            // shown here come from that row.
            return entity.f_wugongname.Equals(gWuGong.f_name) && entity.f_lv.Equals(9);
        });
        rare.sprite = rares[(int)gWuGong.f_rare];

        M_GLianSuo liansuo;
        Sprite lianSuoPng;

        switch (gWuGong.f_type)
        {
            case BingQiType.拳: icon.sprite = Resources.Load("Texture/item/wg_quan01", typeof(Sprite)) as Sprite; break;
            case BingQiType.刀: icon.sprite = Resources.Load("Texture/item/wg_dao01", typeof(Sprite)) as Sprite; break;
            case BingQiType.剑: icon.sprite = Resources.Load("Texture/item/wg_jian01", typeof(Sprite)) as Sprite; break;
            case BingQiType.枪: icon.sprite = Resources.Load("Texture/item/wg_qiang01", typeof(Sprite)) as Sprite; break;
            case BingQiType.棍: icon.sprite = Resources.Load("Texture/item/wg_gun01", typeof(Sprite)) as Sprite; break;
            case BingQiType.暗器: icon.sprite = Resources.Load("Texture/item/wg_anqi01", typeof(Sprite)) as Sprite; break;
            default: icon.sprite = Resources.Load("Texture/item/wg_neigong01", typeof(Sprite)) as Sprite; break;
        }

        // Uses the table's f_type, so the text follows the weapon type of the entry.
        typelable.text = wugongTypeString(gWuGong.f_type);
        nameLable.text = gWuGong.f_chnname;
        nameLable.color = gWuGong.f_rare.getRareTextColor();
        // Shows 第九重 when the level-9 row is found, since getChnNum receives that row's f_lv.
        jingjieLabel.text = "第" + getChnNum(detail.f_lv) + "重";
        lightimg.color = gWuGong.f_rare.getRareColor();

        Image imgMenpai = GameObject.Instantiate<Image>(liansuoPrefab, liansuoNode);
        liansuo = M_GLianSuo.FindEntity(delegate (M_GLianSuo entity)
        {
            return entity.f_menpai.Equals(gWuGong.f_liansuo_mp);
        });
        lianSuoPng = Resources.Load("Texture/fengge/" + liansuo.f_png, typeof(Sprite)) as Sprite;
        imgMenpai.sprite = lianSuoPng;

        Image imgFengge1 = GameObject.Instantiate<Image>(liansuoPrefab, liansuoNode);
        liansuo = M_GLianSuo.FindEntity(delegate (M_GLianSuo entity)
        {
            return entity.f_fengge.Equals(gWuGong.f_liansuo_fg1);
        });
        lianSuoPng = Resources.Load("Texture/fengge/" + liansuo.f_png, typeof(Sprite)) as Sprite;
        imgFengge1.sprite = lianSuoPng;

        if (!gWuGong.f_liansuo_fg2.Equals(LianSuo_FG.无))
        {
            Image imgFengge2 = GameObject.Instantiate<Image>(liansuoPrefab, liansuoNode);
            liansuo = M_GLianSuo.FindEntity(delegate (M_GLianSuo entity)
            {
                return entity.f_fengge.Equals(gWuGong.f_liansuo_fg2);
            });
            lianSuoPng = Resources.Load("Texture/fengge/" + liansuo.f_png, typeof(Sprite)) as Sprite;
            imgFengge2.sprite = lianSuoPng;
        }
        if (!gWuGong.f_type.Equals(BingQiType.内功))
        {
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "招式威力：" + detail.f_weili;
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "消耗真气：" + gWuGong.f_cost;
            if (!gWuGong.f_buff1.Equals(BuffType.NO))
            {
                string s = "特殊效果：";
                s += getBuffStr(gWuGong.f_buff1, detail.f_b1value);
                if (!gWuGong.f_buff2.Equals(BuffType.NO))
                {
                    s += getBuffStr(gWuGong.f_buff2, detail.f_b2value);
                }
                if (!gWuGong.f_buff3.Equals(BuffType.NO))
                {
                    s += getBuffStr(gWuGong.f_buff3, detail.f_b3value);
                }
                GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = s;
            }
        }
        else
        {
            if (!gWuGong.f_beidong1.Equals(BeiDongType.NO))
            {
                GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "<color=#b95f34>" + gWuGong.f_beidong1.GetDesc(detail.f_b1value) + "</color>";
            }
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "<color=#4e8cbf>唯一被动-内丹 ： </color>体力值 +" + detail.f_hp;
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "<color=#4e8cbf>唯一被动-行脉 ： </color>真气增加速度 +" + detail.f_zhenqiup + "%";
        }

        // Hidden because the preview has no exp or level progress to show.
        xiuliannode.gameObject.SetActive(false);
    }

    /// <summary>
    /// Turns on the catalogue section and shows the acquisition text from the table row, closed
    /// with a full stop.
    /// </summary>
    public void showHuoDeFangFa(M_GWuGong gWuGong)
    {
        tujiannode.SetActive(true);
        huodelabel.text = "入手方法：" + gWuGong.f_huodefangfa + "。";
    }

    /// <summary>
    /// Shows the training section for a learned entry, with cumulative progress measured across all
    /// of its levels.
    /// </summary>
    public void showXiuLianInfo(M_JSWugong wugong)
    {
        xiuliannode.gameObject.SetActive(true);

        M_GWuGongDetail detail = M_GWuGongDetail.FindEntity(delegate (M_GWuGongDetail entity) {
            return entity.f_wugongname.Equals(wugong.f_wugongname) && entity.f_lv.Equals(wugong.f_currentlv);
        });

        // Cumulative progress is the exp inside the current level plus the full f_maxexp of every
        // lower level, e.g. with levels 1 to 3 needing 100, 200 and 300, currentlv 2 and
        // currentexp 50 give 50 + 100 = 150.
        int currentweili = wugong.f_currentexp;//当前威力值
        List<M_GWuGongDetail> details = M_GWuGongDetail.FindEntities(delegate (M_GWuGongDetail entity) {
            return entity.f_wugongname.Equals(wugong.f_wugongname) && entity.f_lv < wugong.f_currentlv;
        });
        if (details.Count > 0)
        {
            foreach (M_GWuGongDetail d in details)
            {
                currentweili += d.f_maxexp;
            }
        }
        // The reachable total sums f_maxexp below the cap; in the same example with maxlv 3 it is
        // 100 + 200 = 300, so the label reads 150 / 300.
        int maxweili = 0;//最大威力值
        details = M_GWuGongDetail.FindEntities(delegate (M_GWuGongDetail entity) {
            return entity.f_wugongname.Equals(wugong.f_wugongname) && entity.f_lv < wugong.f_maxlv;
        });
        if (details.Count > 0)
        {
            foreach (M_GWuGongDetail d in details)
            {
                maxweili += d.f_maxexp;
            }
        }
        expLabel.text = currentweili + " / " + maxweili;

        //威力值文本
        int allweili = 0;
        // allweili is the sum over all of the entry's levels; point1 is the cumulative exp for
        // levels below 3 and point2 for levels below 6, which place the first two breakpoint
        // markers.
        details = M_GWuGongDetail.FindEntities(delegate (M_GWuGongDetail entity) {
            return entity.f_wugongname.Equals(wugong.f_wugongname);
        });
        details.Sort(delegate (M_GWuGongDetail x, M_GWuGongDetail y) {
            return x.f_lv - y.f_lv;
        });
        int point1 = 0;
        int point2 = 0;
        // With no rows, allweili stays 0 and the float divisions below yield NaN or infinity.
        if (details.Count > 0)
        {
            for (int i = 0; i < details.Count; i++)
            {
                allweili += details[i].f_maxexp;
                if (details[i].f_lv < 3)
                {
                    point1 += details[i].f_maxexp;
                }
                if (details[i].f_lv < 6)
                {
                    point2 += details[i].f_maxexp;
                }
            }
        }
        // Bar widths are scaled to 1090 units; in the example allweili is 600, so the progress bar
        // is 150 / 600 * 1090 = 272.5 wide.
        expbar.sizeDelta = new Vector2((float)currentweili / allweili * 1090f, expbar.sizeDelta.y);
        // The disabled bar covers the part beyond the cap, (600 - 300) / 600 * 1090 = 545, and
        // takes its height from expbar.
        disablebar.sizeDelta = new Vector2((float)(allweili - maxweili) / allweili * 1090f, expbar.sizeDelta.y);
        // Markers use a scale of 545, half the bar scale, e.g. point1 = 300 puts marker 0 at 300 /
        // 600 * 545 = 272.5.
        pointTexts[0].transform.parent.transform.localPosition = new Vector3((float)point1 / allweili * 545f, 0, 0);
        pointTexts[1].transform.parent.transform.localPosition = new Vector3((float)point2 / allweili * 545f, 0, 0);


        //突破点文本
        for (int i = 0; i < 3; i++)
        {
            // Marker i stands for level 3 * (i + 1): white once reached, grey if reachable within
            // the cap, and hidden otherwise. For example, currentlv 4 and maxlv 7 give marker 0
            // white, marker 1 grey and marker 2 hidden.
            if (wugong.f_currentlv >= 3 * (i + 1))
            {
                pointTexts[i].color = new Color32(255, 255, 255, 255);
                pointTexts[i].transform.parent.gameObject.SetActive(true);
            }
            else if (wugong.f_maxlv >= 3 * (i + 1))
            {
                pointTexts[i].color = new Color32(150, 150, 150, 255);
                pointTexts[i].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                pointTexts[i].transform.parent.gameObject.SetActive(false);
            }
        }

        //更新修炼效果说明
        if (detail.f_xiulian_lvli > 0)
        {
            // Only positive stat bonuses of the current-level row get rows; xiulianxiaoguonode is
            // neither cleared here nor in UpdateInfo, so further calls add more rows beside these.
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, xiulianxiaoguonode).text = "膂力 +" + detail.f_xiulian_lvli;
        }
        if (detail.f_xiulian_gengu > 0)
        {
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, xiulianxiaoguonode).text = "根骨 +" + detail.f_xiulian_gengu;
        }
        if (detail.f_xiulian_tipo > 0)
        {
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, xiulianxiaoguonode).text = "体魄 +" + detail.f_xiulian_tipo;
        }
        if (detail.f_xiulian_shenfa > 0)
        {
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, xiulianxiaoguonode).text = "身法 +" + detail.f_xiulian_shenfa;
        }
    }

    /// <summary>
    /// Stores the callback for xiulian and shows the training button in the given interactable
    /// state, together with the hint.
    /// </summary>
    public void showXiuLianButton(Action action, bool interatable)
    {
        _action = action;
        xiulianButton.SetActive(true);
        xiulianButton.GetComponent<Button>().interactable = interatable;
        hint.SetActive(true);
    }

    /// <summary>
    /// Stores the callback for yiwang and sets the description text and the button caption before
    /// showing the button.
    /// </summary>
    public void showYiWangButton(Action action, string text,string buttontext)
    {
        _yiwangAction = action;
        xisuidanlabel.text = text;
        yiwanglabel.text = buttontext;
        yiwangButton.SetActive(true);
    }

    /// <summary>
    /// GameTutor.Next runs first, then the window is deactivated and destroyed at once, so no field
    /// of this component should be used after close returns.
    /// </summary>
    public void close()
    {
        GameTutor.Next();
        this.gameObject.SetActive(false);
        DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// Runs the stored training callback and leaves the window open; refreshing the view is left to
    /// the callback or a later UpdateInfo call.
    /// </summary>
    public void xiulian()
    {
        _action();
    }

    /// <summary>
    /// Runs the stored callback first and then closes, so the tutor advances and the window is
    /// destroyed after every use of this button.
    /// </summary>
    public void yiwang()
    {
        _yiwangAction();
        close();
    }

    /// <summary>
    /// Refreshes the level text, detail rows, progress label, bars and markers for the instance's
    /// new state, and disables training at the cap. The header icons, link icons, name and
    /// stat-bonus rows are left as they are.
    /// </summary>
    public void UpdateInfo(M_JSWugong wugong)
    {
        jingjieLabel.text = "第" + getChnNum(wugong.f_currentlv) + "重（" + getChnNum(wugong.f_maxlv) + "）";
        M_GWuGong gwugong = M_GWuGong.FindEntity(delegate (M_GWuGong entity)
        {
            return entity.f_name.Equals(wugong.f_wugongname);
        });
        M_GWuGongDetail detail = M_GWuGongDetail.FindEntity(delegate (M_GWuGongDetail entity) {
            return entity.f_wugongname.Equals(wugong.f_wugongname) && entity.f_lv.Equals(wugong.f_currentlv);
        });
        // Called before the rows below are rebuilt, which would otherwise sit beside the rows
        // created by init.
        detailnode.removeAllChildren();
        if (!gwugong.f_type.Equals(BingQiType.内功))
        {
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "招式威力：" + detail.f_weili;
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "消耗真气：" + gwugong.f_cost;
            if (!gwugong.f_buff1.Equals(BuffType.NO))
            {
                string s = "特殊效果：";
                s += getBuffStr(gwugong.f_buff1, detail.f_b1value);
                if (!gwugong.f_buff2.Equals(BuffType.NO))
                {
                    s += getBuffStr(gwugong.f_buff2, detail.f_b2value);
                }
                if (!gwugong.f_buff3.Equals(BuffType.NO))
                {
                    s += getBuffStr(gwugong.f_buff3, detail.f_b3value);
                }
                GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = s;
            }
        }
        else
        {
            if (!gwugong.f_beidong1.Equals(BeiDongType.NO))
            {
                GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "<color=#b95f34>" + gwugong.f_beidong1.GetDesc(detail.f_b1value) + "</color>";
            }
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "<color=#4e8cbf>唯一被动-内丹 ： </color>体力值 +" + detail.f_hp;
            GameObject.Instantiate<WindowDetailText>(detailTextPrefab, detailnode).text = "<color=#4e8cbf>唯一被动-行脉 ： </color>真气增加速度 +" + detail.f_zhenqiup + "%";
        }

        int currentweili = wugong.f_currentexp;//当前威力值
        List<M_GWuGongDetail> details = M_GWuGongDetail.FindEntities(delegate (M_GWuGongDetail entity) {
            return entity.f_wugongname.Equals(wugong.f_wugongname) && entity.f_lv < wugong.f_currentlv;
        });
        if (details.Count > 0)
        {
            foreach (M_GWuGongDetail d in details)
            {
                currentweili += d.f_maxexp;
            }
        }
        int maxweili = 0;//最大威力值
        details = M_GWuGongDetail.FindEntities(delegate (M_GWuGongDetail entity) {
            return entity.f_wugongname.Equals(wugong.f_wugongname) && entity.f_lv < wugong.f_maxlv;
        });
        if (details.Count > 0)
        {
            foreach (M_GWuGongDetail d in details)
            {
                maxweili += d.f_maxexp;
            }
        }
        expLabel.text = currentweili + " / " + maxweili;

        //威力值文本
        int allweili = 0;
        details = M_GWuGongDetail.FindEntities(delegate (M_GWuGongDetail entity) {
            return entity.f_wugongname.Equals(wugong.f_wugongname);
        });
        details.Sort(delegate (M_GWuGongDetail x, M_GWuGongDetail y) {
            return x.f_lv - y.f_lv;
        });
        int point1 = 0;
        int point2 = 0;
        if (details.Count > 0)
        {
            for (int i = 0; i < details.Count; i++)
            {
                allweili += details[i].f_maxexp;
                if(details[i].f_lv < 3)
                {
                    point1 += details[i].f_maxexp;
                }
                if(details[i].f_lv < 6)
                {
                    point2 += details[i].f_maxexp;
                }
            }
        }
        // Same scaling as in showXiuLianInfo: widths on a scale of 1090 and marker positions on a
        // scale of 545, all divided by the total exp of every level.
        expbar.sizeDelta = new Vector2((float)currentweili / allweili * 1090f, expbar.sizeDelta.y);
        disablebar.sizeDelta = new Vector2((float)(allweili - maxweili)/allweili * 1090f,expbar.sizeDelta.y);
        pointTexts[0].transform.parent.transform.localPosition = new Vector3((float)point1/ allweili * 545,0,0);
        pointTexts[1].transform.parent.transform.localPosition = new Vector3((float)point2/ allweili * 545,0,0);


        //突破点文本
        for(int i = 0;i< 3;i++)
        {
            if(wugong.f_currentlv >= 3 * (i + 1))
            {
                pointTexts[i].color = new Color32(255, 255, 255, 255);
                pointTexts[i].transform.parent.gameObject.SetActive(true);
            }
            else if (wugong.f_maxlv >= 3 * (i + 1))
            {
                pointTexts[i].color = new Color32(150, 150, 150, 255);
                pointTexts[i].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                pointTexts[i].transform.parent.gameObject.SetActive(false);
            }
        }
        // Once the current level reaches the cap, training is disabled and the hint is hidden;
        // nothing in this class turns them back on.
        if(wugong.f_currentlv >= wugong.f_maxlv)
        {
            xiulianButton.GetComponent<Button>().interactable = false;
            hint.SetActive(false);
        }
    }

    /// <summary>
    /// Indexes the labels by the enum's integer value, so the array order must match BingQiType;
    /// values outside 0 to 6 throw IndexOutOfRangeException.
    /// </summary>
    public string wugongTypeString(BingQiType bingqi)
    {
        return new string[] { "拳法", "刀法", "剑法", "枪法", "棍法", "暗器", "内功" }[(int)bingqi];
    }
    /// <summary>
    /// Covers only 0 to 10; any other level throws IndexOutOfRangeException.
    /// </summary>
    string getChnNum(int i)
    {
        string s = new string[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" }[i];
        return s;
    }

    /// <summary>
    /// Formats one buff as its enum name, adds the layer in full-width parentheses when positive,
    /// colours the six listed buffs green and all others red, and adds a leading space. For
    /// example, 力贯 with layer 2 gives " &lt;color=#13850A&gt;力贯（2）&lt;/color&gt;", while a layer of
    /// 0 leaves only the name.
    /// </summary>
    string getBuffStr(BuffType buff,int layer)
    {
        string s = buff.ToString();
        if (layer > 0)
        {
            s += "（" + layer + "）";
        }

        if (buff.Equals(BuffType.力贯) || buff.Equals(BuffType.坚守) || buff.Equals(BuffType.神速) || buff.Equals(BuffType.神行) || buff.Equals(BuffType.聚气) || buff.Equals(BuffType.专注))
        {
            s = "<color=#13850A>" + s + "</color>";
        }
        else
        {
            s = "<color=#C80C0C>" + s + "</color>";
        }
        return " " + s;
    }
}
