/*
 * Shows the loading object, loads Scenes/BattleScene asynchronously with activation held back, and
 * releases activation once loading reaches 0.9. toBattle starts that coroutine by its name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class TestLayer : MonoBehaviour
{
    public GameObject loading;

    private AsyncOperation async;
    private float progressValue;

    void Start()
    {

    }

    void Update()
    {
    }

    public void battle01()
    {

    }

    public void battle02()
    {

    }

    public void battle03()
    {

    }

    public void battle04()
    {

    }

    public void battle05()
    {

    }

    public void battle06()
    {

    }

    public void battle07()
    {

    }

    public void battle08()
    {

    }

    public void battle09()
    {

    }

    public void battle10()
    {

    }

    public void battle11()
    {

    }

    public void battle12()
    {

    }

    public void battle13()
    {

    }

    public void battle14()
    {

    }

    public void battle15()
    {

    }

    private void toBattle()
    {
        // The string overload finds the coroutine by name, so renaming LoadScene breaks this call
        // without a compile error.
        StartCoroutine("LoadScene");
    }

    private IEnumerator LoadScene()
    {
        loading.SetActive(true);

        async = SceneManager.LoadSceneAsync("Scenes/BattleScene");
        // While activation is withheld, Unity stops progress at 0.9 and isDone stays false, so the
        // loop waits until activation is allowed.
        async.allowSceneActivation = false;
        while (!async.isDone)
        {
            // Progress of 0.9 or more is reported as 1, which then meets the activation test
            // below.
            if (async.progress < 0.9f)
            {
                progressValue = async.progress;
            }
            else
            {
                progressValue = 1f;
            }
            if (progressValue >= 0.9)
            {
                async.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
