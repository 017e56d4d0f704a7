/*
 * Shows one page at a time under content by destroying the current children and instantiating a
 * prefab. It keeps a static history of page-show calls so Back, or a newly created GamePage, can
 * replay a page. Each public static Show method returns silently when no instance is alive;
 * otherwise it shows the page and pushes a PageHistory naming the private method to call. Replay
 * goes through SendMessage with that name and any saved argument. Because histories is static it
 * outlives the scene object, and Reset clears it along with DiQuPage state.
 */
using System.Collections.Generic;
using UnityEngine;

public class GamePage : MonoBehaviour
{
    public GameObject JiYao_Prefab;
    public GameObject ZhuJue_Prefab;
    public GameObject DaDiTu_Prefab;
    public GameObject DuiYou_Prefab;
    public GameObject DiQu_Prefab;
    public GameObject WuGong_Prefab;
    public GameObject XingNang_Prefab;
    public GameObject TuJian_Prefab;
    public GameObject Huodong_preafab;
    public GameObject MuBiao_preafab;
    public Transform content;

    private static GamePage instance;

    private static List<PageHistory> histories = new List<PageHistory>();
    /// <summary>
    /// Records a private method name and an optional argument. The name must match a GamePage
    /// method exactly, because SendMessage finds it by string.
    /// </summary>
    private class PageHistory
    {
        private string n;
        private object p;

        public PageHistory(string name, object param)
        {
            n = name;
            p = param;
        }

        public PageHistory(string name)
        {
            n = name;
            p = null;
        }

        public void Go(GameObject gameObject)
        {
            // A null argument calls the method with no parameter; a method that needs one, such as
            // showDiQu, is always pushed with its argument.
            if (p != null)
            {
                gameObject.SendMessage(n, p);
            }
            else
            {
                gameObject.SendMessage(n);
            }
        }

        public string getName()
        {
            return n;
        }
    }

    private void Awake()
    {
        instance = this;

        // With no history the first page is ZhuJue and gets pushed. Otherwise the top entry is
        // re-run without pushing it again, so the history does not grow.
        if (histories.Count == 0)
        {
            ShowZhuJue();
        }
        else
        {
            histories[histories.Count - 1].Go(instance.gameObject);
        }
    }

    private void OnDestroy()
    {
        instance = null;
    }

    public static void Reset()
    {
        DiQuPage.Reset();

        histories = new List<PageHistory>();
    }

    public static void ShowJiYao()
    {
        if (!instance)
        {
            return;
        }

        instance.showJiYao();
        histories.Add(new PageHistory("showJiYao"));
    }

    public static void ShowZhuJue()
    {
        if (!instance)
        {
            return;
        }

        instance.showZhuJue();
        histories.Add(new PageHistory("showZhuJue"));
    }

    /// <summary>
    /// True only when the top history entry is showZhuJue.
    /// </summary>
    public static bool isShowingZhuJue()
    {
        bool result = false;
        if (histories.Count > 0)
        {
            if (histories[histories.Count - 1].getName().Equals("showZhuJue"))
            {
                result = true;
            }
        }
        return result;
    }

    public static void ShowTuJian()
    {
        if (!instance)
        {
            return;
        }

        instance.showTuJian();
        histories.Add(new PageHistory("showTuJian"));
    }

    public static void ShowMuBiao()
    {
        if (!instance)
        {
            return;
        }

        instance.showMuBiao();
        histories.Add(new PageHistory("showMuBiao"));
    }

    public static void ShowDaDiTu()
    {
        if (!instance)
        {
            return;
        }

        instance.showDaDiTu();
        histories.Add(new PageHistory("showDaDiTu"));
    }

    public static void ShowDuiYou()
    {
        if (!instance)
        {
            return;
        }

        instance.showDuiYou();
        histories.Add(new PageHistory("showDuiYou"));
    }

    public static void ShowDiQu(DiDian diDian)
    {
        if (!instance)
        {
            return;
        }

        instance.showDiQu(diDian);
        histories.Add(new PageHistory("showDiQu", diDian));
    }

    public static void ShowDiQuByInfo(DiQuInfo info)
    {
        if (!instance)
        {
            return;
        }

        // Clears history and region state first, then pushes showDaDiTu under showDiQuByInfo, so
        // Back from the region leads to the map. For example [showZhuJue, showXingNang] becomes
        // [showDaDiTu, showDiQuByInfo], and Back then replays showDaDiTu.
        Reset();

        instance.showDiQuByInfo(info);
        histories.Add(new PageHistory("showDaDiTu"));
        histories.Add(new PageHistory("showDiQuByInfo", info));
    }

    public static void ShowHuoDong(HuoDongType type)
    {
        if (!instance)
        {
            return;
        }

        instance.showHuoDong(type);
        histories.Add(new PageHistory("showHuoDong", type));
    }

    public static void ShowXingNang()
    {
        if (!instance)
        {
            return;
        }

        instance.showXingNang();
        histories.Add(new PageHistory("showXingNang"));
    }

    public static void ShowWuGong()
    {
        if (!instance)
        {
            return;
        }

        instance.showWuGong();
        histories.Add(new PageHistory("showWuGong"));
    }

    /// <summary>
    /// With zero or one entries, Back shows ZhuJue, which pushes a new entry. Otherwise it drops
    /// the top entry and replays the one below without pushing: [A, B, C] becomes [A, B] and B is
    /// shown again.
    /// </summary>
    public static void Back()
    {
        if (histories.Count <= 1)
        {
            ShowZhuJue();
        }
        else
        {
            PageHistory history = histories[histories.Count - 2];
            histories.RemoveAt(histories.Count - 1);

            history.Go(instance.gameObject);
        }
        // Region state is cleared after every Back.
        DiQuPage.Reset();
    }

    private void clearContent()
    {
        content.removeAllChildren();
    }

    /// <summary>
    /// Children are cleared before instantiating, so content never holds more than one page.
    /// </summary>
    private void showPage(GameObject prefab)
    {
        clearContent();

        Instantiate(prefab, content);
    }

    private void showJiYao()
    {
        showPage(JiYao_Prefab);
    }

    private void showTuJian()
    {
        showPage(TuJian_Prefab);
    }

    private void showZhuJue()
    {
        showPage(ZhuJue_Prefab);
    }

    private void showDaDiTu()
    {
        showPage(DaDiTu_Prefab);
    }

    private void showDuiYou()
    {
        showPage(DuiYou_Prefab);
    }

    private void showMuBiao()
    {
        showPage(MuBiao_preafab);
    }

    private void showDiQu(DiDian diDian)
    {
        showPage(DiQu_Prefab);

        // DiQuPage is initialised after the prefab exists, so the new page is in place when it
        // receives its data.
        DiQuPage.Init(diDian);
    }

    private void showDiQuByInfo(DiQuInfo info)
    {
        showPage(DiQu_Prefab);

        DiQuPage.Init(info);
    }

    private void showHuoDong(HuoDongType type)
    {
        showPage(Huodong_preafab);

        // The same order applies here: instantiate first, then pass the activity type to
        // HuoDongPage.
        HuoDongPage.Init(type);
    }

    private void showXingNang()
    {
        showPage(XingNang_Prefab);
    }

    private void showWuGong()
    {
        showPage(WuGong_Prefab);
    }

}
