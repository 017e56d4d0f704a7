/*
 * Opens windows by instantiating one of several prefabs under content. Each window has a static
 * wrapper that forwards to the live instance and returns the new window for the caller to
 * configure. Windows stack as children of content in creation order. Every frame Update shows only
 * the last child and deactivates the rest, so a new window hides the one below it until it is
 * destroyed. The static Show wrappers need a live instance; only isShowing checks for null.
 */
using UnityEngine;

public class GameWindow : MonoBehaviour
{
    public ItemDetailWindow itemdetailPrefab;
    public JiaoYiWindow jiaoyiPrefab;
    public MaiMaiWindow maimaiPrefab;
    public NPCDetailWindow npcdetailPrefab;
    public ShengchanWindow shengchanPrefab;
    public WuGongDetailWindow wugongdetailPrefab;
    public CommonWindow commonwindowPrefab;
    public LianSuoWindow liansuoPrefab;
    public SongLiWindow songliPrefab;
    public ChuZhanWindow chuzhanPrefab;
    public GameOverWindow gameoverPrefab;
    public ChengHaoWindow chenghaoPrefab;

    public Transform content;

    private static GameWindow instance;

    void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// With three children, indices 0 and 1 are deactivated and 2 is shown. When the top window is
    /// destroyed, the one below reappears on the next frame.
    /// </summary>
    private void Update()
    {
        for(int i = 0; i < content.childCount;i++)
        {
            if(i==content.childCount-1)
            {
                content.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                content.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Returns the new window so the caller can fill it in; the window is already the top child.
    /// </summary>
    public static GameOverWindow ShowGameOverWindow()
    {
        return instance.showGameOverWindow();
    }

    public GameOverWindow showGameOverWindow()
    {
        GameOverWindow w = Instantiate(gameoverPrefab, content);

        return w;
    }

    public static ChuZhanWindow ShowChuZhanWindow()
    {
        return instance.showChuZhanWindow();
    }

    public ChuZhanWindow showChuZhanWindow()
    {
        ChuZhanWindow w = Instantiate(chuzhanPrefab, content);

        return w;
    }

    public static SongLiWindow ShowSongLiWindow()
    {
        return instance.showSongLiWindow();
    }

    public SongLiWindow showSongLiWindow()
    {
        SongLiWindow w = Instantiate(songliPrefab, content);

        return w;
    }

    public static ItemDetailWindow ShowItemDetailWindow()
    {
        return instance.showItemDetailWindow();
    }

    public ItemDetailWindow showItemDetailWindow()
    {
        ItemDetailWindow w = Instantiate(itemdetailPrefab, content);

        return w;
    }

    public static JiaoYiWindow ShowJiaoYiWindow()
    {
        return instance.showJiaoYiWindow();
    }

    public JiaoYiWindow showJiaoYiWindow()
    {
        JiaoYiWindow w = Instantiate(jiaoyiPrefab, content);

        return w;
    }

    public static MaiMaiWindow ShowMaiMaiWindow()
    {
        return instance.showMaiMaiWindow();
    }

    public MaiMaiWindow showMaiMaiWindow()
    {
        MaiMaiWindow w = Instantiate(maimaiPrefab, content);

        return w;
    }

    public static NPCDetailWindow ShowNPCDetailWindow()
    {
        return instance.showNPCDetailWindow();
    }

    public NPCDetailWindow showNPCDetailWindow()
    {
        NPCDetailWindow w = Instantiate(npcdetailPrefab, content);

        return w;
    }

    public static ShengchanWindow ShowShengchanWindow()
    {
        return instance.showShengchanWindow();
    }

    public ShengchanWindow showShengchanWindow()
    {
        ShengchanWindow w = Instantiate(shengchanPrefab, content);

        return w;
    }

    public static WuGongDetailWindow ShowWuGongDetailWindow()
    {
        return instance.showWuGongDetailWindow();
    }

    public WuGongDetailWindow showWuGongDetailWindow()
    {
        WuGongDetailWindow w = Instantiate(wugongdetailPrefab, content);

        return w;
    }

    public static CommonWindow ShowCommonWindow()
    {
        return instance.showCommonWindow();
    }

    public CommonWindow showCommonWindow()
    {
        CommonWindow w = Instantiate(commonwindowPrefab, content);

        return w;
    }

    public static LianSuoWindow ShowLianSuoWindow()
    {
        return instance.showLianSuoWindow();
    }

    public LianSuoWindow showLianSuoWindow()
    {
        LianSuoWindow w = Instantiate(liansuoPrefab, content);

        return w;
    }

    public static ChengHaoWindow ShowChengHaoWindow()
    {
        return instance.showChengHaoWindow();
    }

    public ChengHaoWindow showChengHaoWindow()
    {
        ChengHaoWindow w = Instantiate(chenghaoPrefab, content);

        return w;
    }


    /// <summary>
    /// Counts inactive windows too, so this is true whenever any window is stacked.
    /// </summary>
    public static bool isShowing()
    {
        if(instance==null)
        {
            return false;
        }
        else
        {
            return instance.content.childCount > 0;
        }
    }
}
