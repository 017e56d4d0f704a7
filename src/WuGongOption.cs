/*
 * Fills one martial-art card from an M_JSWugong row, using the M_GWuGong and M_GWuGongDetail
 * tables and M_GLianSuo icons. It also separates taps from scrolling. Bars are sized on a
 * 1090-unit scale of the art's total experience. Markers every three levels are placed on a
 * 545-unit scale and coloured by reached or reachable level. Drag callbacks are forwarded to
 * WuGongPage's static handlers. isClick stays false from drag start to drag end, so
 * showWugongDetail sends showWugongWindow upward only outside a drag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

    public class WuGongOption : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public Image rare;
        public Image icon;
        public Image lightimg;
        public Image weapon;
        public Text nameLabel;
        public Text jingjieLabel;
        public Text expLabel;
        public RectTransform expbar;
        public RectTransform disablebar;
        public Text[] pointTexts;
        public Transform liansuoNode;
        public Sprite[] rares;
        public Sprite neigongIcon;
        public Sprite[] weapons;

        private M_JSWugong _wugong;
        public Image liansuoPrefab;

        public void init(M_JSWugong wugong)
        {
            _wugong = wugong;

            M_GWuGong gwugong = M_GWuGong.FindEntity((entity) => entity.f_name.Equals(wugong.f_wugongname));
            // The rarity value is used directly as an index, so rares and weapons need one sprite
            // per enum value.
            rare.sprite = rares[(int)gwugong.f_rare];

            switch (wugong.f_wugongtype)
            {
                case BingQiType.拳:
                    icon.sprite = Resources.Load("Texture/item/wg_quan01", typeof(Sprite)) as Sprite;
                    break;
                case BingQiType.刀:
                    icon.sprite = Resources.Load("Texture/item/wg_dao01", typeof(Sprite)) as Sprite;
                    break;
                case BingQiType.剑:
                    icon.sprite = Resources.Load("Texture/item/wg_jian01", typeof(Sprite)) as Sprite;
                    break;
                case BingQiType.枪:
                    icon.sprite = Resources.Load("Texture/item/wg_qiang01", typeof(Sprite)) as Sprite;
                    break;
                case BingQiType.棍:
                    icon.sprite = Resources.Load("Texture/item/wg_gun01", typeof(Sprite)) as Sprite;
                    break;
                case BingQiType.暗器:
                    icon.sprite = Resources.Load("Texture/item/wg_anqi01", typeof(Sprite)) as Sprite;
                    break;
                default:
                    icon.sprite = Resources.Load("Texture/item/wg_neigong01", typeof(Sprite)) as Sprite;
                    break;
            }
            weapon.sprite = weapons[(int)wugong.f_wugongtype];

            nameLabel.text = gwugong.f_chnname;
            nameLabel.color = gwugong.f_rare.getRareTextColor();
            jingjieLabel.text = "境界：第" + getChnNum(wugong.f_currentlv) + "重";

            // Progress is cumulative. The f_maxexp of every level below the current level is added
            // to the experience within the current level.
            var currentExp = wugong.f_currentexp;
            List<M_GWuGongDetail> list = M_GWuGongDetail.FindEntities((entity) => (entity.f_wugongname.Equals(wugong.f_wugongname) && entity.f_lv < wugong.f_currentlv));
            if (list.Count > 0)
            {
                foreach (M_GWuGongDetail detail in list)
                {
                    currentExp += detail.f_maxexp;
                }
            }

            // maxExpStart is the total experience needed to reach f_maxlv. The part of the bar
            // beyond it is covered by disablebar.
            var maxExpStart = 0;
            list = M_GWuGongDetail.FindEntities((entity) => (entity.f_wugongname.Equals(wugong.f_wugongname) && entity.f_lv < wugong.f_maxlv));
            if (list.Count > 0)
            {
                foreach (M_GWuGongDetail detail in list)
                {
                    maxExpStart += detail.f_maxexp;
                }
            }
            expLabel.text = currentExp + " / " + maxExpStart;

            float maxExp = 0;
            list = M_GWuGongDetail.FindEntities((entity) => entity.f_wugongname.Equals(wugong.f_wugongname));
            // Sorted by level ascending, although the sums below do not depend on order.
            list.Sort(delegate (M_GWuGongDetail x, M_GWuGongDetail y)
            {
                return x.f_lv - y.f_lv;
            });
            float maxExp1 = 0;
            float maxExp2 = 0;
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    maxExp += list[i].f_maxexp;
                    if (list[i].f_lv < 3)
                    {
                        maxExp1 += list[i].f_maxexp;
                    }
                    if (list[i].f_lv < 6)
                    {
                        maxExp2 += list[i].f_maxexp;
                    }
                }
            }

            // Worked example: with detail rows for levels 1 to 9 at 100 each, current level 4 with
            // 50 exp, and max level 6, currentExp is 350, maxExpStart is 500 and maxExp is 900.
            // The bar is then about 424 wide and the disabled part about 484 wide.
            expbar.sizeDelta = new Vector2(currentExp / maxExp * 1090, expbar.sizeDelta.y);
            disablebar.sizeDelta = new Vector2(((maxExp - maxExpStart) / maxExp) * 1090, expbar.sizeDelta.y);

            // Only the first two markers are positioned, at the total below level 3 and below
            // level 6. With the numbers above, they sit at x of about 121 and 303 on the 545
            // scale.
            pointTexts[0].transform.parent.transform.localPosition = new Vector3(maxExp1 / maxExp * 545, 0, 0);
            pointTexts[1].transform.parent.transform.localPosition = new Vector3(maxExp2 / maxExp * 545, 0, 0);
            // Marker i stands for level 3(i+1). It is white once reached, grey if f_maxlv can
            // still reach it, and otherwise its parent is hidden.
            for (int i = 0; i < 3; i++)
            {
                if (wugong.f_currentlv >= 3 * (i + 1))
                {
                    pointTexts[i].color = new Color32(255, 255, 255, 255);
                }
                else
                {
                    if (wugong.f_maxlv >= 3 * (i + 1))
                    {
                        pointTexts[i].color = new Color32(150, 150, 150, 255);
                    }
                    else
                    {
                        pointTexts[i].transform.parent.gameObject.SetActive(false);
                    }
                }
            }

            lightimg.color = gwugong.f_rare.getRareColor();

            // Two icons are always added, one for the sect and one for the first style. A third is
            // added only when f_liansuo_fg2 is not 无. Each call instantiates new children under
            // liansuoNode.
            var zhaoshi1 = Instantiate(liansuoPrefab, liansuoNode);
            M_GLianSuo liansuo = M_GLianSuo.FindEntity((entity) => entity.f_menpai.Equals(wugong.f_liansuo_mp));
            var url = "Texture/fengge/" + liansuo.f_png;
            var s1 = Resources.Load(url, typeof(Sprite)) as Sprite;
            zhaoshi1.sprite = s1;

            var zhaoshi2 = Instantiate(liansuoPrefab, liansuoNode);
            liansuo = M_GLianSuo.FindEntity((entity) => entity.f_fengge.Equals(wugong.f_liansuo_fg1));
            url = "Texture/fengge/" + liansuo.f_png;
            var s2 = Resources.Load(url, typeof(Sprite)) as Sprite;
            zhaoshi2.sprite = s2;

            if (!wugong.f_liansuo_fg2.Equals(LianSuo_FG.无))
            {
                var zhaoshi3 = Instantiate(liansuoPrefab, liansuoNode);
                liansuo = M_GLianSuo.FindEntity((entity) => entity.f_fengge.Equals(wugong.f_liansuo_fg2));
                url = "Texture/fengge/" + liansuo.f_png;
                var s3 = Resources.Load(url, typeof(Sprite)) as Sprite;
                zhaoshi3.sprite = s3;
            }

        }

        private string getChnNum(int i)
        {
            // Covers 0 to 10 only. Any other level throws an index exception.
            string[] list = new string[11] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };
            return list[i];
        }

        private bool isClick = true;
        public void showWugongDetail()
        {
            if (isClick)
            {
                SendMessageUpwards("showWugongWindow", _wugong);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
        }

        public void OnDrag(PointerEventData eventData)
        {
            WuGongPage.OnDrag(eventData);
        }


        public void OnBeginDrag(PointerEventData eventData)
        {
            // Blocks the detail window until OnEndDrag sets the flag back.
            isClick = false;
            WuGongPage.OnBeginDrag(eventData);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            isClick = true;
            WuGongPage.OnEndDrag(eventData);
        }
    }
