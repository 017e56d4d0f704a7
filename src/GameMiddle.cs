/*
 * Drives the main game screen through a static instance that is set in Awake and cleared in
 * OnDestroy. Most of the static methods use that instance without checking it, so they need the
 * screen to be alive; isShowingJiYao is the only one that checks it. ShowHideJiYao slides the
 * JiYao list in and out with DOTween and fades a black overlay, using isShowing to know which way
 * to go. The other handlers switch the main and next-year nodes, open other pages, start the
 * opening conversation of a new game and update the red-point markers.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameMiddle : MonoBehaviour
{
    public GameObject BackButton;
    public GameObject MainNode;
    public Image JiYaoButtonImage;
    public GameObject RedPoint;
    public GameObject JiYaoNode;
    public Image Black;

    public Transform JiYaoContent;
    public Transform ScrollNode;

    public Sprite JiYaoSprite;
    public Sprite ShouQiSprite;

    public GameObject muBiaoRedPoint;

    public JiYaoOption2 JiYao_Prefab;

    public GameObject nextyearnode;
    public Animation nextyear;

    private static GameMiddle instance;
    /// <summary>
    /// True while the JiYao panel is open. When hiding, it flips back only after the 0.2s slide has
    /// finished.
    /// </summary>
    private bool isShowing;

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }

    private void Start()
    {
        checkNewGame();

        BGM.Main.Play();
    }

    public void ShowHideJiYao()
    {
        // Stops any tweens still running on the panel and overlay, so that a new slide does not
        // overlap an unfinished one.
        ScrollNode.DOKill();
        Black.DOKill();

        if (isShowing)
        {
            // The panel starts at x=0 and slides out to x=1280 while the overlay fades from alpha
            // 100/255 to 0. It is deactivated only after that 0.2s.
            ScrollNode.localPosition = new Vector3(0, 0, 0);
            ScrollNode.DOLocalMoveX(1280, 0.2f);
            Black.color = new Color32(0, 0, 0, 100);
            Black.DOFade(0, 0.2f);
            this.scheduleOnce(() =>
            {
                isShowing = false;
                JiYaoNode.SetActive(false);
                JiYaoButtonImage.sprite = JiYaoSprite;
            }, 0.2f);
        }
        else
        {
            // Opening the panel counts as seeing the entries, so their new flags are cleared and
            // the red point is hidden.
            var list = M_RenWu.FindEntities(entity => entity.f_valid && entity.f_isnew);
            foreach (var entity in list)
            {
                entity.f_isnew = false;
            }


            JiYaoNode.SetActive(true);
            RedPoint.SetActive(false);

            //副本名录
            JiYaoContent.removeAllChildren();
            var count = 0;
            // The comparison passed last subtracts f_missiontype values to order the entries, and
            // only valid entities get an initialised row.
            M_RenWu.ForEachEntity(entity =>
            {
                if (entity.f_valid)
                {
                    Instantiate(JiYao_Prefab, JiYaoContent).init(entity);
                    count++;
                }
            },null,(x,y)=>x.f_missiontype-y.f_missiontype);
            // Pads the list to three rows with uninitialised placeholders. With one valid entry,
            // two blank rows are added.
            if (count < 3)
            {
                for (int i = count; i < 3; i++)
                {
                    Instantiate(JiYao_Prefab, JiYaoContent);
                }
            }


            ScrollNode.localPosition = new Vector3(1280, 0, 0);
            ScrollNode.DOLocalMoveX(0, 0.2f);
            Black.color = new Color32(0, 0, 0, 0);
            // DOFade takes alpha in 0 to 1, so 100/255 matches the Color32 alpha of 100 used when
            // hiding.
            Black.DOFade(100 / 255f, 0.2f);
            isShowing = true;
            JiYaoButtonImage.sprite = ShouQiSprite;
        }
        // The tutorial advances on every toggle, whether the panel opens or closes.
        GameTutor.Next();
    }

    public static void ShowHideNextYear(bool isShow)
    {
        instance.MainNode.SetActive(isShow);
        instance.BackButton.SetActive(!isShow);

        if (isShow)
        {
            var data = M_MuBiao.FindEntities(entity => entity.f_canget);
            // The muBiao red point is shown when at least one entry can be collected.
            instance.muBiaoRedPoint.SetActive(data.Count>0);
        }
    }

    public void Back()
    {
        GameTutor.Next();
        GamePage.Back();
    }


    public void muBiao()
    {
        //指引红点消失
        muBiaoRedPoint.SetActive(false);

        ShowHideNextYear(false);
        GamePage.ShowMuBiao();
    }

    public void option()
    {
        GameResult.Begin();
        GameResult.Append("敬请期待", ResultType.NORMAL);
    }

    public void tuJian()
    {
        ShowHideNextYear(false);
        GamePage.ShowTuJian();
    }

    private void checkNewGame()
    {
        var entity = M_ZhuJue.GetEntity(0);
        // A new game is detected by f_old being 10 and there being no RenWu entities yet. The
        // intro conversation then starts at step 0, with the full name made by joining f_xing and
        // f_ming.
        if (entity.f_old == 10 && M_RenWu.CountEntities == 0)
        {
            var npc = M_Npc.FindEntity(n => n.f_name.Equals("郭教头"));
            QuestDialogueInfo info = new QuestDialogueInfo();
            info.conversation = "ZhuXian1";
            info.variables["mission_step"] = 0;
            info.variables["zhujuename"] = entity.f_xing + entity.f_ming;
            GameDialogue.StartConversation(npc, info);
        }
    }

    public void nextyearclick()
    {
        ZhuJue.NextYear();
    }

    public static void ShowNextYearAnimation()
    {
        instance.nextyearnode.SetActive(true);
        instance.nextyear.Play();
    }

    public static void HideNextYearAnimation()
    {
        instance.nextyearnode.SetActive(false);
    }

    public static void JiYaoAlert()
    {
        var hasNew = false;
        // Shows the red point when any valid entity is still marked new. OpenShowHideJiYao clears
        // those marks when it opens the panel.
        var list = M_RenWu.FindEntities(entity => entity.f_valid);
        foreach (var entity in list)
        {
            if (entity.f_isnew)
            {
                hasNew = true;
            }
                
        }
        instance.RedPoint.SetActive(hasNew);
    }

    public static bool isShowingJiYao()
    {
        // Returns false when no GameMiddle exists, instead of dereferencing the cleared instance.
        if (instance == null)
        {
            return false;
        }
        return instance.isShowing;
    }

}
