/*
 * Connects the game to rewarded video ads played by the Android activity and turns their results
 * into rewards. ShowDialogue checks the play limit, marks one M_Ads record as current through
 * SetCurrentAds and opens the "AD" conversation. play then reads that record, shows Loading,
 * clears OK and asks Java to play the ad with the type's id. The activity answers through
 * ReturnInfo, which either marks the next ad as loaded or clears the current record, counts the
 * play and grants a reward or runs a fallback; noPlay handles a declined offer. All static entry
 * points share the instance and OK fields.
 */
using UnityEngine;

/// <summary>
/// 本地视频调用
/// </summary>
public class Ads : MonoBehaviour
{
    /// <summary>
    /// The first Ads created; the static methods reach Loading and CallJavaFunc through it.
    /// </summary>
    static Ads instance;

    public GameObject Loading;
    /// <summary>
    /// True once an ad is loaded and ready; play clears it and only the load-complete callback in
    /// ReturnInfo sets it again.
    /// </summary>
    public static bool OK;

    /// <summary>
    /// Java class whose static currentActivity field gives the activity that receives every
    /// CallJavaFunc call.
    /// </summary>
    const string JAVA_CLASS_Name = "com.unity3d.player.UnityPlayer";

    void Awake()
    {
        // The first instance persists across scenes and any later copy destroys itself, so
        // instance always points at a single object.
        if(instance == null)
        {
            instance = this;
            // DontDestroyOnLoad only works on root objects, so the object is detached from its
            // parent first.
            if(transform.parent != null)
            {
                transform.SetParent(null);
            }
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        
        // Starts in the ready state, so the first check() does not request a load.
        OK = true;
    }

    void Update()
    {
        // Camera.main changes when a scene loads, so the canvas camera is re-pointed each frame to
        // keep this persistent canvas rendered.
        if(GetComponent<Canvas>().worldCamera != Camera.main)
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }
    }

    /// <summary>
    /// 检查Ads状态
    /// </summary>
    public static void check()
    {
        // Nothing to do while an ad is already loaded; otherwise the activity is asked to load
        // one.
        if(OK) return;
        instance.CallJavaFunc("loadAD");
    }

    public static void play()
    {
        // Relies on ShowDialogue having marked a record current through SetCurrentAds.
        var ads = M_Ads.FindEntity(entity => entity.f_iscurrent);
        setEvent(ads.f_type);
        instance.Loading.SetActive(true);
        // OK is cleared before the two refresh calls and stays false until the activity reports
        // "视频加载完成".
        OK = false;
        Top.UpdateTop();
        ZhuJue.UpdateInfo();
        // The type becomes a string id, e.g. AdsType.真气 gives "3", sent as playAD's only argument.
        string id = GetAndroidID(ads.f_type);
        instance.CallJavaFunc("playAD", id);
    }
    /// <summary>
    /// Sends a DS event for the ad type; types without a case send nothing.
    /// </summary>
    private static void setEvent(AdsType type)
    {
        switch(type)
        {
            case AdsType.行动力:
                DS.setEvent(DS_Event.xingdongli);
                break;
            case AdsType.银两:
                DS.setEvent(DS_Event.tongqian);
                break;
            case AdsType.洗髓丹:
                DS.setEvent(DS_Event.xisuidan);
                break;
            case AdsType.丹药:
                DS.setEvent(DS_Event.baoxiang);
                break;
            case AdsType.真气:
                DS.setEvent(DS_Event.zhenqi);
                break;
            case AdsType.高手:
                DS.setEvent(DS_Event.zaizhan);
                break;
            // 事件负面 and 面壁 send the same event, xiaochu.
            case AdsType.事件负面:
                DS.setEvent(DS_Event.xiaochu);
                break;
            case AdsType.和解:
                DS.setEvent(DS_Event.hejie);
                break;
            case AdsType.面壁:
                DS.setEvent(DS_Event.xiaochu);
                break;
        }
    }

