/*
 * Shows one combat move on a button. init fills the name, colour and cost from a ZhaoShi, or
 * blanks them for null, and leaves the button dark and unclickable. The owner then calls
 * updateButton to place and enable it, and a click sends selectZhaoShi with the button's slot
 * index up the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗招式按钮（BattleSkills的zhaoshi_node下，每个间隔167）
/// </summary>
public class ZhaoShiButton : MonoBehaviour
{
    public Button button;
    public Text nameText;
    public Text costText;
    public GameObject light;

    public ZhaoShi zhaoShi { get; private set; }
    public ZhaoShiRare rare { get; private set; }
    public int cost { get; private set; }
    public BingQiType bingQi { get; private set; }

    private int _index;

    public void init(ZhaoShi sp)
    {
        zhaoShi = sp;
        if (sp == null)
        {
            //空按钮
            rare = ZhaoShiRare.无;
            // A cost of -1 marks the empty button; bingQi keeps whatever it held.
            cost = -1;
            nameText.text = "";
            costText.text = "";
        }
        else
        {
            rare = getRare(sp.rare);
            cost = sp.cost;
            bingQi = sp.bingQi;
            nameText.text = sp.name;
            nameText.color = sp.rare.getRareTextColor();
            costText.text = sp.cost.ToString();
        }
        light.SetActive(false);
        button.interactable = false;
        // Each init call adds another listener, so a second init makes one click send
        // selectZhaoShi twice.
        button.onClick.AddListener(click);
    }

    ZhaoShiRare getRare(WuGongRare wuGongRare)
    {
        switch (wuGongRare)
        {
            case WuGongRare.进阶: return ZhaoShiRare.进阶;
            case WuGongRare.上乘: return ZhaoShiRare.上乘;
            case WuGongRare.绝门: return ZhaoShiRare.绝门;
            case WuGongRare.绝世: return ZhaoShiRare.绝世;
            // Any rarity not listed above becomes 普通.
            default: return ZhaoShiRare.普通;
        }
    }

    void click()
    {
        // _index is the slot last given to updateButton, and 0 before any call.
        SendMessageUpwards("selectZhaoShi", _index);
    }

    public void showHideLight(bool isShow)
    {
        light.SetActive(isShow);
    }

    public void setEnabled(bool isEnabled)
    {
        button.interactable = isEnabled;
    }

    //排序后的位置，能否使用
    public void updateButton(int index, bool canUse)
    {
        _index = index;
        // For example, index 2 puts the button at x = 334.
        transform.localPosition = new Vector3(167 * index, 0, 0);
        if (zhaoShi != null)
        {
            // The cost is read again so that a changed cost shows; an empty button keeps -1 and
            // blank text.
            cost = zhaoShi.cost;
            costText.text = cost.ToString();
        }
        setEnabled(canUse);
    }
}
