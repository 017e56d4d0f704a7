/*
 * Runs a trading window over M_XingNang records: buying from an NPC owner, or selling items whose
 * owner name is "ZhuJue". onToggle fills the list for tab 0 (the NPC's stock) or tab 1 (the
 * player's sellable items) and sets _costPercent. Clicking an entry calls xuanzehuowu, which sets
 * _currentItem and shows its details; qtyPre and qtyNext then adjust _qty. maimaiconfirm moves
 * gold and records, saves, and rebuilds the list through reloadItems. Every price is
 * Mathf.RoundToInt(f_ccost * _costPercent) * _qty, and onToggle lists nothing until an init method
 * has set _npcname.
 */
using System;
using BansheeGz.BGDatabase;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class JiaoYiWindow : MonoBehaviour
{
    public Transform itemnode;
    public Item itemPrefabs;
    public GameObject detailnode;
    public Text namelabel, typelabel, qtylabel, goldlabel, buttonlabel, desclabel;
    public ToggleButton toggleButton;
    public ScrollRect scroll;

    /// <summary>
    /// Per-unit price multiplier set by onToggle: 2.2 in the initJiaoYi mode, 0.4 for the
    /// "库房执事_shop" shop, 1 for other shops, and 0.22 on the sell tab.
    /// </summary>
    private float _costPercent;
    /// <summary>
    /// Units chosen for the current item; the arrow methods keep it between 1 and the item's f_qty.
    /// </summary>
    private int _qty;
    /// <summary>
    /// Record shown in the detail panel. Its f_juesename decides every branch: "ZhuJue" means it is
    /// being sold, any other owner means it is being bought.
    /// </summary>
    private M_XingNang _currentItem;
    /// <summary>
    /// Owner name whose records fill tab 0; while it is null, onToggle clears the list and returns.
    /// </summary>
    private string _npcname;
    /// <summary>
    /// Set by initJiaoYi and cleared by initMaiMai; onToggle reads it to choose the 2.2 buy
    /// multiplier.
    /// </summary>
    private bool _isJiaoYi;

    /// <summary>
    /// Single buy tab: tab 0 will list records owned by exactly the NPC's f_name.
    /// </summary>
    public void initJiaoYi(M_Npc npc)
    {
        _npcname = npc.f_name;
        _isJiaoYi = true;
        toggleButton.init(0, "买入");
        toggleButton.isOn = true;
    }

    /// <summary>
    /// Shop mode lists records owned under the NPC name plus "_shop", so only those records show on
    /// tab 0. A second toggle is cloned for index 1, which onToggle handles as the sell branch.
    /// </summary>
    public void initMaiMai(M_Npc npc)
    {
        _npcname = npc.f_name + "_shop";
        _isJiaoYi = false;
        toggleButton.init(0, "买入");
        // The clone is created under the same parent, so it sits beside the original toggle.
        Instantiate(toggleButton, toggleButton.transform.parent).init(1, "卖出");
        toggleButton.isOn = true;
    }

    /// <summary>
    /// Lowers the quantity by one, with a floor of 1, and reprices. For a purchase it also
    /// re-enables the button once the smaller total fits the player's gold.
    /// </summary>
    public void qtyPre()
    {
        var info = M_GItem.FindEntity((entity) =>
        {
            return entity.f_name.Equals(_currentItem.f_daojuname);
        });
        var zj = M_ZhuJue.GetEntity(0);

        _qty--;

        if (_qty < 1)
        {
            _qty = 1;
        }

        qtylabel.text = _qty.ToString() + "/" + _currentItem.f_qty;
        // Rounding is applied per unit before multiplying: f_ccost 100 at 2.2 gives 220 per unit,
        // so 3 units cost 660.
        var cost = Mathf.RoundToInt(info.f_ccost * _costPercent) * _qty;
        goldlabel.text = cost.ToGoldString();

        // Sales never check gold; only a purchase compares the total with the player's f_gold.
        if (!_currentItem.f_juesename.Equals("ZhuJue"))
        {
            if (cost.CompareTo(zj.f_gold) > 0)
            {
                buttonlabel.transform.parent.GetComponent<Button>().interactable = false;
            }
            else
            {
                buttonlabel.transform.parent.GetComponent<Button>().interactable = true;
            }
        }
    }

    /// <summary>
    /// Tests the next quantity, capped at f_qty, before changing anything. If that purchase would
    /// exceed the gold, the method returns and leaves _qty and the labels as they were.
    /// </summary>
    public void qtyNext()
    {
        var info = M_GItem.FindEntity((entity) =>
        {
            return entity.f_name.Equals(_currentItem.f_daojuname);
        });
        var zj = M_ZhuJue.GetEntity(0);

        if (!_currentItem.f_juesename.Equals("ZhuJue"))
        {
            // Example: unit 220, _qty 2, stock 5, gold 500 gives 660 > 500, so it returns and _qty
            // stays 2.
            if ((Mathf.RoundToInt(info.f_ccost * _costPercent) * ((_qty + 1) > _currentItem.f_qty ? _currentItem.f_qty : _qty + 1)).CompareTo(zj.f_gold) > 0)
            {
                return;
            }
        }

        _qty++;

        // At the stock limit a further press only redraws the same values.
        if (_qty > _currentItem.f_qty)
        {
            _qty = _currentItem.f_qty;
        }
        qtylabel.text = _qty.ToString() + "/" + _currentItem.f_qty;
        var cost = Mathf.RoundToInt(info.f_ccost * _costPercent) * _qty;
        goldlabel.text = cost.ToGoldString();

        if (!_currentItem.f_juesename.Equals("ZhuJue"))
        {
            if (cost.CompareTo(zj.f_gold) > 0)
            {
                buttonlabel.transform.parent.GetComponent<Button>().interactable = false;
            }
            else
            {
                buttonlabel.transform.parent.GetComponent<Button>().interactable = true;
            }
        }
    }

    /// <summary>
    /// Hides the window and then destroys it at once, so nothing on it can be used afterwards.
    /// </summary>
    public void close()
    {
        gameObject.SetActive(false);
        DestroyImmediate(gameObject);
    }

    /// <summary>
    /// Click handler wired in onToggle. It resets the quantity to 1, shows name, rarity colour,
    /// type and price, builds the description, and sets the button label and state.
    /// </summary>
    public void xuanzehuowu(M_XingNang zhuangbei)
    {
        detailnode.SetActive(true);

        _currentItem = zhuangbei;

        var zj = M_ZhuJue.GetEntity(0);

        var info = M_GItem.FindEntity((entity) =>
        {
            return entity.f_name.Equals(zhuangbei.f_daojuname);
        });

        namelabel.text = info.f_chnname;
        namelabel.color = info.f_rare.getRareTextColor();
        typelabel.text = info.f_type.ToString();

        _qty = 1;
        qtylabel.text = _qty.ToString() + "/" + _currentItem.f_qty;
        var cost = Mathf.RoundToInt(info.f_ccost * _costPercent) * _qty;
        goldlabel.text = cost.ToGoldString();

        // 描述
        var desc = "";
        // The six listed types show f_zhushuxing under the first label, then each stat bonus above
        // zero on its own line; zero bonuses are left out.
        if (zhuangbei.f_type.Equals(ItemType.拳套) || zhuangbei.f_type.Equals(ItemType.刀) || zhuangbei.f_type.Equals(ItemType.剑) || zhuangbei.f_type.Equals(ItemType.枪) || zhuangbei.f_type.Equals(ItemType.棍) || zhuangbei.f_type.Equals(ItemType.暗器))
        {
            desc += "攻击力 " + zhuangbei.f_zhushuxing;
            if (zhuangbei.f_lvli > 0)
            {
                desc += "\n";
                desc += "膂力 +" + zhuangbei.f_lvli;
            }

            if (zhuangbei.f_gengu > 0)
            {
                desc += "\n";
                desc += "根骨 +" + zhuangbei.f_gengu;
            }

            if (zhuangbei.f_tipo > 0)
            {
                desc += "\n";
                desc += "体魄 +" + zhuangbei.f_tipo;
            }

            if (zhuangbei.f_shenfa > 0)
            {
                desc += "\n";
                desc += "身法 +" + zhuangbei.f_shenfa;
            }
        }
        else if (zhuangbei.f_type.Equals(ItemType.防具))
        {
            desc += "生命值 +" + zhuangbei.f_zhushuxing;

            if (zhuangbei.f_lvli > 0)
            {
                desc += "\n";
                desc += "膂力 +" + zhuangbei.f_lvli;
            }

            if (zhuangbei.f_gengu > 0)
            {
                desc += "\n";
                desc += "根骨 +" + zhuangbei.f_gengu;
            }

            if (zhuangbei.f_tipo > 0)
            {
                desc += "\n";
                desc += "体魄 +" + zhuangbei.f_tipo;
            }

            if (zhuangbei.f_shenfa > 0)
            {
                desc += "\n";
                desc += "身法 +" + zhuangbei.f_shenfa;
            }
        }
        else
        {
            // Any other type shows the catalogue text from the matching M_GItem.
            desc = info.f_desc;
        }

        desclabel.text = desc;

        // Selling is always enabled. Buying is enabled only when the price of one unit fits in
        // f_gold.
        if (zhuangbei.f_juesename.Equals("ZhuJue"))
        {
            buttonlabel.text = "出售";
            buttonlabel.transform.parent.GetComponent<Button>().interactable = true;
        }
        else
        {
            buttonlabel.text = "购买";

            if (cost.CompareTo(zj.f_gold) > 0)
            {
                buttonlabel.transform.parent.GetComponent<Button>().interactable = false;
            }
            else
            {
                buttonlabel.transform.parent.GetComponent<Button>().interactable = true;
            }
        }
    }

    /// <summary>
    /// Carries out the trade for _qty units, reports through GameResult, saves with DB.Save,
    /// redraws the list and top bar, and sends a quest message naming the action. isKeep records
    /// whether _currentItem still exists and should stay selected; isBuy picks which tab
    /// reloadItems reopens.
    /// </summary>
    public void maimaiconfirm()
    {
        var info = M_GItem.FindEntity((entity) =>
        {
            return entity.f_name.Equals(_currentItem.f_daojuname);
        });
        var zj = M_ZhuJue.GetEntity(0);

        GameResult.Begin();

        SE.Coin.Play();

        var isKeep = true;
        var isBuy = true;

        if (_currentItem.f_juesename.Equals("ZhuJue"))
        {
            isBuy = false;
            var cost = Mathf.RoundToInt(info.f_ccost * _costPercent) * _qty;
            zj.f_gold += cost;
            GameResult.Append("获得了 " + cost.ToGoldString(), ResultType.NORMAL);
            // For the seven listed types the whole record is deleted whatever _qty is. Other items
            // lose _qty units and are deleted at zero: selling 3 of 5 leaves 2 and keeps the item
            // selected.
            if (_currentItem.f_type.Equals(ItemType.拳套) || _currentItem.f_type.Equals(ItemType.刀) || _currentItem.f_type.Equals(ItemType.剑) || _currentItem.f_type.Equals(ItemType.枪) || _currentItem.f_type.Equals(ItemType.棍) || _currentItem.f_type.Equals(ItemType.暗器) || _currentItem.f_type.Equals(ItemType.防具))
            {
                _currentItem.Delete();
                isKeep = false;
            }
            else
            {
                _currentItem.f_qty -= _qty;
                if (_currentItem.f_qty <= 0)
                {
                    isKeep = false;
                    _currentItem.Delete();
                }
            }
        }
        else
        {
            var cost = Mathf.RoundToInt(info.f_ccost * _costPercent) * _qty;
            // When the total exceeds the gold, only a failure message is added. isKeep and isBuy
            // stay true, so the same item is shown again.
            if (cost.CompareTo(zj.f_gold) > 0)
            {
                GameResult.Append("银两不足", ResultType.BAD);
            }
            else
            {
                GameResult.Append("获得了「" + info.f_chnname + "」", ResultType.GOOD);
                zj.f_gold -= cost;
                DS.setCost(DS_Cost.买卖, cost);
                if (_currentItem.f_type.Equals(ItemType.拳套) || _currentItem.f_type.Equals(ItemType.刀) || _currentItem.f_type.Equals(ItemType.剑) || _currentItem.f_type.Equals(ItemType.枪) || _currentItem.f_type.Equals(ItemType.棍) || _currentItem.f_type.Equals(ItemType.暗器) || _currentItem.f_type.Equals(ItemType.防具))
                {
                    // Equipment changes owner rather than being copied, so it leaves the NPC's
                    // list; MuBiaoPage.GetItem is then given the record.
                    _currentItem.f_juesename = "ZhuJue";
                    isKeep = false;
                    MuBiaoPage.GetItem(_currentItem);
                }
                else
                {
                    // Stackable items merge into a player stack with the same f_daojuname, or else
                    // a duplicate record holding _qty is created. The seller's stack then shrinks:
                    // NPC has 4, player has 2, buy 3 gives player 5 and NPC 1.
                    var haveExist = M_XingNang.FindEntity((entity) =>
                    {
                        return entity.f_juesename.Equals("ZhuJue") && entity.f_daojuname.Equals(_currentItem.f_daojuname);
                    });

                    if (haveExist == null)
                    {
                        var tempItem = (M_XingNang)_currentItem.Duplicate();
                        tempItem.f_qty = _qty;
                        tempItem.f_juesename = "ZhuJue";
                    }
                    else
                    {
                        haveExist.f_qty += _qty;
                    }

                    _currentItem.f_qty -= _qty;

                    if (_currentItem.f_qty <= 0)
                    {
                        isKeep = false;
                        _currentItem.Delete();
                    }
                }
            }
        }

        DB.Save();

        // Reopens the tab the trade came from, reselecting the item only when isKeep is still
        // true.
        reloadItems(isKeep, isBuy);
        Top.UpdateTop();

        if (isBuy)
        {
            GameQuest.ReceiveMsg(new QuestMsg("购买"));
        }
        else
        {
            GameQuest.ReceiveMsg(new QuestMsg("出售"));
        }
    }

    /// <summary>
    /// onToggle hides the detail panel, so a remaining item is shown again here. _qty is reset to 1
    /// if it now exceeds the stock: 3 sold from 5 leaves 2, and 3 &gt; 2 gives 1.
    /// </summary>
    private void reloadItems(bool isKeep, bool isBuy)
    {
        itemnode.removeAllChildren();
        if (isBuy)
        {
            onToggle(0);
        }
        else
        {
            onToggle(1);
        }

        if (isKeep)
        {
            detailnode.SetActive(true);

            var info = M_GItem.FindEntity((entity) =>
            {
                return entity.f_name.Equals(_currentItem.f_daojuname);
            });

            // On the sell side the button label and state set earlier by xuanzehuowu are left as
            // they were.
            if (_currentItem.f_juesename.Equals("ZhuJue"))
            {
                if (_qty.CompareTo(_currentItem.f_qty) > 0)
                {
                    _qty = 1;
                }

                qtylabel.text = _qty.ToString() + "/" + _currentItem.f_qty;
                var cost = Mathf.RoundToInt(info.f_ccost * _costPercent) * _qty;
                goldlabel.text = cost.ToGoldString();
            }
            else
            {
                // On the buy side the button is relabelled and checked again against the reduced
                // gold.
                var zj = M_ZhuJue.GetEntity(0);
                if (_qty.CompareTo(_currentItem.f_qty) > 0)
                {
                    _qty = 1;
                }

                qtylabel.text = _qty.ToString() + "/" + _currentItem.f_qty;
                var cost = Mathf.RoundToInt(info.f_ccost * _costPercent) * _qty;
                goldlabel.text = cost.ToGoldString();
                buttonlabel.text = "购买";
                if (cost.CompareTo(zj.f_gold) > 0)
                {
                    buttonlabel.transform.parent.GetComponent<Button>().interactable = false;
                }
                else
                {
                    buttonlabel.transform.parent.GetComponent<Button>().interactable = true;
                }
            }
        }
    }

    /// <summary>
    /// Clears the list and hides the details. Index 0 lists records owned by _npcname; any other
    /// index lists "ZhuJue" records that are neither 钥匙 nor 秘笈 and are not equipped. Each entry is
    /// built from itemPrefabs at 0.8 scale and wired to xuanzehuowu.
    /// </summary>
    public void onToggle(int index)
    {
        itemnode.removeAllChildren();
        detailnode.SetActive(false);

        if (_npcname == null)
        {
            return;
        }

        if (index == 0)
        {
            var items = M_XingNang.FindEntities((entity) =>
            {
                return entity.f_juesename.Equals(_npcname);
            });

            if (_isJiaoYi)
            {
                _costPercent = 2.2f;
            }
            else
            {
                if (_npcname.Equals("库房执事_shop"))
                {
                    _costPercent = 0.4f;
                }
                else
                {
                    _costPercent = 1;
                }
            }

            // Sorts by f_rare descending, then f_type ascending. List.Sort is not stable, so ties
            // may appear in any order.
            items.Sort((x, y) =>
            {
                if (!x.f_rare.Equals(y.f_rare))
                {
                    return y.f_rare - x.f_rare;
                }
                if (!x.f_type.Equals(y.f_type))
                {
                    return x.f_type - y.f_type;
                }

                return 0;
            });

            for (int i = 0; i < items.Count; i++)
            {
                var item = Instantiate(itemPrefabs, itemnode);
                item.init(items[i]);
                item.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                item.GetComponent<ScrollItem>().scroll = scroll;
                // The handler is registered by method name, with the record itself as the
                // argument.
                item.setClickFuntion("xuanzehuowu", items[i]);
            }
        }
        else
        {
            var items = M_XingNang.FindEntities((entity) =>
            {
                if (entity.f_juesename.Equals("ZhuJue"))
                {
                    if (!entity.f_type.Equals(ItemType.钥匙))
                    {
                        if (!entity.f_type.Equals(ItemType.秘笈))
                        {
                            if (!entity.f_iseuipped)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            });

            // Selling pays 22% of catalogue cost per unit in every shop: f_ccost 100 sells for 22
            // each.
            _costPercent = 0.22f;

            items.Sort((x, y) =>
            {
                if (!x.f_rare.Equals(y.f_rare))
                {
                    return y.f_rare - x.f_rare;
                }
                if (!x.f_type.Equals(y.f_type))
                {
                    return x.f_type - y.f_type;
                }

                return 0;
            });

            for (int i = 0; i < items.Count; i++)
            {
                var item = Instantiate(itemPrefabs, itemnode);
                item.init(items[i]);
                item.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                item.setClickFuntion("xuanzehuowu", items[i]);
                item.GetComponent<ScrollItem>().scroll = scroll;
            }
        }
    }
}
