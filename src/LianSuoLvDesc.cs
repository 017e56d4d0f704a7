/*
 * Marks a description row as a copy, so DestroyCopies removes that object at once while a row with
 * isCopy false is kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class LianSuoLvDesc : MonoBehaviour
{
    public Text lvLabel;
    public Text descLabel;

    public bool isCopy;

    public void DestroyCopies()
    {
        if (isCopy)
        {
            DestroyImmediate(this.gameObject);
        }
    }
}
