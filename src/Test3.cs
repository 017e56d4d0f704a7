/*
 * Writes a fixed marker line to the console when invoked.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class Test3 : MonoBehaviour
{
    public void testLog()
    {
        Debug.Log("!!!!!!!!!!!!!");
    }
}
