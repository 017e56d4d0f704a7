/*
 * A simple dialog whose title and description are set through write-only properties, and which
 * destroys itself on close.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommonWindow : MonoBehaviour {
    public Text title;
    public Text desc;

    public string TitleText {
        set {
            title.text = value;
        }
    }

    public string DescText {
        set {
            desc.text = value;
        }
    }

    public void close() {
        gameObject.SetActive(false);
        DestroyImmediate(gameObject);
    }
}
