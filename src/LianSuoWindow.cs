/*
 * Shows the chain bonuses triggered by the player's M_JSWugong records. init counts skills per
 * sect (f_liansuo_mp) and per style (f_liansuo_fg1, plus f_liansuo_fg2 unless it is 无). It first
 * works out the 桃花岛 and 基础 levels, because those shift other thresholds, then adds LianSuoToggle
 * entries through getMenPaiLianSuo and getFengGeLianSuo. The first entry reuses the scene's
 * liansuoNode and later ones clone it. Selecting an entry calls showLiansuoInfo, which lists every
 * level of that chain.
 */
using System;
using System.Collections.Generic;
using BansheeGz.BGDatabase;
using UnityEngine;
using UnityEngine.UI;

public class LianSuoWindow : MonoBehaviour
{
    public LianSuo liansuoNode;
    public LianSuoLvDesc lvnode;
    public Image icon;
    public Text desc;

    /// <summary>
    /// Pairs a LianSuo node with the level record it shows, the effective count including any 桃花岛
    /// extra, and the hasJichu flag passed to the node and to showLiansuoInfo.
    /// </summary>
    private class LianSuoToggle
    {
        public LianSuo liansuo;
        public M_GLianSuo info;
        public int value;
        public bool hasJichu;

        /// <summary>
        /// Used by every non-江湖 entry, with hasJichu false.
        /// </summary>
        public LianSuoToggle(LianSuo l, M_GLianSuo i, int v)
        {
            liansuo = l;
            info = i;
            value = v;
            hasJichu = false;
        }

        public LianSuoToggle(LianSuo l, M_GLianSuo i, int v, bool h)
        {
            liansuo = l;
            info = i;
            value = v;
            hasJichu = h;
        }
    }

    /// <summary>
    /// Entries in creation order. Its Count tells the lookup methods whether to reuse liansuoNode
    /// (when empty) or clone it.
    /// </summary>
    private List<LianSuoToggle> _toggleList;

    private void Start()
    {
        init();
    }

    private void init()
    {
        var temp = M_JSWugong.FindEntities((entity) =>
        {
            return entity.f_juesename.Equals("ZhuJue");
        });

        var menpaiDic = new Dictionary<LianSuo_MP, int>();
        var fenggeDic = new Dictionary<LianSuo_FG, int>();

        for (var i = 0; i < temp.Count; i++)
        {
            int qty;

            // Adds 1 to the sect's count, or starts it at 1 the first time the sect appears.
            if (menpaiDic.ContainsKey(temp[i].f_liansuo_mp))
            {
                qty = menpaiDic[temp[i].f_liansuo_mp];
                menpaiDic[temp[i].f_liansuo_mp] = qty + 1;
            }
            else
            {
                menpaiDic.Add(temp[i].f_liansuo_mp, 1);
            }

            if (fenggeDic.ContainsKey(temp[i].f_liansuo_fg1))
            {
                qty = fenggeDic[temp[i].f_liansuo_fg1];
                fenggeDic[temp[i].f_liansuo_fg1] = qty + 1;
            }
            else
            {
                fenggeDic.Add(temp[i].f_liansuo_fg1, 1);
            }

            // A skill adds to a second style only when f_liansuo_fg2 is not 无, so one skill can
            // raise two style counts.
            if (!temp[i].f_liansuo_fg2.Equals(LianSuo_FG.无))
            {
                if (fenggeDic.ContainsKey(temp[i].f_liansuo_fg2))
                {
                    qty = fenggeDic[temp[i].f_liansuo_fg2];
                    fenggeDic[temp[i].f_liansuo_fg2] = qty + 1;
                }
                else
                {
                    fenggeDic.Add(temp[i].f_liansuo_fg2, 1);
                }
            }
        }

        // Found with isShow false, so no entries are created here. Each stays 0 when the group is
        // absent or reaches no level.
        var taohuadaolv = 0;
        var jichulv = 0;
        if (menpaiDic.ContainsKey(LianSuo_MP.桃花岛))
        {
            var tempTaohua = getMenPaiLianSuo(LianSuo_MP.桃花岛, menpaiDic[LianSuo_MP.桃花岛], 0, 0, false);
            if (tempTaohua != null)
            {
                taohuadaolv = tempTaohua.f_lv;
            }
        }

        // The 基础 level itself uses the 桃花岛 extra, and is then passed only to the 江湖 group.
        if (fenggeDic.ContainsKey(LianSuo_FG.基础))
        {
            var tempJichu = getFengGeLianSuo(LianSuo_FG.基础, fenggeDic[LianSuo_FG.基础], taohuadaolv, false);
            if (tempJichu != null)
            {
                jichulv = tempJichu.f_lv;
            }
        }

        _toggleList = new List<LianSuoToggle>();

        // 桃花岛 gets no extra, 江湖 gets the 基础 level instead of the extra, and every other sect gets
        // the 桃花岛 extra. Dictionary enumeration order decides the entry order, and so which entry
        // comes first.
        foreach (var item in menpaiDic)
        {
            if (item.Key.Equals(LianSuo_MP.桃花岛))
            {
                getMenPaiLianSuo(item.Key, item.Value, 0, 0, true);
            }
            else if (item.Key.Equals(LianSuo_MP.江湖))
            {
                getMenPaiLianSuo(item.Key, item.Value, 0, jichulv, true);
            }
            else
            {
                getMenPaiLianSuo(item.Key, item.Value, taohuadaolv, 0, true);
            }
        }

        foreach (var item in fenggeDic)
        {
            getFengGeLianSuo(item.Key, item.Value, taohuadaolv, true);
        }

        for (var i = 0; i < _toggleList.Count; i++)
        {
            _toggleList[i].liansuo.init(_toggleList[i].info, _toggleList[i].value, _toggleList[i].hasJichu);
            // Copied into locals so each closure keeps its own values rather than reading
            // _toggleList through the changing i.
            var info = _toggleList[i].info;
            var qty = _toggleList[i].value;
            var hasJichu = _toggleList[i].hasJichu;
            _toggleList[i].liansuo.setToggleAction(() => { this.showLiansuoInfo(info, qty, hasJichu); });
            if (i == 0)
            {
                _toggleList[i].liansuo.GetComponent<Toggle>().isOn = true;
            }
        }
    }

