/*
 * Binds one M_Npc to a row of UI: its face prefab, its name, its rarity colours and text, a weapon
 * sprite and a strip of heart images driven by f_qinmidu. init must run first, because it stores
 * the npc that Update polls every frame. Update redraws the hearts only when f_qinmidu differs
 * from the cached value, and it hides the row once f_isteammate turns false. talkWithDuiyou passes
 * the same stored npc to GameDialogue.TalkStart.
 */
using UnityEngine;
using UnityEngine.UI;

public class DuiYouOption : MonoBehaviour
{
    public Transform touxiangNode;
    public Text nameLabel;
    public Image[] xins;
    public Image border;
    public Image rareBack;
    public Text rareText;
    public Image weapon;

    public Sprite[] xinSprs;
    public Sprite[] weaponSprs;

    private M_Npc _npc;

    /// <summary>
    /// Last f_qinmidu that was drawn; Update compares against it so the hearts are rebuilt only
    /// when the value changes.
    /// </summary>
    private int _lastQinmindu;



    public void init(M_Npc duiyou)
    {
        _npc = duiyou;
        // Each call adds another face instance under touxiangNode, and nothing here removes
        // earlier ones.
        Instantiate(Resources.Load("Prefabs/Face/" + duiyou.f_touxiang) as GameObject, touxiangNode);
        nameLabel.text = duiyou.f_xing + duiyou.f_ming;
        _lastQinmindu = duiyou.f_qinmidu;
        // Every full 100 points fills one heart and the remainder picks a partial one. For
        // example, 275 gives slots 0 and 1 xinSprs[3] and gives slot 2 xinSprs[2] for the 75. A
        // remainder other than 25, 50 or 75, such as 30, leaves that slot's sprite unchanged, and
        // every slot after it is left unchanged too.
        int fullXinCount = Mathf.FloorToInt(duiyou.f_qinmidu / 100f);
        int restQinmidu = duiyou.f_qinmidu % 100;
        for (int i = 0; i < xins.Length; i++)
        {
            if (i < fullXinCount)
            {
                xins[i].sprite = xinSprs[3];
            }
            else if (i == fullXinCount)
            {
                switch (restQinmidu)
                {
                    case 25:
                        xins[i].sprite = xinSprs[0];
                        break;
                    case 50:
                        xins[i].sprite = xinSprs[1];
                        break;
                    case 75:
                        xins[i].sprite = xinSprs[2];
                        break;
                }
            }
        }
        border.color = duiyou.f_rare.GetColor();
        rareBack.color = duiyou.f_rare.GetColor();
        rareText.text = duiyou.f_rare.ToString();
        // The integer value of f_bingqitype indexes weaponSprs, so the array must follow that
        // enum's order.
        weapon.sprite = weaponSprs[(int)duiyou.f_bingqitype];
    }

    public void talkWithDuiyou()
    {
        GameDialogue.TalkStart(_npc);
    }

    private void Update()
    {
        if (_npc != null)
        {
            if(_lastQinmindu != _npc.f_qinmidu)
            {
                int fullXinCount = Mathf.FloorToInt(_npc.f_qinmidu / 100f);
                int restQinmidu = _npc.f_qinmidu % 100;
                for (int i = 0; i < xins.Length; i++)
                {
                    if (i < fullXinCount)
                    {
                        xins[i].sprite = xinSprs[3];
                    }
                    else if (i == fullXinCount)
                    {
                        switch (restQinmidu)
                        {
                            case 25:
                                xins[i].sprite = xinSprs[0];
                                break;
                            case 50:
                                xins[i].sprite = xinSprs[1];
                                break;
                            case 75:
                                xins[i].sprite = xinSprs[2];
                                break;
                        }
                    }
                }
                _lastQinmindu = _npc.f_qinmidu;
            }

            // Deactivating the object also stops Update, so the row stays hidden until something
            // else re-enables it.
            if (!_npc.f_isteammate)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
