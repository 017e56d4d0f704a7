/*
 * Shows a tab label only while the Toggle on its great-grandparent is on, by setting the text's
 * scale to 1 or 0 every frame. It plays the button sound when that toggle turns on, except for a
 * change seen in the first Update.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 页签文本，根据isOn的状态进行缩放
/// </summary>
public class ToggleLabel : MonoBehaviour {

    private Text _text;
    private Toggle _parent;
    private bool _isOn;
    private bool _canPlaySe;

    private void Awake() {
        _text = GetComponent<Text>();
        _parent = transform.parent.parent.parent.GetComponent<Toggle>();
        _isOn = _parent.isOn;
    }

    private void Update() {
        float scale = 1;
        if (!_parent.isOn)
            scale = 0;

        _text.transform.localScale = new Vector3(scale, scale, scale);

        if (_parent.isOn != _isOn) {
            if(_parent.isOn&&_canPlaySe) SE.Button.Play();
            _isOn = _parent.isOn;
        }
        _canPlaySe = true;
    }

}
