/*
 * Starts the conversation named "Test" and logs any label passed in.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class Test2 : MonoBehaviour
{
    public void test()
    {
        DialogueManager.StartConversation("Test");
    }

    public void test2(string label)
    {
        Debug.Log(label);
    }
}
