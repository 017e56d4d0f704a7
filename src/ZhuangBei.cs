/*
 * Fills an equipment card from an M_XingNang row and its M_GItem entry. It sets rarity art, icon,
 * name and main stat, plus up to three bonus-attribute slots filled in a fixed order. showDetail
 * sends the row upward to showXingNangItem. The interactable property reads and writes the
 * attached Button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhuangBei : MonoBehaviour
{
    /// <summary>
    /// Chooses whether the main stat is shown as attack and whether the weapon sprite is set.
    /// </summary>
    public bool isWeapon;
    public GameObject neirong;
    public Image rare;
    public Image icon;
    public Image lightimg;
    public Image weapon;
    public Text nameLabel;
    public Text zhuShuXing;
    public Text[] fujia;
    public Sprite[] rares;
    public Sprite[] weapons;

    private M_XingNang _zhuangbei;

    public void init(M_XingNang zhuangbei)
    {
        _zhuangbei = zhuangbei;

        M_GItem gitem = M_GItem.FindEntity((entity) => entity.f_name.Equals(zhuangbei.f_daojuname));

        neirong.SetActive(true);
        rare.sprite = rares[(int)zhuangbei.f_rare];
        lightimg.color = zhuangbei.f_rare.getRareColor();
        icon.sprite = Resources.Load("Texture/item/" + gitem.f_png, typeof(Sprite)) as Sprite;
        if (isWeapon)
        {
            weapon.sprite = getWeaponSprite(zhuangbei.f_type);
        }
        nameLabel.text = gitem.f_chnname;
        nameLabel.color = zhuangbei.f_rare.getRareTextColor();
        if (isWeapon)
        {
            zhuShuXing.text = "攻击力 " + zhuangbei.f_zhushuxing;
        }
        else
        {
            zhuShuXing.text = "生命值 +" + zhuangbei.f_zhushuxing;
        }

        // All three slots are hidden first, so a reused card does not keep bonuses from a previous
        // item.
        fujia[0].transform.parent.gameObject.SetActive(false);
        fujia[1].transform.parent.gameObject.SetActive(false);
        fujia[2].transform.parent.gameObject.SetActive(false);

        // Slots are filled in the order lvli, gengu, tipo, shenfa, and only positive values are
        // shown. For example, gengu 5 and shenfa 3 fill slots 0 and 1 and leave slot 2 hidden.
        var index = 0;
        if(zhuangbei.f_lvli > 0)
        {
            fujia[index].transform.parent.gameObject.SetActive(true);
            fujia[index].text = "膂力 +" + zhuangbei.f_lvli;
            index++;
        }
        if (zhuangbei.f_gengu > 0)
        {
            fujia[index].transform.parent.gameObject.SetActive(true);
            fujia[index].text = "根骨 +" + zhuangbei.f_gengu;
            index++;
        }
        if (zhuangbei.f_tipo > 0)
        {
            fujia[index].transform.parent.gameObject.SetActive(true);
            fujia[index].text = "体魄 +" + zhuangbei.f_tipo;
            index++;
        }
        // shenfa is shown only if a slot remains, so when the three earlier stats are all positive
        // it is not shown.
        if (zhuangbei.f_shenfa > 0 && index < 3)
        {
            fujia[index].transform.parent.gameObject.SetActive(true);
            fujia[index].text = "身法 +" + zhuangbei.f_shenfa;
            index++;
        }
    }

    private Sprite getWeaponSprite(ItemType itemType)
    {
        // Maps the six weapon item types to indices 0–5. Every other type uses index 6, so weapons
        // needs at least seven sprites.
        switch (itemType)
        {
            case ItemType.拳套:
                return weapons[0];
            case ItemType.刀:
                return weapons[1];
            case ItemType.剑:
                return weapons[2];
            case ItemType.枪:
                return weapons[3];
            case ItemType.棍:
                return weapons[4];
            case ItemType.暗器:
                return weapons[5];
            default:
                return weapons[6];
        }
    }

    public void showDetail()
    {
        SendMessageUpwards("showXingNangItem", _zhuangbei);
    }

    public bool interactable
    {
        get
        {
            return GetComponent<Button>().interactable;
        }
        set
        {
            GetComponent<Button>().interactable = value;
        }
    }
}
