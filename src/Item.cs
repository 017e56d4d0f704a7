/*
 * Fills a grid slot for one of several record kinds: a bag entry, a recipe, a duel skill, a skill
 * definition, or a material with a given quantity. Each overload sets the rarity frame, glow
 * colour, icon, name and quantity text. showNothing blanks the slot and disables its Button.
 * setClickFuntion re-enables the Button and stores a method name and argument, which selectItem
 * then sends up the hierarchy. Only the material overload restores the white colours that
 * showNothing clears.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Item : MonoBehaviour
{
    public Image rare;
    public Image lightimg;
    public Image icon;
    public Text textLabel;
    public Text qtyLabel;
    public Sprite[] rares;

    /// <summary>
    /// Argument and method name that selectItem passes to SendMessageUpwards; both are set by
    /// setClickFuntion.
    /// </summary>
    private object _clickParam;
    private string _clickFunction;

    #region 装备
    public void init(M_XingNang zhuangbei)
    {
        //查询该装备的信息
        M_GItem item = M_GItem.FindEntity((M_GItem entity) =>
        {
            return entity.f_name.Equals(zhuangbei.f_daojuname);
        });

        // The rarity value indexes rares directly here, whereas the two skill overloads subtract
        // one first.
        rare.sprite = rares[(int)zhuangbei.f_rare];
        lightimg.color = zhuangbei.f_rare.getRareColor();
        icon.sprite = Resources.Load("Texture/item/" + item.f_png, typeof(Sprite)) as Sprite;
        textLabel.text = item.f_chnname;
        textLabel.color = zhuangbei.f_rare.getRareTextColor();
        // A quantity of 1 or less leaves the label empty, so single items show no count.
        if (zhuangbei.f_qty > 1)
        {
            qtyLabel.text = zhuangbei.f_qty + "";
        }
        else
        {
            qtyLabel.text = "";
        }
    }
    #endregion

    #region 配方
    public void init(M_PeiFang peifang)
    {
        //查询该配方的信息
        M_GItem item = M_GItem.FindEntity((M_GItem entity) =>
        {
            return entity.f_name.Equals(peifang.f_chanwuname);
        });

        rare.sprite = rares[(int)peifang.f_chanwurare];
        lightimg.color = peifang.f_chanwurare.getRareColor();
        icon.sprite = Resources.Load("Texture/item/" + item.f_png, typeof(Sprite)) as Sprite;
        textLabel.text = item.f_chnname;
        textLabel.color = peifang.f_chanwurare.getRareTextColor();
        qtyLabel.text = "";
    }
    #endregion

    #region 决斗武功
    public void init(M_JSWugong wugong)
    {
        //查询该武功的信息
        M_GWuGong item = M_GWuGong.FindEntity((M_GWuGong entity) =>
        {
            return entity.f_name.Equals(wugong.f_wugongname);
        });

        // The skill rarity is shifted down by one before indexing, so its lowest value after the
        // shift maps to rares[0].
        rare.sprite = rares[(int)item.f_rare - 1];
        lightimg.color = item.f_rare.getRareColor();
        // Each listed weapon type has its own icon, and any other type falls through to the
        // default icon.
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

        textLabel.text = item.f_chnname;
        textLabel.color = item.f_rare.getRareTextColor();
        // The level goes through getChnNum and is wrapped in fixed text, so f_currentlv must lie
        // between 0 and 10.
        qtyLabel.text = "第" + getChnNum(wugong.f_currentlv) + "重";
    }
    #endregion

    #region 五行斗武功
    public void init(M_GWuGong gWuGong,bool isLearned)
    {
        rare.sprite = rares[(int)gWuGong.f_rare - 1];
        lightimg.color = gWuGong.f_rare.getRareColor();
        switch (gWuGong.f_type)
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

        textLabel.text = gWuGong.f_chnname;
        textLabel.color = gWuGong.f_rare.getRareTextColor();
        qtyLabel.text = "";
        // The quantity label is emptied, then shown only when isLearned is true.
        qtyLabel.gameObject.SetActive(isLearned);
    }
    #endregion

    #region 材料物品
    public void init(M_GItem item, string qty)
    {
        rare.sprite = rares[(int)item.f_rare];
        // Resetting to white undoes the transparent colours from showNothing, so a slot that was
        // blanked can be reused.
        rare.color = Color.white;
        lightimg.color = item.f_rare.getRareColor();
        icon.sprite = Resources.Load("Texture/item/" + item.f_png, typeof(Sprite)) as Sprite;
        icon.color = Color.white;
        textLabel.text = item.f_chnname;
        textLabel.color = item.f_rare.getRareTextColor();
        qtyLabel.text = qty;
    }
    #endregion

    #region 空格
    public void showNothing()
    {
        rare.color = Color.clear;
        lightimg.color = Color.clear;
        icon.color = Color.clear;
        textLabel.text = "";
        qtyLabel.text = "";
        // The slot stays unclickable until setClickFuntion turns the Button back on.
        GetComponent<Button>().interactable = false;
    }
    #endregion

    private string getChnNum(int i)
    {
        // Maps 0 to 10 by index; any other value falls outside the array and throws.
        string[] strArray = new string[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };
        return strArray[i];
    }

    public void setClickFuntion(string functionName, object clickParam)
    {
        GetComponent<Button>().interactable = true;
        this._clickFunction = functionName;
        this._clickParam = clickParam;
    }

    public void selectItem()
    {
        ScrollItem scrollItem = GetComponent<ScrollItem>();
        // With a ScrollItem present, the message is sent only while its isClick is true; without
        // one, every call sends it.
        if (scrollItem == null || scrollItem.isClick)
        {
            SendMessageUpwards(_clickFunction, _clickParam);
        }
    }
}
