/*
 * Lights the first jiyivalue point images and switches the rest to off. For example, 3 with five
 * points lights points 0 to 2 and turns off points 3 and 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiYi : MonoBehaviour
{
    public Sprite[] ons;
    public Sprite off;

    public Image[] points;

    public void init(int jiyivalue)
    {
        for (int i = 0; i < points.Length; i++)
        {
            if (i >= jiyivalue)
            {
                points[i].sprite = off;
            }
            else if (ons.Length > i && ons[i] != null)
            {
                points[i].sprite = ons[i];
            }
        }
    }
}