    /// <summary>
    /// 调用Android方法
    /// </summary>
    /// <param name="javaFuncName">方法名</param>
    /// <param name="args">参数</param>
    void CallJavaFunc(string javaFuncName, params object[] args)
    {
        try
        {
            // Looks up the current activity on each call and invokes the named method with args;
            // the using blocks release both Java references afterwards.
            using(AndroidJavaClass jc = new AndroidJavaClass(JAVA_CLASS_Name))
            {
                using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call(javaFuncName, args);
                }
            }
        }
        catch(System.Exception e)
        {
            // Any failure, such as no Android runtime, is logged and swallowed, so callers
            // continue as if the call was made.
            Debug.Log("callSdk error:" + e.Message);
        }
    }

    /// <summary>
    /// Android的回调，字符「视频加载完成」表示视频加载完成，其他情况表示视频广告结果
    /// </summary>
    public void ReturnInfo(string info)
    {
        // The load notice only restores readiness and returns early, leaving Loading and the
        // current record untouched.
        if(info.Equals("视频加载完成"))
        {
            OK = true;
            Top.UpdateTop();
            ZhuJue.UpdateInfo();
            return;
        }
        // Any other message ends the play, so the loading overlay is hidden and the record stops
        // being current.
        instance.Loading.SetActive(false);


        // Read before the flag is cleared, so the type is still known below; if no record is
        // current, the message is shown but nothing is counted.
        var ads = M_Ads.FindEntity(entity => entity.f_iscurrent);
        if(ads != null)
        {
            ads.f_iscurrent = false;
        }
        // Only this exact string grants a reward; every other message goes to the fallback path
        // further down.
        if(info.Equals("给用户发放奖励"))
        {
            var zhuJue = M_ZhuJue.GetEntity(0);
            if(ads != null)
            {
                // Counts the play toward f_max, which IsCanShow compares against.
                ads.f_value += 1;
                switch(ads.f_type)
                {
                    case AdsType.银两:
                        // The amount comes from the player's f_diwei, matching the figure
                        // ShowDialogue offered.
                        int gold = zhuJue.f_diwei.GetAdsGold();
                        zhuJue.f_gold += gold;
                        Top.UpdateTop();
                        DB.Save();
                        GameResult.Begin();
                        GameResult.Append("获得了" + (gold.ToGoldString()).NoSpace(), ResultType.GOOD);
                        break;
                    case AdsType.行动力:
                        // Gives the 2 points promised in the ShowDialogue text.
                        zhuJue.f_xingdongli += 2;
                        Top.UpdateTop();
                        DB.Save();
                        GameResult.Begin();
                        GameResult.Append("恢复了2点行动力", ResultType.GOOD);
                        break;
                    case AdsType.洗髓丹:
                        var gItem = M_GItem.FindEntity(entity => entity.f_name.Equals("洗髓丹"));
                        gItem.AddToXingNang("ZhuJue", 1);
                        DB.Save();
                        GameResult.Begin();
                        GameResult.Append("获得了「" + gItem.f_chnname + "」", ResultType.GOOD);
                        // Passes true to continue the flow that was waiting for this item; the
                        // fallback and noPlay pass false.
                        WuGongPage.YiWangConfirm(true);
                        break;
                    case AdsType.丹药:
                        gItem = M_GItem.FindEntity(entity => entity.f_name.Equals("十全大补丸"));
                        gItem.AddToXingNang("ZhuJue", 1);
                        DB.Save();
                        GameResult.Begin();
                        GameResult.Append("获得了「" + gItem.f_chnname + "」", ResultType.GOOD);
                        break;
                    case AdsType.真气:
                        // Starts the battle with isMaxZhenQi set.
                        ScenesParam.battleParams.isMaxZhenQi = true;
                        LoadScene.Load(Scene.BattleScene);
                        break;
                    case AdsType.高手:
                        // Adds a randomly chosen stronger NPC named "高手" as an extra teammate and
                        // reloads the battle scene as a rematch.
                        var gaoshou = GetGaoShou();
                        var jueSeInfo = new JueSe(gaoshou);
                        jueSeInfo.firstName = "高";
                        jueSeInfo.lastName = "手";
                        // The battle parameters hold an array, so it is copied to a list, extended
                        // by one and written back.
                        var duiYou = new System.Collections.Generic.List<JueSe>(ScenesParam.battleParams.duiYou);
                        duiYou.Add(jueSeInfo);
                        ScenesParam.battleParams.duiYou = duiYou.ToArray();
                        ScenesParam.battleParams.isMaxZhenQi = false;
                        ScenesParam.battleParams.isReBattle = true;
                        UnityEngine.SceneManagement.SceneManager.LoadScene("Scenes/BattleScene");
                        break;
                    case AdsType.和解:
                        GameDialogue.HeJieAdsBack(true);
                        break;
                    case AdsType.事件负面:
                        GameEvent.CancelResult();
                        break;
                    case AdsType.面壁:
                        GameResult.Begin();
                        // Shows the negated f_xiayi before zeroing it; e.g. f_xiayi -30 shows "侠义值
                        // +30", then becomes 0.
                        GameResult.Append("侠义值 +" + (-zhuJue.f_xiayi), ResultType.GOOD);
                        zhuJue.f_xiayi = 0;
                        ZhuJue.UpdateInfo();
                        ZhuJue.NextYearDialogue(3);
                        break;
                }
            }
            return;
        }

        // The activity's text is shown as is; the play still counts and the waiting flow continues
        // without the reward.
        GameResult.Begin();
        GameResult.Append(info, ResultType.NORMAL);
        if(ads != null)
        {
            ads.f_value += 1;
            switch(ads.f_type)
            {
                case AdsType.真气:
                    // Loads the battle with false, the same branch noPlay takes, so declining and
                    // failing behave the same for 真气.
                    LoadScene.Load(Scene.BattleScene, false);
                    break;
                case AdsType.洗髓丹:
                    WuGongPage.YiWangConfirm(false);
                    break;
                case AdsType.和解:
                    GameDialogue.HeJieAdsBack(false);
                    break;
                case AdsType.事件负面:
                    GameEvent.ReceiveMsg(new EventMsg("结束"));
                    break;
                case AdsType.面壁:
                    GameDialogue.MianBiConfirm();
                    break;
            }
        }
    }

    public static bool IsCanShow(AdsType type)
    {
        var ads = M_Ads.FindEntity(entity => entity.f_type.Equals(type));
        // An f_max above 100 means unlimited; otherwise plays are allowed while f_value is below
        // f_max, e.g. f_max 3 and f_value 3 gives false.
        return ads.f_max > 100 || (ads.f_max > ads.f_value);
    }

    public static M_Ads SetCurrentAds(AdsType type)
    {
        // Clears every current flag first, so exactly one record is current and FindEntity in play
        // and ReturnInfo finds that one.
        var olds = M_Ads.FindEntities(entity => entity.f_iscurrent);
        foreach(var entity in olds)
        {
            entity.f_iscurrent = false;
        }
        var adsType = M_Ads.FindEntity(entity => entity.f_type.Equals(type));
        adsType.f_iscurrent = true;
        return adsType;
    }

    public static void ShowDialogue(AdsType type)
    {
        // Opens the offer dialogue with 公孙大娘 when plays remain, otherwise shows a used-up notice.
        if(IsCanShow(type))
        {
            var zhuJue = M_ZhuJue.GetEntity(0);
            var ads = SetCurrentAds(type);
            var npc = M_Npc.FindEntity(entity => entity.f_name.Equals("公孙大娘"));
            var info = new QuestDialogueInfo();
            info.variables["chenghu"] = zhuJue.f_sex.GetChengHu();
            // Limited types show a counter such as "（1/3）"; the others get an empty string.
            if(ads.f_max < 100)
            {
                info.variables["times"] = "（" + ads.f_value + "/" + ads.f_max + "）";
            }
            else
            {
                info.variables["times"] = "";
            }
            info.variables["hint"] = "";
            // Types without a case leave "shouyi" unset.
            switch(type)
            {
                case AdsType.银两:
                    int gold = zhuJue.f_diwei.GetAdsGold();
                    info.variables["shouyi"] = "获得" + (gold.ToGoldString()).NoSpace();
                    info.variables["hint"] = "（提示：你的门派地位越高，可以获得的银两越多。）";
                    break;
                case AdsType.行动力:
                    info.variables["shouyi"] = "恢复2点行动力";
                    break;
                case AdsType.真气:
                    info.variables["shouyi"] = "令真气在战斗开始时便达到最高上限";
                    break;
                case AdsType.洗髓丹:
                    info.variables["shouyi"] = "获得一颗「洗髓丹」";
                    break;
                case AdsType.丹药:
                    info.variables["shouyi"] = "获得一颗「十全大补丸」，服用后将永久增加10点四项基础属性";
                    break;
            }
            info.conversation = "AD";
            GameDialogue.StartConversation(npc, info);
        }
        else
        {
            GameResult.Begin();
            GameResult.Append("视频次数已用完！", ResultType.NORMAL);
        }
    }

    public static void noPlay()
    {
        // The player declined: the record stops being current without counting a play, and only 真气
        // and 洗髓丹 resume their waiting flow.
        var ads = M_Ads.FindEntity(entity => entity.f_iscurrent);
        if(ads != null)
        {
            ads.f_iscurrent = false;
            switch(ads.f_type)
            {
                case AdsType.真气:
                    LoadScene.Load(Scene.BattleScene, false);
                    break;
                case AdsType.洗髓丹:
                    WuGongPage.YiWangConfirm(false);
                    break;
            }
        }
    }

    public static bool HasGaoShou()
    {
        var gongli = ScenesParam.battleParams.zhuJue.gongLi;
        // True when an ad is ready and some 普通 NPC's f_gongli is strictly between the rounded 1.1
        // and 1.4 multiples; e.g. gongLi 100 allows 111 to 139.
        return M_Npc.FindEntities(entity => entity.f_type.Equals(JueSeType.普通) && entity.f_gongli > Mathf.RoundToInt(gongli * 1.1f) && entity.f_gongli < Mathf.RoundToInt(gongli * 1.4f)).Count > 0 && OK;
    }

    public static M_Npc GetGaoShou()
    {
        var gongli = ScenesParam.battleParams.zhuJue.gongLi;
        M_Npc gaoshou = null;
        // Same filter as HasGaoShou, without the OK check; returns null when nothing matches.
        var gaoshous = M_Npc.FindEntities(entity => entity.f_type.Equals(JueSeType.普通) && entity.f_gongli > Mathf.RoundToInt(gongli * 1.1f) && entity.f_gongli < Mathf.RoundToInt(gongli * 1.4f));
        if(gaoshous.Count > 0)
        {
            // The int Range excludes its maximum, so the index is always valid.
            gaoshou = gaoshous[UnityEngine.Random.Range(0, gaoshous.Count)];
        }
        return gaoshou;
    }

    static string GetAndroidID(AdsType adsType)
    {
        // Types without a case fall back to "1", the same id as 行动力.
        string id = "1";
        switch(adsType)
        {
            case AdsType.行动力:
                id = "1";
                break;
            case AdsType.银两:
                id = "2";
                break;
            case AdsType.真气:
                id = "3";
                break;
            case AdsType.高手:
                id = "4";
                break;
            case AdsType.洗髓丹:
                id = "5";
                break;
            case AdsType.丹药:
                id = "6";
                break;
            case AdsType.事件负面:
                id = "7";
                break;
            case AdsType.和解:
                id = "8";
                break;
            case AdsType.面壁:
                // 面壁 shares id "7" with 事件负面.
                id = "7";
                break;
        }
        return id;
    }

    static int GetIOSID(AdsType adsType)
    {
        // Zero-based ids in the same order as GetAndroidID, with 面壁 again sharing 事件负面's id.
        int id = 0;
        switch(adsType)
        {
            case AdsType.行动力:
                id = 0;
                break;
            case AdsType.银两:
                id = 1;
                break;
            case AdsType.真气:
                id = 2;
                break;
            case AdsType.高手:
                id = 3;
                break;
            case AdsType.洗髓丹:
                id = 4;
                break;
            case AdsType.丹药:
                id = 5;
                break;
            case AdsType.事件负面:
                id = 6;
                break;
            case AdsType.和解:
                id = 7;
                break;
            case AdsType.面壁:
                id = 6;
                break;
        }
        return id;
    }
}
