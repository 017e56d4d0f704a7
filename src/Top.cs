/*
 * Keeps the top status bar in step with the M_ZhuJue entity at index 0, showing name, title, sect,
 * rank, age, money and action points, and enabling its two ad buttons. A single live instance is
 * stored statically so that other code can refresh it through InitTop, UpdateTop and
 * UpdateTouXiang. These calls do nothing when no bar exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class Top : MonoBehaviour
{
    public Text nameLabel;
    public Text gongliLabel;
    public Text menpaiLabel;
    public Text diweiLabel;
    public Text oldLabel;
    public Text goldLabel;
    public Text xingdongliLabel;
    public ZhuJueTouXiang touxiang;

    public XingDongLi[] tilipoints;

    public Button ad_gold;
    public Button ad_xingdongli;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so the static wrappers only reach a bar that is still
    /// alive.
    /// </summary>
    private static Top instance;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        initTop();
    }

    private void OnDestroy()
    {
        instance = null;
    }

    public static void InitTop()
    {
        // A destroyed Unity object also tests false here.
        if (instance)
        {
            instance.initTop();
        }
    }

    public static void UpdateTop()
    {
        if (instance)
        {
            instance.updateTop();
        }
    }

    private void initTop()
    {
        // Skips the refresh until an entity exists, because the labels read entity 0.
        if (M_ZhuJue.CountEntities == 0)
        {
            return;
        }

        var zhujue = M_ZhuJue.GetEntity(0);

        updateTop(zhujue);
    }

    private void updateTop()
    {
        if (M_ZhuJue.CountEntities == 0)
        {
            return;
        }

        var zhujue = M_ZhuJue.GetEntity(0);

        updateTop(zhujue);
    }

    private void updateTop(M_ZhuJue zhujue)
    {
        var chenghao = "";
        if (!string.IsNullOrEmpty(zhujue.f_chenghao))
        {
            // The title is wrapped in a rich-text size tag and followed by two spaces only when it
            // is non-empty.
            chenghao = "<size=28>" + zhujue.f_chenghao + "</size>  ";
        }
        nameLabel.text = chenghao + zhujue.f_xing + zhujue.f_ming;
        gongliLabel.text = "" + zhujue.f_gongli;
        menpaiLabel.text = zhujue.f_menpai.ToShowString();
        if (zhujue.f_menpai.Equals(MenPai.江湖))
        {
            diweiLabel.text = "";
        }
        else
        {
            diweiLabel.text = zhujue.f_diwei.ToShowString();
        }

        oldLabel.text = zhujue.f_old + " / " + zhujue.f_maxold;

        // Amounts of 1000 or more are split into thousands and a remainder. For example, 2345 is
        // shown as 2 贯 and 345 文.
        if (zhujue.f_gold >= 1000)
        {
            goldLabel.text = Mathf.FloorToInt(zhujue.f_gold / 1000f) + "  贯   " + (zhujue.f_gold % 1000) + "   文";
        }
        else
        {
            goldLabel.text = zhujue.f_gold + "  文";
        }

        for (int i = 0; i < tilipoints.Length; i++)
        {
            tilipoints[i].updateXingDongLi(i, zhujue.f_xingdongli, zhujue.f_maxxingdongli);
        }
        xingdongliLabel.text = zhujue.f_xingdongli.ToString();

        // The ad button moves 24 units right for each pip beyond the larger of the current and
        // maximum values. For example, max 10 and current 8 place it at x = 438.
        ad_xingdongli.transform.localPosition = new Vector3(Mathf.Max(zhujue.f_maxxingdongli, zhujue.f_xingdongli) * 24 + 198, ad_xingdongli.transform.localPosition.y, 0);

        ad_gold.interactable = Ads.OK && Ads.IsCanShow(AdsType.银两);
        ad_xingdongli.interactable = Ads.OK && Ads.IsCanShow(AdsType.行动力);
    }

    public static void UpdateTouXiang()
    {
        if (instance)
        {
            instance.touxiang.updateTouXiang();
        }
    }

    public void showZhuJue()
    {
        if (GamePage.isShowingZhuJue())
        {
            return;
        }

        GameTutor.Next();

        SE.Button.Play();
        GamePage.Reset();
        GamePage.ShowZhuJue();
    }

    public void AdGold()
    {
        Ads.ShowDialogue(AdsType.银两);
    }

    public void AdXingDongLi()
    {
        var zhujue = M_ZhuJue.GetEntity(0);
        // The ad is offered only at 8 action points or fewer. Above that, a notice is shown
        // instead.
        if (zhujue.f_xingdongli <= 8)
        {
            Ads.ShowDialogue(AdsType.行动力);
        }
        else
        {
            GameResult.Begin();
            GameResult.Append("当前行动力已达上限", ResultType.NORMAL);
        }
    }
}
