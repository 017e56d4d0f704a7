/*
 * Wraps the Toggle on the same object as a tab. init writes one caption to both the on and off
 * labels and stores the tab index. click, when called with true, sends onToggle with that index to
 * this object and its parents.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 页签按钮
/// </summary>
public class ToggleButton : MonoBehaviour {
    public Text labelOn;
    public Text labelOff;

    protected int _index;

    public bool isOn {
        set {
            GetComponent<Toggle>().isOn = value;
        }
        get {
            return GetComponent<Toggle>().isOn;
        }
    }

    public void init(int index, string label) {
        labelOn.text = label;
        labelOff.text = label;
        _index = index;
    }

    public void setGroup(ToggleGroup group) {
        GetComponent<Toggle>().group = group;
    }

    public void click(bool isOn) {
        if (isOn) {
            // A drag that began over a ScrollItem clears its isClick flag, so a toggle turned on
            // during a drag sends nothing. Without a ScrollItem, every call with true sends the
            // message.
            ScrollItem s = GetComponent<ScrollItem>();
            //如果在点击，则发送多一个状态
            if (s == null || s.isClick)
                this.gameObject.SendMessageUpwards("onToggle", _index);
        }
    }
}
