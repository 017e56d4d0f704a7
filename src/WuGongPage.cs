/*
 * Runs the screen for the ZhuJue character's techniques: a list split into 内功 and all other types,
 * the reached chain tiers, and the xiulian and yiwang actions. Awake stores the static instance
 * and runs init(false). init rebuilds the list, counts techniques per sect and style, resolves
 * each chain's reached tier and fills the counters. showWugongWindow opens a detail window whose
 * buttons call xiulian, which spends one f_xingdongli for experience and attribute gains, or
 * yiwang, which starts a confirmation dialogue. The chosen technique waits in the static _yiwangWG
 * until the static YiWangConfirm deletes it or reopens the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BansheeGz.BGDatabase;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class WuGongPage : MonoBehaviour
{
    public Transform wugongContent;
    public WuGongOption wugongPrefab;

    public Transform liansuoContent;
    public LianSuo liansuoPrefab;

    public ScrollRect scroll;

    public Text waigongtext1;
    public Text neigongtext1;

    public Text waigongtext2;
    public Text neigongtext2;

    public Text wugongtext;

    public Toggle waigongToggle;
    public Toggle neigongToggle;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; YiWangConfirm and the static drag forwarders reach
    /// the page through it.
    /// </summary>
    private static WuGongPage instance;

    /// <summary>
    /// Technique awaiting a yiwang decision. It is written by yiwang or by the ad button before the
    /// dialogue or ad is shown, and read by YiWangConfirm, so it has to be set before that callback
    /// runs.
    /// </summary>
    private static M_JSWugong _yiwangWG;

    private void Awake()
    {
        instance = this;

        init(false);
    }

    private void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Rebuilds the technique list for the tab given by isNeigong, sets both toggles to match, then
    /// rebuilds the chain nodes and counters.
    /// </summary>
    void init(bool isNeigong)
    {
        showWuGong(isNeigong);

        waigongToggle.isOn = !isNeigong;
        neigongToggle.isOn = isNeigong;

        liansuoContent.removeAllChildren();
        {
            M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
            List<M_JSWugong> list = M_JSWugong.FindEntities(x => x.f_juesename.Equals("ZhuJue"), null, null);

            // Counts per sect and per style over all owned techniques. A technique always adds to
            // its f_liansuo_fg1 style, and to f_liansuo_fg2 only when that slot is not 无; e.g. one
            // technique with styles A and B adds 1 to each.
            Dictionary<LianSuo_MP, int> mpDic = new Dictionary<LianSuo_MP, int>();
            Dictionary<LianSuo_FG, int> fgDic = new Dictionary<LianSuo_FG, int>();

            int neicount = 0;
            int waicount = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (mpDic.ContainsKey(list[i].f_liansuo_mp))
                {
                    mpDic[list[i].f_liansuo_mp]++;
                }
                else
                {
                    mpDic.Add(list[i].f_liansuo_mp, 1);
                }

                if (fgDic.ContainsKey(list[i].f_liansuo_fg1))
                {
                    fgDic[list[i].f_liansuo_fg1]++;
                }
                else
                {
                    fgDic.Add(list[i].f_liansuo_fg1, 1);
                }
                if (!list[i].f_liansuo_fg2.Equals(LianSuo_FG.无))
                {
                    if (fgDic.ContainsKey(list[i].f_liansuo_fg2))
                    {
                        fgDic[list[i].f_liansuo_fg2]++;
                    }
                    else
                    {
                        fgDic.Add(list[i].f_liansuo_fg2, 1);
                    }
                }

                if (list[i].f_wugongtype.Equals(BingQiType.内功))
                {
                    neicount++;
                }
                else
                {
                    waicount++;
                }
            }

            // The 桃花岛 sect tier and the 基础 style tier are resolved first with isShow false, so no
            // node is created yet; their levels then feed bonuses into the other chains. The 桃花岛
            // lookup gets no bonus itself, while 基础 already receives the 桃花岛 bonus.
            int taohualv = 0;
            int jichulv = 0;
            if (mpDic.ContainsKey(LianSuo_MP.桃花岛))
            {
                M_GLianSuo vo = getMenPaiLianSuo(LianSuo_MP.桃花岛, mpDic[LianSuo_MP.桃花岛], 0, 0, false);
                if(vo != null)
                    taohualv = vo.f_lv;
            }
            if (fgDic.ContainsKey(LianSuo_FG.基础))
            {
                M_GLianSuo vo = getFengGeLianSuo(LianSuo_FG.基础, fgDic[LianSuo_FG.基础], taohualv, false);
                if (vo != null)
                    jichulv = vo.f_lv;
            }

            // Bonus routing: 桃花岛 is evaluated with no bonus, 江湖 with the 基础 level, and every other
            // sect with the 桃花岛 level. All styles, 基础 included, get the 桃花岛 level. These calls are
            // the ones that create the visible nodes.
            foreach (KeyValuePair<LianSuo_MP, int> dic in mpDic)
            {
                if (dic.Key.Equals(LianSuo_MP.桃花岛))
                {
                    getMenPaiLianSuo(dic.Key, dic.Value, 0, 0);
                }
                else if (dic.Key.Equals(LianSuo_MP.江湖))
                {
                    getMenPaiLianSuo(dic.Key, dic.Value, 0, jichulv);
                }
                else
                {
                    getMenPaiLianSuo(dic.Key, dic.Value, taohualv, 0);
                }
            }
            foreach (KeyValuePair<LianSuo_FG, int> dic in fgDic)
            {
                getFengGeLianSuo(dic.Key, dic.Value, taohualv);
            }

            // When no chain node was created, the Button on liansuoContent's parent is made
            // non-interactable.
            if (liansuoContent.childCount == 0)
            {
                liansuoContent.parent.GetComponent<Button>().interactable = false;
            }

            // Shows the owned count against f_maxwugongqty, and writes the external and internal
            // counts to both pairs of labels.
            wugongtext.text = "武功数 " + list.Count + "/" + zhujue.f_maxwugongqty;

            waigongtext1.text = "外功 - " + waicount;
            waigongtext2.text = "外功 - " + waicount;
            neigongtext1.text = "内功 - " + neicount;
            neigongtext2.text = "内功 - " + neicount;
        }
    }

    /// <summary>
    /// Returns the highest reached tier of a sect chain and, when isShow is true, adds a LianSuo
    /// node for it. Tiers are sorted by descending f_lv, so the first satisfied tier is the best
    /// one.
    /// </summary>
    private M_GLianSuo getMenPaiLianSuo(LianSuo_MP key, int value, int taohuadaolv, int jichulv, bool isShow = true)
    {
        List<M_GLianSuo> list = M_GLianSuo.FindEntities(delegate (M_GLianSuo entity)
        {
            return entity.f_menpai.Equals(key);
        }, null, null);
        list.Sort(delegate (M_GLianSuo x, M_GLianSuo y)
        {
            return y.f_lv - x.f_lv;
        });

        for (int i = 0; i < list.Count; i++)
        {
            // For sects other than 江湖, a 桃花岛 level of 2 adds 1 to the count for tiers needing 2 or
            // more, and a level of 1 adds 1 only for tiers needing 3 or more. E.g. value 2, level
            // 1, tiers needing 4, 3, 2: the 4-tier fails (3 < 4), and the 3-tier passes (3 ≥ 3)
            // and is returned.
            if (!key.Equals(LianSuo_MP.江湖))
            {
                //是桃花岛,加一
                int taohualv = 0;
                if (taohuadaolv == 2 && list[i].f_qty >= 2)
                {
                    taohualv = 1;
                }
                else if (taohuadaolv == 1 && list[i].f_qty >= 3)
                {
                    taohualv = 1;
                }

                if (value + taohualv >= list[i].f_qty)
                {
                    if (isShow)
                    {
                        LianSuo node = Instantiate(liansuoPrefab, liansuoContent);
                        node.init(list[i], value + taohualv);
                    }
                    return list[i];
                }
            }
            else
            {
                // For 江湖 every branch returns, so only the highest-level tier is examined. Above
                // its f_qty, that tier is returned only when jichulv is positive; otherwise the
                // node is shown with false and null is returned. At or below f_qty, the tier is
                // returned and the node flag is jichulv > 0.
                if (value > list[i].f_qty)
                {
                    if (jichulv > 0)
                    {
                        if (isShow)
                        {
                            LianSuo node = Instantiate(liansuoPrefab, liansuoContent);
                            node.init(list[i], value, true);
                        }
                        return list[i];
                    }
                    else
                    {
                        if (isShow)
                        {
                            LianSuo node = Instantiate(liansuoPrefab, liansuoContent);
                            node.init(list[i], value, false);
                        }
                        return null;
                    }
                }
                else
                {
                    if(isShow)
                    {
                        LianSuo node = Instantiate(liansuoPrefab, liansuoContent);
                        node.init(list[i], value, jichulv > 0);
                    }
                    return list[i];
                }
            }
        }

        // Null when no tier is reached or the sect has no tiers.
        return null;
    }

    /// <summary>
    /// Style counterpart of the non-江湖 path: the same descending search and the same 桃花岛 bonus
    /// rule, with no special case.
    /// </summary>
    private M_GLianSuo getFengGeLianSuo(LianSuo_FG key, int value, int taohuadaolv, bool isShow = true)
    {
        List<M_GLianSuo> list = M_GLianSuo.FindEntities(delegate (M_GLianSuo entity)
        {
            return entity.f_fengge.Equals(key);
        }, null, null);
        list.Sort(delegate (M_GLianSuo x, M_GLianSuo y)
        {
            return y.f_lv - x.f_lv;
        });

        for (int i = 0; i < list.Count; i++)
        {

            int taohualv = 0;
            if (taohuadaolv == 2 && list[i].f_qty >= 2)
            {
                taohualv = 1;
            }else if(taohuadaolv == 1 && list[i].f_qty >= 3)
            {
                taohualv = 1;
            }

            if (value + taohualv >= list[i].f_qty)
            {
                if (isShow)
                {
                    LianSuo node = Instantiate(liansuoPrefab, liansuoContent);
                    node.init(list[i], value + taohualv);
                }
                return list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Toggle callbacks act only when switched on, so turning the other toggle off does not rebuild
    /// the list a second time.
    /// </summary>
    public void showWaiGong(bool isOn)
    {
        if (isOn)
        {
            showWuGong(false);
        }
    }
    public void showNeiGong(bool isOn)
    {
        if (isOn )
        {
            showWuGong(true);
        }
    }

    void showWuGong(bool isNeiGong)
    {
        // The 内功 tab lists 内功 techniques; the other tab lists every other weapon type.
        wugongContent.removeAllChildren();
        List<M_JSWugong> list;
        if (isNeiGong)
        {
            list = M_JSWugong.FindEntities(x => x.f_juesename.Equals("ZhuJue") && x.f_wugongtype.Equals(BingQiType.内功), null, null);
        }
        else
        {
            list = M_JSWugong.FindEntities(x => x.f_juesename.Equals("ZhuJue") && !x.f_wugongtype.Equals(BingQiType.内功), null, null);
        }

        for (int i = 0; i < list.Count; i++)
        {
            WuGongOption option = Instantiate(wugongPrefab, wugongContent);
            option.init(list[i]);
        }
    }

    public void showLianSuo()
    {
        GameWindow.ShowLianSuoWindow();
    }

    public void back()
    {
        GamePage.Back();
    }

    /// <summary>
    /// The xiulian button receives whether f_currentlv is below f_maxlv, and its action trains this
    /// technique in the same window.
    /// </summary>
    public void showWugongWindow(M_JSWugong wugong)
    {
        GameTutor.Next();

        WuGongDetailWindow window = GameWindow.ShowWuGongDetailWindow();
        window.init(wugong);
        window.showXiuLianInfo(wugong);
        window.showXiuLianButton(delegate
        {
            xiulian(wugong, window);
        }, wugong.f_currentlv < wugong.f_maxlv);

        M_XingNang xingnag = M_XingNang.FindEntity(delegate (M_XingNang entity)
        {
            return entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals("洗髓丹");
        });

        // Holding at least one 洗髓丹 makes the yiwang button call yiwang directly. Without one, if
        // Ads.OK and Ads.IsCanShow allow the 洗髓丹 ad, the button stores the technique in _yiwangWG
        // and shows that ad dialogue; otherwise no yiwang button is set up.
        if (xingnag != null && xingnag.f_qty > 0)
        {
            window.showYiWangButton(delegate
            {
                yiwang(wugong);
            }, "洗髓丹（" + xingnag.f_qty + "/1）", "遗忘");
        }
        else if (Ads.OK && Ads.IsCanShow(AdsType.洗髓丹))
        {
            window.showYiWangButton(delegate
            {
                _yiwangWG = wugong;
                Ads.ShowDialogue(AdsType.洗髓丹);
            }, "<color=#A0373A>洗髓丹（0/1）</color>", "▶遗忘");
        }
    }

    /// <summary>
    /// With f_xingdongli at zero or below, nothing changes and only the 行动力不足 result is shown.
    /// </summary>
    public void xiulian(M_JSWugong wugong, WuGongDetailWindow window)
    {
        GameTutor.Next();

        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        if (zhujue.f_xingdongli > 0)
        {
            // The detail row for the current level supplies the experience and attribute gains. It
            // is fetched before any level-up, so all gains in this call come from the pre-level-up
            // row.
            M_GWuGongDetail gWuGongDetail = M_GWuGongDetail.FindEntity(delegate (M_GWuGongDetail entity)
            {
                return entity.f_wugongname.Equals(wugong.f_wugongname) && entity.f_lv.Equals(wugong.f_currentlv);
            });
            M_GWuGong wugong_g = M_GWuGong.FindEntity(delegate (M_GWuGong entity)
            {
                return entity.f_name.Equals(wugong.f_wugongname);
            });

            GameResult.Begin();

            wugong.f_currentexp += gWuGongDetail.f_xiulianexp;

            GameResult.Append("「" + wugong_g.f_chnname + "」熟练度 +" + gWuGongDetail.f_xiulianexp, ResultType.GOOD);

            // At most one level per call: the overflow carries over and f_maxexp comes from the
            // new level's row. E.g. exp 80 of 100 plus 30 gives 110, so the level rises and exp
            // becomes 10.
            if (wugong.f_currentexp >= wugong.f_maxexp)
            {
                wugong.f_currentexp = wugong.f_currentexp - wugong.f_maxexp;
                wugong.f_currentlv++;

                M_GWuGongDetail gWuGongDetail2 = M_GWuGongDetail.FindEntity(delegate (M_GWuGongDetail entity)
                {
                    return entity.f_wugongname.Equals(wugong.f_wugongname) && entity.f_lv.Equals(wugong.f_currentlv);
                });
                wugong.f_maxexp = gWuGongDetail2.f_maxexp;

                GameResult.Append("「" + wugong_g.f_chnname + "」已练至第" + getChnNum(wugong.f_currentlv) + "重", ResultType.GOOD);
            }

            if(gWuGongDetail.f_xiulian_lvli > 0)
            {
                // Each attribute is capped at 999 plus its matching max_plus field. E.g. f_lvli
                // 995, bonus 0, gain 10: Mathf.Min(10, 4) gives 4. At or above the cap the value
                // is 0 or less, and nothing is added.
                int value = Mathf.Min(gWuGongDetail.f_xiulian_lvli, 999 + zhujue.f_lvli_max_plus - zhujue.f_lvli);
                if(value > 0)
                {
                    zhujue.f_lvli += value;
                    GameResult.Append("膂力 +" + value, ResultType.GOOD);
                }
            }
            if (gWuGongDetail.f_xiulian_gengu > 0)
            {
                int value = Mathf.Min(gWuGongDetail.f_xiulian_gengu, 999 + zhujue.f_gengu_max_plus - zhujue.f_gengu);
                if (value > 0)
                {
                    zhujue.f_gengu += value;
                    GameResult.Append("根骨 +" + value, ResultType.GOOD);
                }
            }
            if (gWuGongDetail.f_xiulian_tipo > 0)
            {
                int value = Mathf.Min(gWuGongDetail.f_xiulian_tipo, 999 + zhujue.f_tipo_max_plus - zhujue.f_tipo);
                if (value > 0)
                {
                    zhujue.f_tipo += value;
                    GameResult.Append("体魄 +" + value, ResultType.GOOD);
                }
            }
            if (gWuGongDetail.f_xiulian_shenfa > 0)
            {
                int value = Mathf.Min(gWuGongDetail.f_xiulian_shenfa, 999 + zhujue.f_shenfa_max_plus - zhujue.f_shenfa);
                if (value > 0)
                {
                    zhujue.f_shenfa += value;
                    GameResult.Append("身法 +" + value, ResultType.GOOD);
                }
            }
            // Proficiency gain is capped by f_wuxuexiuwei. 刀 and 剑 share f_daojian, 枪 and 棍 share
            // f_qiangbang, and types not listed gain none.
            if (wugong.f_wugongtype.Equals(BingQiType.拳))
            {
                int value = Mathf.Min(gWuGongDetail.f_xiulian_wuyi, zhujue.f_wuxuexiuwei - zhujue.f_quanzhang);
                if (value > 0)
                {
                    zhujue.f_quanzhang += value;
                    GameResult.Append("拳掌精通 +" + value, ResultType.GOOD);
                }
            }
            else if (wugong.f_wugongtype.Equals(BingQiType.刀) || wugong.f_wugongtype.Equals(BingQiType.剑))
            {
                int value = Mathf.Min(gWuGongDetail.f_xiulian_wuyi, zhujue.f_wuxuexiuwei - zhujue.f_daojian);
                if (value > 0)
                {
                    zhujue.f_daojian += value;
                    GameResult.Append("刀剑精通 +" + value, ResultType.GOOD);
                }
            }
            else if (wugong.f_wugongtype.Equals(BingQiType.枪) || wugong.f_wugongtype.Equals(BingQiType.棍))
            {
                int value = Mathf.Min(gWuGongDetail.f_xiulian_wuyi, zhujue.f_wuxuexiuwei - zhujue.f_qiangbang);
                if (value > 0)
                {
                    zhujue.f_qiangbang += value;
                    GameResult.Append("枪棒精通 +" + value, ResultType.GOOD);
                }
            }
            else if (wugong.f_wugongtype.Equals(BingQiType.暗器))
            {
                int value = Mathf.Min(gWuGongDetail.f_xiulian_wuyi, zhujue.f_wuxuexiuwei - zhujue.f_anqi);
                if (value > 0)
                {
                    zhujue.f_anqi += value;
                    GameResult.Append("暗器精通 +" + value, ResultType.GOOD);
                }
            }
            else if (wugong.f_wugongtype.Equals(BingQiType.内功))
            {
                int value = Mathf.Min(gWuGongDetail.f_xiulian_wuyi, zhujue.f_wuxuexiuwei - zhujue.f_neigong);
                if (value > 0)
                {
                    zhujue.f_neigong += value;
                    GameResult.Append("内功精通 +" + value, ResultType.GOOD);
                }
            }

            // GongLi.Count runs on the character only after all stat changes. Then one
            // f_xingdongli is spent, the sound plays, the database is saved, and the header,
            // window and list are refreshed.
            GongLi.Count(zhujue);
            zhujue.f_xingdongli--;

            SE.LianGong.Play();

            DB.Save();

            Top.UpdateTop();

            window.UpdateInfo(wugong);
            showWuGong(wugong.f_wugongtype.Equals(BingQiType.内功));
        }
        else
        {
            GameResult.Begin();
            GameResult.Append("行动力不足", ResultType.BAD);
        }
    }

    /// <summary>
    /// Stores the technique for YiWangConfirm, then starts the YiWangWuGong conversation with the
    /// technique's display name, wrapped in em6 tags, as its wugongname variable.
    /// </summary>
    public void yiwang(M_JSWugong wugong)
    {
        _yiwangWG = wugong;
        M_GWuGong wugong_g = M_GWuGong.FindEntity(delegate (M_GWuGong entity)
        {
            return entity.f_name.Equals(wugong.f_wugongname);
        });

        QuestDialogueInfo dialogueInfo = new QuestDialogueInfo();
        dialogueInfo.conversation = "YiWangWuGong";
        dialogueInfo.variables["wugongname"] = "[em6]" + wugong_g.f_chnname + "[/em6]";

        GameDialogue.StartConversation(null, dialogueInfo);
    }

    /// <summary>
    /// When confirmed, one copy of each 秘笈 item goes into ZhuJue's bag if its f_usestring names
    /// this technique and its f_usevalue is at most the technique's f_maxlv. The technique is then
    /// deleted and the page rebuilt. When declined, the detail window reopens for the same
    /// technique.
    /// </summary>
    public static void YiWangConfirm(bool isYiWang)
    {
        if (isYiWang)
        {
            GameResult.Begin();

            M_GWuGong wugong_g = M_GWuGong.FindEntity(delegate (M_GWuGong entity)
            {
                return entity.f_name.Equals(_yiwangWG.f_wugongname);
            });

            List<M_GItem> list = M_GItem.FindEntities(delegate (M_GItem entity)
            {
                return entity.f_type.Equals(ItemType.秘笈) && entity.f_usestring.Equals(_yiwangWG.f_wugongname) && entity.f_usevalue.CompareTo(_yiwangWG.f_maxlv) <= 0;
            }, null, null);

            foreach(M_GItem qwugong in list)
            {
                qwugong.CreateXingNang("ZhuJue", 1);
                GameResult.Append("抄下了" + qwugong.f_chnname, ResultType.GOOD);
            }

            GameResult.Append("将" + wugong_g.f_chnname + "遗忘了", ResultType.NORMAL);

            // The type is read before Delete so that init reopens the same tab.
            bool isNeiGong = _yiwangWG.f_wugongtype.Equals(BingQiType.内功);
            _yiwangWG.Delete();
            instance.init(isNeiGong);

            M_XingNang xingnag = M_XingNang.FindEntity(delegate (M_XingNang entity)
            {
                return entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals("洗髓丹");
            });

            // One 洗髓丹 is consumed if held, and its bag row is removed at zero; on the ad path none
            // is held, so nothing is taken.
            if (xingnag != null && xingnag.f_qty > 0)
            {
                xingnag.f_qty--;
                if(xingnag.f_qty <= 0)
                {
                    xingnag.Delete();
                }
            }

            DB.Save();
        }
        else
        {
            instance.showWugongWindow(_yiwangWG);
        }
    }

    /// <summary>
    /// Chinese numeral for levels 0 through 10.
    /// </summary>
    string getChnNum(int i)
    {
        string[] chinaNum = new string[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };
        return chinaNum[i];
    }

    /// <summary>
    /// Static forwarders that hand drag events to the live page's ScrollRect through the instance.
    /// </summary>
    public static void OnDrag(PointerEventData eventData)
    {
        instance.scroll.OnDrag(eventData);
    }

    public static void OnBeginDrag(PointerEventData eventData)
    {
        instance.scroll.OnBeginDrag(eventData);
    }

    public static void OnEndDrag(PointerEventData eventData)
    {
        instance.scroll.OnEndDrag(eventData);
    }
}
