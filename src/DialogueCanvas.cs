/*
 * Each frame, points the attached Canvas at the current main camera if it differs.
 */
using UnityEngine;

/**
 * 对话画布摄像机
 */
public class DialogueCanvas : MonoBehaviour
{
    void Update()
    {
        if (GetComponent<Canvas>().worldCamera != Camera.main)
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }
    }
}
