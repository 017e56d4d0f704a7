/*
 * Fills an item detail panel from one of three sources through separate init overloads: an owned
 * bag entry, an item template or a crafting recipe. Weapon and armour types get a stat text built
 * from the source's own values, while other types use the template's f_desc. Only the bag-entry
 * version adds a usage-requirement section, which checks each requirement against the protagonist.
 * showUseButton reveals an action button and stores its callback, and shiyong runs that callback
 * before the panel destroys itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ItemDetailWindow : MonoBehaviour
{
    public Text namelable;
    public Item item;
    public Text typelable;
    public Text rarelabel;
    public Text desclabel;
    public Text qtylabel;
    public Text buttonlabel;
    /// <summary>
    /// Callback for the use button, set only by showUseButton.
    /// </summary>
    private Action _action;

    /// <summary>
    /// The local item below shadows the field, so the Item component is reached as this.item. The
    /// template is found by matching f_name to f_daojuname.
    /// </summary>
    public void init(M_XingNang zhuangbei) {
        M_GItem item = M_GItem.FindEntity(entity=>entity.f_name.Equals(zhuangbei.f_daojuname));
        M_ZhuJue zhujue = M_ZhuJue.GetEntity(0);

        namelable.text = item.f_chnname;
        namelable.color = zhuangbei.f_rare.getRareTextColor();
        // A quantity of 1 or less leaves qtylabel unchanged.
        if(zhuangbei.f_qty>1) {
            qtylabel.text = "数量："+zhuangbei.f_qty;
        }
        this.item.init(zhuangbei);
        typelable.text = zhuangbei.f_type.ToString();
        rarelabel.text = zhuangbei.f_rare.ToString();
        
        string desc = "";

        // The six weapon types show f_zhushuxing as attack. Each extra stat is listed only when
        // above zero, after a blank line.
        if(zhuangbei.f_type.Equals(ItemType.拳套)||zhuangbei.f_type.Equals(ItemType.刀)||zhuangbei.f_type.Equals(ItemType.剑)||
            zhuangbei.f_type.Equals(ItemType.枪)||zhuangbei.f_type.Equals(ItemType.棍)||zhuangbei.f_type.Equals(ItemType.暗器)) {
            desc += "攻击力 "+zhuangbei.f_zhushuxing;
            if(zhuangbei.f_lvli > 0) {
                desc += "\n";
                desc += "\n";
                desc += "膂力 +"+zhuangbei.f_lvli;
            }
            if(zhuangbei.f_gengu > 0) {
                desc += "\n";
                desc += "\n";
                desc += "根骨 +"+zhuangbei.f_gengu;
            }
            if(zhuangbei.f_tipo > 0) {
                desc += "\n";
                desc += "\n";
                desc += "体魄 +"+zhuangbei.f_tipo;
            }
            if(zhuangbei.f_shenfa > 0) {
                desc += "\n";
                desc += "\n";
                desc += "身法 +"+zhuangbei.f_shenfa;
            }
        }else if(zhuangbei.f_type.Equals(ItemType.防具)) {
            desc += "生命值 +"+zhuangbei.f_zhushuxing;
            if(zhuangbei.f_lvli > 0) {
                desc += "\n";
                desc += "\n";
                desc += "膂力 +"+zhuangbei.f_lvli;
            }
            if(zhuangbei.f_gengu > 0) {
                desc += "\n";
                desc += "\n";
                desc += "根骨 +"+zhuangbei.f_gengu;
            }
            if(zhuangbei.f_tipo > 0) {
                desc += "\n";
                desc += "\n";
                desc += "体魄 +"+zhuangbei.f_tipo;
            }
            if(zhuangbei.f_shenfa > 0) {
                desc += "\n";
                desc += "\n";
                desc += "身法 +"+zhuangbei.f_shenfa;
            }
        }else {
            // Other types take the description from the M_GItem template, not from the bag entry.
            desc = item.f_desc;
        }

        // Header for the requirements. It is appended only if hasQU ends up true, so items without
        // requirements get no empty section.
        string quDesc = "\n\n\n使用条件：";
        bool hasQU = false;
        if(item.f_xianzhi_lvli>0) {
            hasQU = true;
            string str = "   膂力达到"+item.f_xianzhi_lvli;
            // A requirement the protagonist does not meet yet is wrapped in a color tag. The test
            // is strictly greater, so an exactly equal value counts as met.
            if(item.f_xianzhi_lvli > zhujue.f_lvli) {
                str = "<color=#A0373A>"+str+"</color>";
            }
            quDesc += "\n";
            quDesc += "\n";
            quDesc += str;
        }

            
        if(item.f_xianzhi_gengu>0) {
            hasQU = true;
            string str = "   根骨达到"+item.f_xianzhi_gengu;
            if(item.f_xianzhi_gengu > zhujue.f_gengu) {
                str = "<color=#A0373A>"+str+"</color>";
            }
            quDesc += "\n";
            quDesc += "\n";
            quDesc += str;
        }

            
        if(item.f_xianzhi_tipo>0) {
            hasQU = true;
            string str = "   体魄达到"+item.f_xianzhi_tipo;
            if(item.f_xianzhi_tipo > zhujue.f_tipo) {
                str = "<color=#A0373A>"+str+"</color>";
            }
            quDesc += "\n";
            quDesc += "\n";
            quDesc += str;
        }

            
        if(item.f_xianzhi_shenfa>0) {
            hasQU = true;
            string str = "   身法达到"+item.f_xianzhi_shenfa;
            if(item.f_xianzhi_shenfa > zhujue.f_shenfa) {
                str = "<color=#A0373A>"+str+"</color>";
            }
            quDesc += "\n";
            quDesc += "\n";
            quDesc += str;
        }

            
        if(item.f_xianzhi_xiuwei>0) {
            hasQU = true;
            string str = "   武学修为达到"+item.f_xianzhi_xiuwei;
            if(item.f_xianzhi_xiuwei > zhujue.f_wuxuexiuwei) {
                str = "<color=#A0373A>"+str+"</color>";
            }
            quDesc += "\n";
            quDesc += "\n";
            quDesc += str;
        }

        // Proficiency requirements apply only to manuals. The martial art named by f_usestring
        // decides which protagonist proficiency is compared, with 刀 and 剑 sharing one and 枪 and 棍
        // sharing one.
        if(item.f_xianzhi_jingtong>0) {
            if(item.f_type.Equals(ItemType.秘笈)) {
                hasQU = true;
                // type.f_type is read with no null check, so a matching art is expected to exist.
                M_GWuGong type = M_GWuGong.FindEntity(entity=>entity.f_name.Equals(item.f_usestring));
                string str = "";
                if(type.f_type.Equals(BingQiType.拳)) {
                    str = "   拳掌精通达到"+item.f_xianzhi_jingtong;
                    if(item.f_xianzhi_jingtong > zhujue.f_quanzhang) {
                        str = "<color=#A0373A>"+str+"</color>";
                    }
                }else if(type.f_type.Equals(BingQiType.刀) || type.f_type.Equals(BingQiType.剑)) {
                    str = "   刀剑精通达到"+item.f_xianzhi_jingtong;
                    if(item.f_xianzhi_jingtong > zhujue.f_daojian) {
                        str = "<color=#A0373A>"+str+"</color>";
                    }
                }else if(type.f_type.Equals(BingQiType.枪) || type.f_type.Equals(BingQiType.棍)) {
                    str = "   枪棒精通达到"+item.f_xianzhi_jingtong;
                    if(item.f_xianzhi_jingtong > zhujue.f_qiangbang) {
                        str = "<color=#A0373A>"+str+"</color>";
                    }
                }else if(type.f_type.Equals(BingQiType.暗器)) {
                    str = "   暗器精通达到"+item.f_xianzhi_jingtong;
                    if(item.f_xianzhi_jingtong > zhujue.f_anqi) {
                        str = "<color=#A0373A>"+str+"</color>";
                    }
                }else if(type.f_type.Equals(BingQiType.内功)) {
                    str = "   内功精通达到"+item.f_xianzhi_jingtong;
                    if(item.f_xianzhi_jingtong > zhujue.f_neigong) {
                        str = "<color=#A0373A>"+str+"</color>";
                    }
                }
                quDesc += "\n";
                quDesc += "\n";
                quDesc += str;
            }
        }
        // With no requirements, desc keeps only the stat or template text.
        if(hasQU) {
            desc += quDesc;
        }
        
        desclabel.text = desc;
    }

    /// <summary>
    /// Template view: no quantity and no requirements, and the description is f_desc for every
    /// type.
    /// </summary>
    public void init(M_GItem gitem) {
        namelable.text = gitem.f_chnname;
        namelable.color = gitem.f_rare.getRareTextColor();
        item.init(gitem, "");
        typelable.text = gitem.f_type.ToString();
        rarelabel.text = gitem.f_rare.ToString();
        
        string desc = gitem.f_desc;

        desclabel.text = desc;
    }

    /// <summary>
    /// Recipe view describes the product named by f_chanwuname. It shows the recipe's ranges
    /// instead of fixed values.
    /// </summary>
    public void init(M_PeiFang peiFang) {
        M_GItem gitem = M_GItem.FindEntity(entity=>entity.f_name.Equals(peiFang.f_chanwuname));
        namelable.text = gitem.f_chnname;
        namelable.color = gitem.f_rare.getRareTextColor();
        if(peiFang.f_chanwuqty>1) {
            qtylabel.text = "数量："+peiFang.f_chanwuqty;
        }
        item.init(peiFang);
        typelable.text = gitem.f_type.ToString();
        rarelabel.text = gitem.f_rare.ToString();
        
        string desc = "";

        if(gitem.f_type.Equals(ItemType.拳套)||gitem.f_type.Equals(ItemType.刀)||gitem.f_type.Equals(ItemType.剑)||
            gitem.f_type.Equals(ItemType.枪)||gitem.f_type.Equals(ItemType.棍)||gitem.f_type.Equals(ItemType.暗器)) {
            // Each attribute flagged by an f_guding field shows the same shared range
            // f_fujiavaluemin~f_fujiavaluemax, so min 2 and max 5 give "+2~5". The last line gives
            // the range for the number of extra attributes.
            desc += "攻击力 "+peiFang.f_zhushuxingmin+"~"+peiFang.f_zhushuxingmax;
            if(peiFang.f_guding_lv) {
                desc += "\n";
                desc += "\n";
                desc += "膂力 +"+peiFang.f_fujiavaluemin+"~"+peiFang.f_fujiavaluemax;
            }
            if(peiFang.f_guding_gengu) {
                desc += "\n";
                desc += "\n";
                desc += "根骨 +"+peiFang.f_fujiavaluemin+"~"+peiFang.f_fujiavaluemax;
            }
            if(peiFang.f_guding_tipo) {
                desc += "\n";
                desc += "\n";
                desc += "体魄 +"+peiFang.f_fujiavaluemin+"~"+peiFang.f_fujiavaluemax;
            }
            if(peiFang.f_guding_shenfa) {
                desc += "\n";
                desc += "\n";
                desc += "身法 +"+peiFang.f_fujiavaluemin+"~"+peiFang.f_fujiavaluemax;
            }
            desc += "\n";
            desc += "\n";
            desc += peiFang.f_fujiaqtymin+"~"+peiFang.f_fujiaqtymax+"条附加属性";
        }else if(gitem.f_type.Equals(ItemType.防具)) {
            desc += "生命值 +"+peiFang.f_zhushuxingmin+"~"+peiFang.f_zhushuxingmax;
            if(peiFang.f_guding_lv) {
                desc += "\n";
                desc += "\n";
                desc += "膂力 +"+peiFang.f_fujiavaluemin+"~"+peiFang.f_fujiavaluemax;
            }
            if(peiFang.f_guding_gengu) {
                desc += "\n";
                desc += "\n";
                desc += "根骨 +"+peiFang.f_fujiavaluemin+"~"+peiFang.f_fujiavaluemax;
            }
            if(peiFang.f_guding_tipo) {
                desc += "\n";
                desc += "\n";
                desc += "体魄 +"+peiFang.f_fujiavaluemin+"~"+peiFang.f_fujiavaluemax;
            }
            if(peiFang.f_guding_shenfa) {
                desc += "\n";
                desc += "\n";
                desc += "身法 +"+peiFang.f_fujiavaluemin+"~"+peiFang.f_fujiavaluemax;
            }
            desc += "\n";
            desc += "\n";
            desc += peiFang.f_fujiaqtymin+"~"+peiFang.f_fujiaqtymax+"条附加属性";
        }else {
            desc = gitem.f_desc;
        }
        desclabel.text = desc;
    }

    /// <summary>
    /// Hides the panel, then destroys it at once with DestroyImmediate rather than at the end of
    /// the frame.
    /// </summary>
    public void close() {
        gameObject.SetActive(false);
        DestroyImmediate(gameObject);
    }

    /// <summary>
    /// The button is the label's parent object and stays hidden until this call. The action is kept
    /// for shiyong.
    /// </summary>
    public void showUseButton(string buttonName, Action action) {
        buttonlabel.text = buttonName;
        buttonlabel.transform.parent.gameObject.SetActive(true);
        _action = action;
    }

    

    /// <summary>
    /// showUseButton must have run first so that _action is set. The callback runs before the panel
    /// is destroyed.
    /// </summary>
    public void shiyong() {
        _action();
        gameObject.SetActive(false);
        DestroyImmediate(gameObject);
    }
}
