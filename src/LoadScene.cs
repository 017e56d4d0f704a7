/*
 * Loads scenes asynchronously through static methods that forward to one component instance
 * registered in Start. Load ignores calls while a load is running. For battle scenes it may open
 * an ad dialog and return without loading. Otherwise it starts the loadScene coroutine, which
 * shows the loading panel and lets the new scene activate once progress reaches 0.9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 场景加载，降过场景名定义成枚举类，方便调用。
/// </summary>
 public class LoadScene : MonoBehaviour {
    public GameObject loading;//加载界面
    private static LoadScene instance;

    /// <summary>
    /// A static guard shared by every Load call. It is set before the coroutine starts and cleared
    /// once activation is allowed, so repeated requests start one load.
    /// </summary>
    private static bool isLoading;

    private AsyncOperation async;
    private float progressValue;//进度条当前值

    void Start() {
        instance = this;
        isLoading = false;
    }

    public static void Load(Scene scene) {
        Load(scene, true);
    }

    public static void Load(Scene scene, bool hasAds) {
        //如果在加载中，则不处理
        if (isLoading) {
            return;
        }

        if (hasAds && ShowAds(scene)) {
            Ads.ShowDialogue(AdsType.真气);
            return;
        }

        isLoading = true;
        // The coroutine is started by its method name, so renaming loadScene breaks loading
        // without a compile error. The enum value's name becomes the path segment under Scenes/.
        instance.StartCoroutine("loadScene", scene.ToString());
    }

    /// <summary>
    /// 进战斗时，随机广告
    /// </summary>
    /// <param name="scene"></param>
    /// <returns></returns>
    private static bool ShowAds(Scene scene) {
        bool isShow = false;
        if (scene.Equals(Scene.BattleScene)) {
            //新手不显示
            if (Ads.OK && !ScenesParam.battleParams.isTutor
            //最大真气的情况下，不显示
            && !ScenesParam.battleParams.isMaxZhenQi
                //再次战斗不显示
                && !ScenesParam.battleParams.isReBattle) {
                // Range(0, 100) returns 0 to 99, so values 0 to 19 pass. That gives a 20 percent
                // chance when every flag check above holds.
                if (UnityEngine.Random.Range(0, 100) < 20) {
                    isShow = true;
                } 
            }
        }
        return isShow;
    }

    IEnumerator loadScene(string scene) {
        loading.SetActive(true);
        async = SceneManager.LoadSceneAsync("Scenes/" + scene);
        async.allowSceneActivation = false; //为false阻止加载跳转
        while (!async.isDone) {//async加载完毕则.isDone为true
            // While activation is held back, Unity reports progress up to 0.9, so any value of 0.9
            // or more is treated as fully loaded (1).
            if (async.progress < 0.9f) {
                progressValue = async.progress;
            } else {
                progressValue = 1f;
            }

            if (progressValue >= 0.9) {
                //设置允许跳转
                async.allowSceneActivation = true;
                isLoading = false;
            }
            yield return null;
        }
    }
}
