/*
 * Runs the main character's bag screen: two slot widgets show the equipped weapon and armor, and a
 * scrolling grid lists bag items filtered by tab. Start calls init, which reads character record 0
 * to fill the slots and then opens tab 0. The tab toggles call showItems with an index from 0 to
 * 3, and each grid item's click opens a detail window through showXingNangItem. That window's
 * button runs xiexia, zhuangbei or shiyong. Each of these changes the M_XingNang and M_ZhuJue
 * records, recomputes through GongLi.Count, refreshes Top and rebuilds the grid.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class XingNang : MonoBehaviour
{
    /// <summary>
    /// Slot widget for the equipped weapon; it is filled and enabled when f_wuqiid is positive.
    /// </summary>
    public ZhuangBei wuqi;
    /// <summary>
    /// Slot widget for the equipped armor, handled the same way through f_fangjuid.
    /// </summary>
    public ZhuangBei fangju;

    /// <summary>
    /// Parent of the grid items; showItems empties it before each rebuild.
    /// </summary>
    public Transform itemNode;
    public Item itemPrefab;

    /// <summary>
    /// Passed to every spawned item's ScrollItem component.
    /// </summary>
    public ScrollRect scroll;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is non-null only while this component exists.
    /// </summary>
    static XingNang instance;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        init();
    }

    void OnDestroy()
    {
        instance = null;
    }

    private void init()
    {
        // Character record 0 is read as the main character everywhere in this class.
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        // A slot id of 0 or less means empty; xiexia writes -1 for this.
        if (zhujue.f_wuqiid > 0)
        {
            // Expects at least one equipped bag record whose f_zhuangbeiid matches the slot id;
            // list[0] takes the first match.
            List<M_XingNang> list = M_XingNang.FindEntities(entity => entity.f_iseuipped && entity.f_juesename.Equals("ZhuJue") && entity.f_zhuangbeiid.Equals(zhujue.f_wuqiid));
            wuqi.init(list[0]);
            wuqi.interactable = true;
        }
        else
        {
            wuqi.interactable = false;
        }
        if (zhujue.f_fangjuid > 0)
        {
            List<M_XingNang> list = M_XingNang.FindEntities(entity => entity.f_iseuipped && entity.f_juesename.Equals("ZhuJue") && entity.f_zhuangbeiid.Equals(zhujue.f_fangjuid));
            fangju.init(list[0]);
            fangju.interactable = true;
        }
        else
        {
            fangju.interactable = false;
        }
        // The screen always opens on the equipment tab.
        showItems(0);
    }

    /// <summary>
    /// Toggle handlers also fire when a toggle turns off, so each one acts only on isOn.
    /// </summary>
    public void showzhuangbei(bool isOn)
    {
        if (isOn)
        {
            showItems(0);
        }
    }

    public void showcailiao(bool isOn)
    {
        if (isOn)
        {
            showItems(1);
        }
    }

    public void showxiaohaopin(bool isOn)
    {
        if (isOn)
        {
            // Advances the tutorial before the consumables tab is drawn.
            GameTutor.Next();
            showItems(2);
        }
    }

    public void showqita(bool isOn)
    {
        if (isOn)
        {
            showItems(3);
        }
    }

    public void back()
    {
        GamePage.Back();
    }

    /// <summary>
    /// Rebuilds the grid for a tab: 0 equipment, 1 materials, 2 usable items, 3 the remaining
    /// listed types. Every case keeps only records owned by "ZhuJue".
    /// </summary>
    private void showItems(int tab)
    {
        // Clears the old items first; without this, each tab switch would add to the grid.
        itemNode.removeAllChildren();

        // Starts as an empty list, so a tab index outside 0 to 3 shows an empty grid.
        List<M_XingNang> list = new List<M_XingNang>();
        switch (tab)
        {
            case 0:
                // Only tab 0 drops equipped items, so equipped gear shows in the slots and not the
                // grid. Its seven types are the same ones showXingNangItem offers to equip.
                list = M_XingNang.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") &&
                  (entity.f_type.Equals(ItemType.拳套) || entity.f_type.Equals(ItemType.刀) || entity.f_type.Equals(ItemType.剑) || entity.f_type.Equals(ItemType.枪) || entity.f_type.Equals(ItemType.棍) ||
                  entity.f_type.Equals(ItemType.暗器) || entity.f_type.Equals(ItemType.防具)) && entity.f_iseuipped == false);
                break;
            case 1:
                list = M_XingNang.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") &&
                  (entity.f_type.Equals(ItemType.矿石) || entity.f_type.Equals(ItemType.草药) || entity.f_type.Equals(ItemType.皮毛) || entity.f_type.Equals(ItemType.玉石)));
                break;
            case 2:
                list = M_XingNang.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") &&
                  (entity.f_type.Equals(ItemType.丹药) || entity.f_type.Equals(ItemType.藏宝图) || entity.f_type.Equals(ItemType.钥匙) || entity.f_type.Equals(ItemType.秘笈) || entity.f_type.Equals(ItemType.图纸)));
                break;
            case 3:
                list = M_XingNang.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") &&
                  (entity.f_type.Equals(ItemType.酒类) || entity.f_type.Equals(ItemType.茶类) || entity.f_type.Equals(ItemType.棋谱) || entity.f_type.Equals(ItemType.琴谱) ||
                  entity.f_type.Equals(ItemType.书法) || entity.f_type.Equals(ItemType.绘画)));
                break;
        }
        // Order: new items first, then higher f_rare first, then f_type in ascending enum order.
        // For example, two non-new items with rare 3 and 1 return 1 - 3 = -2 when compared, so the
        // rare-3 item comes first.
        list.Sort((x, y) =>
        {
            if (!x.f_isnew.Equals(y.f_isnew))
            {
                if (x.f_isnew) { return -1; }
                if (y.f_isnew) { return 1; }
            }
            if (!x.f_rare.Equals(y.f_rare))
            {
                return (int)y.f_rare - (int)x.f_rare;
            }
            else
            {
                return (int)x.f_type - (int)y.f_type;
            }
        });

        for (int i = 0; i < list.Count; i++)
        {
            Item item = Instantiate(itemPrefab, itemNode);
            item.init(list[i]);
            // The click target is given as a method name string, so renaming showXingNangItem
            // means changing this string too.
            item.setClickFuntion("showXingNangItem", list[i]);
            item.GetComponent<ScrollItem>().scroll = scroll;
        }
    }

    /// <summary>
    /// Opens the detail window and picks at most one action button. Equipped items get unequip.
    /// Unequipped items of the seven equipment types get equip. Items of the three usable types get
    /// use unless their catalog use type is 无 or 洗髓. Any other item gets no button.
    /// </summary>
    public void showXingNangItem(M_XingNang item)
    {
        GameTutor.Next();
        ItemDetailWindow window = GameWindow.ShowItemDetailWindow();
        window.init(item);
        if (item.f_iseuipped)
        {
            window.showUseButton("卸下", () =>
            {
                xiexia(item);
            });
        }
        else
        {
            if (item.f_type.Equals(ItemType.拳套) || item.f_type.Equals(ItemType.刀) || item.f_type.Equals(ItemType.剑) ||
                item.f_type.Equals(ItemType.枪) || item.f_type.Equals(ItemType.棍) || item.f_type.Equals(ItemType.暗器) || item.f_type.Equals(ItemType.防具))
            {
                window.showUseButton("装备", () =>
                {
                    GameTutor.Next();
                    zhuangbei(item);

                });
            }
            else if (item.f_type.Equals(ItemType.丹药) || item.f_type.Equals(ItemType.秘笈) || item.f_type.Equals(ItemType.图纸))
            {
                // Finds the catalog entry by f_daojuname to read its use type; shiyong repeats
                // this lookup.
                M_GItem gitem = M_GItem.FindEntity(entity => entity.f_name.Equals(item.f_daojuname));
                if (!gitem.f_usetype.Equals(UseType.无))
                {
                    if (!gitem.f_usetype.Equals(UseType.洗髓))
                    {
                        window.showUseButton("使用", () =>
                        {
                            GameTutor.Next();
                            shiyong(item);
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unequips an item. Any type other than 防具 is treated as the weapon slot.
    /// </summary>
    public void xiexia(M_XingNang item)
    {
        item.f_iseuipped = false;
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);
        if (item.f_type.Equals(ItemType.防具))
        {
            // -1 marks the slot as empty for init and zhuangbei, which test for an id above 0.
            zhujue.f_fangjuid = -1;
        }
        else
        {
            zhujue.f_wuqiid = -1;
        }
        // Only positive bonuses are taken off, mirroring zhuangbei, which only adds positive ones;
        // this keeps the _plus totals balanced across equip and unequip.
        if (item.f_lvli > 0)
        {
            zhujue.f_lvli_plus -= item.f_lvli;
        }

        if (item.f_gengu > 0)
        {
            zhujue.f_genfu_plus -= item.f_gengu;
        }

        if (item.f_tipo > 0)
        {
            zhujue.f_tipo_plus -= item.f_tipo;
        }

        if (item.f_shenfa > 0)
        {
            zhujue.f_shenfa_plus -= item.f_shenfa;
        }

        // Recomputes derived values after the bonus totals change.
        GongLi.Count(zhujue, false);

        // Saves the change before the screen is refreshed.
        DB.Save();
        Top.UpdateTop();

        if (item.f_type.Equals(ItemType.防具))
        {
            // Hides the slot content and disables the slot so it cannot be clicked while empty.
            fangju.neirong.SetActive(false);
            fangju.interactable = false;
        }
        else
        {
            wuqi.neirong.SetActive(false);
            wuqi.interactable = false;
        }
        // Rebuilds tab 0 so the unequipped item shows up in the grid again.
        showItems(0);

    }


    /// <summary>
    /// Equips an item into its slot, swapping out any item already there, and updates the bonus
    /// totals.
    /// </summary>
    public void zhuangbei(M_XingNang item)
    {
        item.f_iseuipped = true;
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        // Stays null when the slot was empty, so no old bonuses are removed.
        M_XingNang old = null;
        if (item.f_type.Equals(ItemType.防具))
        {
            if (zhujue.f_fangjuid > 0)
            {
                // Same lookup as init: the currently equipped record in this slot. It is flagged
                // unequipped before its bonuses are subtracted below.
                old = M_XingNang.FindEntities(entity => entity.f_iseuipped && entity.f_juesename.Equals("ZhuJue") && entity.f_zhuangbeiid.Equals(zhujue.f_fangjuid))[0];
                old.f_iseuipped = false;
            }
            zhujue.f_fangjuid = item.f_zhuangbeiid;
        }
        else
        {
            if (zhujue.f_wuqiid > 0)
            {
                old = M_XingNang.FindEntities(entity => entity.f_iseuipped && entity.f_juesename.Equals("ZhuJue") && entity.f_zhuangbeiid.Equals(zhujue.f_wuqiid))[0];
                old.f_iseuipped = false;
            }
            zhujue.f_wuqiid = item.f_zhuangbeiid;
        }

        // The old item's positive bonuses are taken off before the new item's are added. For
        // example, an old f_lvli of 5 and a new one of 8 change f_lvli_plus by -5 and then +8, a
        // net of +3.
        if (old != null)
        {
            if (old.f_lvli > 0)
            {
                zhujue.f_lvli_plus -= old.f_lvli;
            }

            if (old.f_gengu > 0)
            {
                zhujue.f_genfu_plus -= old.f_gengu;
            }

            if (old.f_tipo > 0)
            {
                zhujue.f_tipo_plus -= old.f_tipo;
            }

            if (old.f_shenfa > 0)
            {
                zhujue.f_shenfa_plus -= old.f_shenfa;
            }
        }

        if (item.f_lvli > 0)
        {
            zhujue.f_lvli_plus += item.f_lvli;
        }

        if (item.f_gengu > 0)
        {
            zhujue.f_genfu_plus += item.f_gengu;
        }

        if (item.f_tipo > 0)
        {
            zhujue.f_tipo_plus += item.f_tipo;
        }

        if (item.f_shenfa > 0)
        {
            zhujue.f_shenfa_plus += item.f_shenfa;
        }



        // Recomputes with the same argument that xiexia uses.
        GongLi.Count(zhujue, false);
        Top.UpdateTop();


        if (item.f_type.Equals(ItemType.防具))
        {
            fangju.init(item);
            fangju.interactable = true;
        }
        else
        {
            wuqi.init(item);
            wuqi.interactable = true;
        }

        // Rebuilds tab 0: the new item leaves the grid and any replaced item comes back.
        showItems(0);
    }

    /// <summary>
    /// Uses a consumable, manual or blueprint. Every check runs and clears able when it fails, so
    /// several reasons can be reported together. The item is applied and one unit consumed only if
    /// all checks pass.
    /// </summary>
    public void shiyong(M_XingNang item)
    {
        // Called before any GameResult.Append in this method, so the messages below are added
        // after it.
        GameResult.Begin();
        M_GItem gItem = M_GItem.FindEntity(entity => entity.f_name.Equals(item.f_daojuname));
        bool able = true;

        M_ZhuJue zhuJue = M_ZhuJue.GetEntity(0);

        // Each stat limit applies only when positive and compares against the base stat plus the
        // equipment bonus. These four limits and the cultivation limit fail without adding a
        // message.
        if (gItem.f_xianzhi_lvli > 0 && gItem.f_xianzhi_lvli > zhuJue.f_lvli + zhuJue.f_lvli_plus)
        {
            able = false;
        }
        if (gItem.f_xianzhi_gengu > 0 && gItem.f_xianzhi_gengu > zhuJue.f_gengu + zhuJue.f_genfu_plus)
        {
            able = false;
        }
        if (gItem.f_xianzhi_tipo > 0 && gItem.f_xianzhi_tipo > zhuJue.f_tipo + zhuJue.f_tipo_plus)
        {
            able = false;
        }
        if (gItem.f_xianzhi_shenfa > 0 && gItem.f_xianzhi_shenfa > zhuJue.f_shenfa + zhuJue.f_shenfa_plus)
        {
            able = false;
        }
        if (gItem.f_xianzhi_xiuwei > 0 && gItem.f_xianzhi_xiuwei > zhuJue.f_wuxuexiuwei)
        {
            able = false;
        }
        // The proficiency limit is checked only for manuals. The proficiency field used depends on
        // the type of the martial art the manual teaches.
        if (gItem.f_xianzhi_jingtong > 0)
        {
            if (gItem.f_type.Equals(ItemType.秘笈))
            {
                M_GWuGong gweigong = M_GWuGong.FindEntity(entity => entity.f_name.Equals(gItem.f_usestring));
                if (gweigong.f_type.Equals(BingQiType.拳))
                {
                    if (gItem.f_xianzhi_jingtong > zhuJue.f_quanzhang)
                    {
                        able = false;
                        GameResult.Append("拳掌精通未达要求，无法学会武功。", ResultType.NORMAL);
                    }
                }
                else if (gweigong.f_type.Equals(BingQiType.刀) || gweigong.f_type.Equals(BingQiType.剑))
                {
                    if (gItem.f_xianzhi_jingtong > zhuJue.f_daojian)
                    {
                        able = false;
                        GameResult.Append("刀剑精通未达要求，无法学会武功。", ResultType.NORMAL);
                    }

                }
                else if (gweigong.f_type.Equals(BingQiType.枪) || gweigong.f_type.Equals(BingQiType.棍))
                {
                    if (gItem.f_xianzhi_jingtong > zhuJue.f_qiangbang)
                    {
                        able = false;
                        GameResult.Append("枪棒精通未达要求，无法学会武功。", ResultType.NORMAL);
                    }

                }
                else if (gweigong.f_type.Equals(BingQiType.暗器))
                {
                    if (gItem.f_xianzhi_jingtong > zhuJue.f_anqi)
                    {
                        able = false;
                        GameResult.Append("暗器精通未达要求，无法学会武功。", ResultType.NORMAL);
                    }

                }
                else if (gweigong.f_type.Equals(BingQiType.内功))
                {
                    if (gItem.f_xianzhi_jingtong > zhuJue.f_neigong)
                    {
                        able = false;
                        GameResult.Append("内功精通未达要求，无法学会武功。", ResultType.NORMAL);
                    }
                }
            }

        }
        // Healing items are refused when there is nothing to heal. The "new" variants count only
        // records with f_nianxian above 0, while the permanent variants count every record of that
        // injury type.
        if (gItem.f_usetype.Equals(UseType.治愈新的内伤) || gItem.f_usetype.Equals(UseType.治愈新的外伤) || gItem.f_usetype.Equals(UseType.治愈永久内伤) || gItem.f_usetype.Equals(UseType.治愈永久外伤))
        {
            if (gItem.f_usetype.Equals(UseType.治愈新的内伤))
            {
                if (M_ShangBing.FindEntities(entity => entity.f_type.Equals(ShangBingType.内伤) && entity.f_nianxian > 0).Count == 0)
                {
                    able = false;
                    GameResult.Append("身上没有新的内伤，无需服用", ResultType.NORMAL);
                }
            }
            else if (gItem.f_usetype.Equals(UseType.治愈新的外伤))
            {
                if (M_ShangBing.FindEntities(entity => entity.f_type.Equals(ShangBingType.外伤) && entity.f_nianxian > 0).Count == 0)
                {
                    able = false;
                    GameResult.Append("身上没有新的外伤，无需服用", ResultType.NORMAL);
                }
            }
            else if (gItem.f_usetype.Equals(UseType.治愈永久内伤))
            {
                if (M_ShangBing.FindEntities(entity => entity.f_type.Equals(ShangBingType.内伤)).Count == 0)
                {
                    able = false;
                    GameResult.Append("身上没有内伤，无需服用", ResultType.NORMAL);
                }
            }
            else if (gItem.f_usetype.Equals(UseType.治愈永久外伤))
            {
                if (M_ShangBing.FindEntities(entity => entity.f_type.Equals(ShangBingType.外伤)).Count == 0)
                {
                    able = false;
                    GameResult.Append("身上没有外伤，无需服用", ResultType.NORMAL);
                }
            }
        }
        // Action-point items are refused when the current value has already reached the maximum.
        if (gItem.f_usetype.Equals(UseType.回复行动力) && zhuJue.f_xingdongli >= zhuJue.f_maxxingdongli)
        {
            able = false;
            GameResult.Append("当前行动力已满，无需服用", ResultType.NORMAL);
        }

        if (item.f_type.Equals(ItemType.秘笈))
        {
            // The count leaves out the art this manual teaches, so rereading a known manual is
            // never blocked by the cap. For example, with a cap of 5 and 5 arts known including
            // this one, the count is 4 and use is allowed.
            if (M_JSWugong.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") && !entity.f_wugongname.Equals(gItem.f_usestring)).Count >= zhuJue.f_maxwugongqty)
            {
                able = false;
                GameResult.Append("武功数量已到达上限", ResultType.NORMAL);
            }
        }
        if (able)
        {
            if (item.f_type.Equals(ItemType.丹药))
            {
                SE.DanYao.Play();
                // All four healing use types pass the catalog item to ShangBing.ChiYao.
                if (gItem.f_usetype.Equals(UseType.治愈新的内伤))
                {
                    ShangBing.ChiYao(gItem);
                }
                else if (gItem.f_usetype.Equals(UseType.治愈新的外伤))
                {
                    ShangBing.ChiYao(gItem);
                }
                else if (gItem.f_usetype.Equals(UseType.治愈永久内伤))
                {
                    ShangBing.ChiYao(gItem);
                }
                else if (gItem.f_usetype.Equals(UseType.治愈永久外伤))
                {
                    ShangBing.ChiYao(gItem);
                }
                else if (gItem.f_usetype.Equals(UseType.延长寿命))
                {
                    GameResult.Append("延长了 " + (int)gItem.f_usevalue + " 年寿命", ResultType.GOOD);
                    zhuJue.f_maxold += (int)gItem.f_usevalue;
                }
                else if (gItem.f_usetype.Equals(UseType.回复行动力))
                {
                    GameResult.Append("回复了 " + (int)gItem.f_usevalue + " 点行动力", ResultType.GOOD);
                    zhuJue.f_xingdongli += (int)gItem.f_usevalue;
                }
                else if (gItem.f_usetype.Equals(UseType.提升属性))
                {
                    // Each stat grows by usevalue, limited to the room left under 999 plus that
                    // stat's max bonus and never below 0. For example, f_lvli 995, f_lvli_max_plus
                    // 0 and usevalue 10 give a gain of 4. The messages below still show the full
                    // usevalue.
                    zhuJue.f_lvli += Mathf.Max(0, Mathf.Min((int)gItem.f_usevalue, 999 + zhuJue.f_lvli_max_plus - zhuJue.f_lvli));
                    zhuJue.f_gengu += Mathf.Max(0, Mathf.Min((int)gItem.f_usevalue, 999 + zhuJue.f_gengu_max_plus - zhuJue.f_gengu));
                    zhuJue.f_tipo += Mathf.Max(0, Mathf.Min((int)gItem.f_usevalue, 999 + zhuJue.f_tipo_max_plus - zhuJue.f_tipo));
                    zhuJue.f_shenfa += Mathf.Max(0, Mathf.Min((int)gItem.f_usevalue, 999 + zhuJue.f_shenfa_max_plus - zhuJue.f_shenfa));
                    GameResult.Append("膂力 +" + gItem.f_usevalue, ResultType.GOOD);
                    GameResult.Append("根骨 +" + gItem.f_usevalue, ResultType.GOOD);
                    GameResult.Append("体魄 +" + gItem.f_usevalue, ResultType.GOOD);
                    GameResult.Append("身法 +" + gItem.f_usevalue, ResultType.GOOD);
                }

            }
            else if (item.f_type.Equals(ItemType.秘笈))
            {
                SE.Page.Play();
                M_JSWugong jSWugong = M_JSWugong.FindEntity(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_wugongname.Equals(gItem.f_usestring));
                M_GWuGong gWuGong = M_GWuGong.FindEntity(entity => entity.f_name.Equals(gItem.f_usestring));
                // A known art keeps the higher of its current and offered max level, so a weaker
                // manual never lowers the cap.
                if (jSWugong != null)
                {
                    jSWugong.f_maxlv = Mathf.Max(jSWugong.f_maxlv, (int)gItem.f_usevalue);
                }
                else
                {
                    // A new art starts at level 0 with 0 experience, and its experience cap comes
                    // from the art's level-1 detail row.
                    M_GWuGongDetail detail = M_GWuGongDetail.FindEntity(entity => entity.f_wugongname.Equals(gWuGong.f_name) && entity.f_lv.Equals(1));
                    jSWugong = M_JSWugong.NewEntity();
                    jSWugong.f_name = ID.create().ToString();
                    jSWugong.f_juesename = "ZhuJue";
                    jSWugong.f_currentexp = 0;
                    jSWugong.f_currentlv = 0;
                    jSWugong.f_wugongname = gItem.f_usestring;
                    jSWugong.f_maxexp = detail.f_maxexp;
                    jSWugong.f_maxlv = (int)gItem.f_usevalue;
                    jSWugong.f_wugongtype = gWuGong.f_type;
                    jSWugong.f_liansuo_mp = gWuGong.f_liansuo_mp;
                    jSWugong.f_liansuo_fg1 = gWuGong.f_liansuo_fg1;
                    jSWugong.f_liansuo_fg2 = gWuGong.f_liansuo_fg2;

                    // This is raised only when a new art record is created.
                    DS.setEvent(DS_Event.wugong);
                }
                // Cultivation grows by f_usevalue2 and is clamped to 100.
                zhuJue.f_wuxuexiuwei += gItem.f_usevalue2;
                if (zhuJue.f_wuxuexiuwei > 100)
                {
                    zhuJue.f_wuxuexiuwei = 100;
                }

                GameResult.Append("武学修为 +" + gItem.f_usevalue2, ResultType.GOOD);
                GameResult.Append("学会了武功 " + gItem.f_chnname, ResultType.GOOD);



                // Goals counting total arts get the new count as their value. Only goals flagged
                // current have f_canget updated, set true once the value reaches f_qty.
                List<M_JSWugong> gongfulist = M_JSWugong.FindEntities(entity => entity.f_juesename.Equals("ZhuJue"));
                var biaolist = M_MuBiao.FindEntities(entity => entity.f_type.Equals(MuBiaoType.累计武功) && entity.f_isfinish == false);
                foreach (var mubiao in biaolist)
                {
                    mubiao.f_value = gongfulist.Count;
                    if (mubiao.f_iscurrent)
                    {
                        if (mubiao.f_value.CompareTo(mubiao.f_qty) >= 0)
                        {
                            mubiao.f_canget = true;
                        }
                        else
                        {
                            mubiao.f_canget = false;
                        }
                    }
                }

                // Arts whose f_liansuo_mp matches the character's f_menpai, compared as strings,
                // feed the same-sect goals in the same way.
                gongfulist = M_JSWugong.FindEntities(entity => entity.f_juesename.Equals("ZhuJue") && entity.f_liansuo_mp.ToString().Equals(zhuJue.f_menpai.ToString()));


                biaolist = M_MuBiao.FindEntities(entity => entity.f_type.Equals(MuBiaoType.本派武功) && entity.f_isfinish == false);
                foreach (var mubiao in biaolist)
                {
                    mubiao.f_value = gongfulist.Count;
                    if (mubiao.f_iscurrent)
                    {
                        if (mubiao.f_value.CompareTo(mubiao.f_qty) >= 0)
                        {
                            mubiao.f_canget = true;
                        }
                        else
                        {
                            mubiao.f_canget = false;
                        }
                    }
                }



            }
            else if (item.f_type.Equals(ItemType.图纸))
            {
                SE.Page.Play();
                // Marks the recipe named by the blueprint as learned, and names its product in the
                // message.
                M_PeiFang peifang = M_PeiFang.FindEntity(entity => entity.f_name.Equals(gItem.f_usestring));
                M_GItem daoju = M_GItem.FindEntity(entity => entity.f_name.Equals(peifang.f_chanwuname));
                peifang.f_islearned = true;
                GameResult.Append("学会了「" + daoju.f_chnname + "」的制作方法", ResultType.GOOD);
            }


            // One unit is consumed per successful use, and the record is deleted when the quantity
            // reaches 0.
            item.f_qty--;
            if (item.f_qty == 0)
            {
                item.Delete();
            }

            GongLi.Count(zhuJue);
            Top.UpdateTop();

            // Rebuilds tab 2, where the usable types are listed, to show the new quantity or the
            // removed item.
            showItems(2);
        }
    }
}
