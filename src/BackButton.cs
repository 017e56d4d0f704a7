/*
 * Each frame, Escape advances the tutorial and goes back one page, unless any dialogue, window,
 * JiYao view or tutor is showing.
 */
using UnityEngine;

/**
 * 返回键响应
 */
public class BackButton : MonoBehaviour
{

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !GameDialogue.isShowing() && !GameWindow.isShowing() && !GameMiddle.isShowingJiYao() && !GameTutor.isShowing())
        {
            GameTutor.Next();
            GamePage.Back();
        }
    }
}