    /// <summary>
    /// Loads every level of the sect, highest f_lv first, and returns the first level whose f_qty
    /// the count reaches; with isShow it also adds an entry. Level 2 of 桃花岛 adds 1 to levels
    /// needing 2 or more, and level 1 adds 1 to levels needing 3 or more. Example: count 2 with 桃花岛
    /// level 1 meets a level needing 3 and is shown as 3. Returns null when nothing matches.
    /// </summary>
    private M_GLianSuo getMenPaiLianSuo(LianSuo_MP key, int value, int taohuadaolv, int jichulv, bool isShow)
    {
        var targets = M_GLianSuo.FindEntities((entity) =>
        {
            return entity.f_menpai.Equals(key);
        });
        targets.Sort((x, y) =>
        {
            return y.f_lv - x.f_lv;
        });
        for (var i = 0; i < targets.Count; i++)
        {
            if (!key.Equals(LianSuo_MP.江湖))
            {
                var extra = 0;
                if (taohuadaolv == 2 && targets[i].f_qty >= 2)
                {
                    extra = 1;
                }
                else if (taohuadaolv == 1 && targets[i].f_qty >= 3)
                {
                    extra = 1;
                }
                if (value + extra >= targets[i].f_qty)
                {
                    if (isShow)
                    {
                        LianSuo ls = liansuoNode;
                        if (_toggleList.Count > 0)
                        {
                            ls = Instantiate(liansuoNode, liansuoNode.transform.parent);
                        }
                        _toggleList.Add(new LianSuoToggle(ls, targets[i], value + extra));
                    }
                    return targets[i];
                }
            }
            else
            {
                // 江湖 checks only its highest level, since every path returns on the first record.
                // A count above its f_qty is accepted only with a 基础 level; without one the entry
                // is still shown, but null is returned. Example: f_qty 3 and count 4 with jichulv
                // 0 gives null; count 3 returns the level.
                if (value > targets[i].f_qty)
                {
                    if (jichulv > 0)
                    {
                        if (isShow)
                        {
                            LianSuo ls = liansuoNode;
                            if (_toggleList.Count > 0)
                            {
                                ls = Instantiate(liansuoNode, liansuoNode.transform.parent);
                            }
                            _toggleList.Add(new LianSuoToggle(ls, targets[i], value, true));
                        }
                        return targets[i];
                    }
                    else
                    {
                        if (isShow)
                        {
                            LianSuo ls = liansuoNode;
                            if (_toggleList.Count > 0)
                            {
                                ls = Instantiate(liansuoNode, liansuoNode.transform.parent);
                            }
                            _toggleList.Add(new LianSuoToggle(ls, targets[i], value, false));
                        }
                        return null;
                    }
                }
                else
                {
                    if (isShow)
                    {
                        LianSuo ls = liansuoNode;
                        if (_toggleList.Count > 0)
                        {
                            ls = Instantiate(liansuoNode, liansuoNode.transform.parent);
                        }
                        _toggleList.Add(new LianSuoToggle(ls, targets[i], value, jichulv > 0));
                    }
                    return targets[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Same threshold rule and 桃花岛 extra as the non-江湖 sect branch, applied to the records whose
    /// f_fengge matches key.
    /// </summary>
    private M_GLianSuo getFengGeLianSuo(LianSuo_FG key, int value, int taohuadaolv, bool isShow)
    {
        var targets = M_GLianSuo.FindEntities((entity) =>
        {
            return entity.f_fengge.Equals(key);
        });
        targets.Sort((x, y) =>
        {
            return y.f_lv - x.f_lv;
        });
        for (var i = 0; i < targets.Count; i++)
        {
            var extra = 0;
            if (taohuadaolv == 2 && targets[i].f_qty >= 2)
            {
                extra = 1;
            }
            else if (taohuadaolv == 1 && targets[i].f_qty >= 3)
            {
                extra = 1;
            }
            if (value + extra >= targets[i].f_qty)
            {
                if (isShow)
                {
                    LianSuo ls = liansuoNode;
                    if (_toggleList.Count > 0)
                    {
                        ls = Instantiate(liansuoNode, liansuoNode.transform.parent);
                    }
                    _toggleList.Add(new LianSuoToggle(ls, targets[i], value + extra));
                }
                return targets[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Calls DestroyCopies on every LianSuoLvDesc under lvnode's parent, and marks the new clones
    /// isCopy. It loads the icon from Resources at "Texture/fengge/" plus f_png, picks the text by
    /// whether f_menpai is 无, then lists all records sharing f_name in ascending f_lv, reusing
    /// lvnode for the first row.
    /// </summary>
    public void showLiansuoInfo(M_GLianSuo liansuo, int value, bool hasJichu)
    {
        var ls = this.lvnode.transform.parent.GetComponentsInChildren<LianSuoLvDesc>();
        foreach (var item in ls)
        {
            item.DestroyCopies();
        }

        var sprite = Resources.Load("Texture/fengge/" + liansuo.f_png, typeof(Sprite)) as Sprite;
        icon.sprite = sprite;

        if (liansuo.f_menpai.Equals(LianSuo_MP.无))
        {
            desc.text = "学会指定数量此风格的不同武功触发连锁效果。";
        }
        else
        {
            desc.text = "学会指定数量此门派的不同武功触发连锁效果。";
        }

        var temp = M_GLianSuo.FindEntities((entity) =>
        {
            return entity.f_name.Equals(liansuo.f_name);
        });

        temp.Sort((x, y) =>
        {
            return x.f_lv - y.f_lv;
        });

        for (var i = 0; i < temp.Count; i++)
        {
            LianSuoLvDesc lvd = lvnode;

            if (i > 0)
            {
                lvd = Instantiate(lvnode, lvnode.transform.parent);
                lvd.isCopy = true;
            }

            lvd.lvLabel.text = temp[i].f_qty.ToString();
            lvd.descLabel.text = temp[i].f_desc;

            // Outside 江湖, rows above the reached level are drawn at alpha 125: reaching level 2 of
            // 3 dims only level 3. For 江湖, every row is dimmed together when the count exceeds
            // f_qty without a 基础 level.
            if (!liansuo.f_menpai.Equals(LianSuo_MP.江湖))
            {
                if (temp[i].f_lv > liansuo.f_lv)
                {
                    lvd.descLabel.color = new Color32(50, 50, 50, 125);
                }
                else
                {
                    lvd.descLabel.color = new Color32(50, 50, 50, 255);
                }
            }
            else
            {
                if (value > liansuo.f_qty && !hasJichu)
                {
                    lvd.descLabel.color = new Color32(50, 50, 50, 125);
                }
                else
                {
                    lvd.descLabel.color = new Color32(50, 50, 50, 255);
                }
            }
        }
    }

    /// <summary>
    /// Hides the window, then destroys it at once.
    /// </summary>
    public void close()
    {
        gameObject.SetActive(false);
        DestroyImmediate(gameObject);
    }
}
