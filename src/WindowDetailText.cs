/*
 * Exposes the text of the attached label as a string property for reading and writing.
 */
using UnityEngine;
using UnityEngine.UI;


public class WindowDetailText : MonoBehaviour {
    public Text label;

    public string text
    {
        get
        {
            return label.text;
        }
        set
        {
            label.text = value;
        }
    }
}
