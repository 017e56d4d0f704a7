/*
 * Adds hover, press and release feedback to a UI Button, driven by the public Mouse methods being
 * called from pointer events. Each frame Update copies Button.interactable into isEnabled, and
 * every feedback method does nothing while it is false. Feedback can tint the Image, rescale the
 * RectTransform, show or hide hintObject and play a press sound. A key whose KeyCode name equals
 * _keycode also triggers the button's onClick.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ButtonEvent : MonoBehaviour
{
    /// <summary>
    /// 按下时按键变色
    /// </summary>
    public bool isColorHightlight;
    /// <summary>
    /// Start overwrites both scales from the object's real scale, so the defaults apply only before
    /// Start runs.
    /// </summary>
    Vector3 normalScale = Vector3.one;
    Vector3 clickScale = new Vector3(0.95f, 0.95f, 1);

    /// <summary>
    /// 按下时按键变大
    /// </summary>
    public bool isBiggerHightlight;

    /// <summary>
    /// When set, releasing keeps the hover highlight instead of restoring the resting look.
    /// </summary>
    public bool isContinue;

    /// <summary>
    /// 显示Hint
    /// </summary>
    public GameObject hintObject;

    public string key;

    protected bool isEnabled;
    protected string _keycode;
    AudioSource music;

    /// <summary>
    /// Set on long-press start and reset to 0 on release by MouseDownLong.
    /// </summary>
    protected float _time; //长按按键计时
    protected bool m_down;//判断按键是否被长按
    #region 声效
    //是否禁用音效
    public bool _isNoSound;
    #endregion

    void Start()
    {
        setEnabled(GetComponent<Button>().interactable);
        music = GetComponent<AudioSource>();
        normalScale = transform.localScale;
        // The pressed scale is 95% of the resting scale in x and y, with z fixed at 1.
        clickScale = new Vector3(normalScale.x * 0.95f, normalScale.y * 0.95f, 1);
    }

    void Update()
    {
        // A long press counts for at most two seconds after it began.
        if(m_down && Time.time - _time > 2)
        {//按下两秒跳出循环
            m_down = false;
        }
        if(GetComponent<Button>().interactable != isEnabled)
        {
            setEnabled(GetComponent<Button>().interactable);
        }
        // Input.anyKey skips the KeyCode scan on frames with no key held.
        if(isEnabled && _keycode != null && _keycode.Length > 0 && Input.anyKey)
        {
            // Only the first KeyCode pressed this frame is compared, so another key pressed in the
            // same frame, earlier in enum order, stops the match.
            foreach(KeyCode code in System.Enum.GetValues(typeof(KeyCode)))
            {
                if(Input.GetKeyDown(code))
                {
                    // _keycode must equal the enum name exactly, e.g. "Space" or "Return".
                    if(code.ToString() == _keycode)
                    {
                        GetComponent<Button>().onClick.Invoke();
                    }
                    break;
                }
            }
        }
    }

    public void MouseEnter()
    {
        if(isEnabled)
        {
            if(isColorHightlight)
            {
                GetComponent<Image>().color = new Color32(255, 255, 50, 255);
            }
            if(isBiggerHightlight)
            {
                // Hover scale is an absolute 1.1, not relative to normalScale.
                GetComponent<RectTransform>().localScale = new Vector3(1.1f, 1.1f, 1);
            }
            if(hintObject)
            {
                hintObject.SetActive(true);
                // The scale is reset because MouseExit hides the hint by scaling it to zero rather
                // than deactivating it.
                hintObject.transform.localScale = Vector3.one;
            }
        }
    }

    public void MouseExit()
    {
        if(isEnabled)
        {
            if(isColorHightlight)
            {
                GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            }
            if(isBiggerHightlight)
            {
                GetComponent<RectTransform>().localScale = normalScale;
            }
            if(hintObject)
            {
                hintObject.transform.localScale = Vector3.zero;
            }
        }
    }

    public void MouseDown()
    {
        if(isEnabled)
        {
            if(isColorHightlight)
            {
                GetComponent<Image>().color = new Color32(155, 155, 155, 255);
            }
            if(isBiggerHightlight)
            {
                GetComponent<RectTransform>().localScale = clickScale;
            }
            if(!_isNoSound)
            {
                // The sound plays unless noSoundForSeconds has muted the button.
                ExtensionMethods.Play(SE.Button);
            }
        }
    }

    public void MouseUp()
    {
        if(isEnabled)
        {
            if(isContinue)
            {
                if(isColorHightlight)
                {
                    GetComponent<Image>().color = new Color32(255, 255, 50, 255);
                }
                if(isBiggerHightlight)
                {
                    // Also sets z to 1.1, unlike the hover scale.
                    GetComponent<RectTransform>().localScale = new Vector3(1.1f, 1.1f, 1.1f);
                }
            }
            else
            {
                if(isColorHightlight)
                {
                    GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                }
                if(isBiggerHightlight)
                {
                    GetComponent<RectTransform>().localScale = normalScale;
                }
            }
            if(hintObject)
            {
                // Release deactivates the hint, so the next MouseEnter must activate it again.
                hintObject.SetActive(false);
            }
        }
    }

    public void MouseClick()
    {
    }

    void MouseDownLong(bool _isdown)
    {
        m_down = _isdown;//判断长按
        if(_isdown)
        {
            _time = Time.time;//按下开始计算时间
        }
        else
        {
            if(_time != 0)
            {
                _time = 0;
            }
        }
    }

    protected void setEnabled(bool interactable)
    {
        isEnabled = interactable;
    }

    /// <summary>
    /// 开始禁用该button的音效
    /// </summary>
    /// <param name="time">禁用多久</param>
    public void noSoundForSeconds(float time)
    {
        _isNoSound = true;
        // Invoke finds noSoundFinish by name, so renaming that method silently stops the unmute; a
        // second call before expiry lets the earlier timer unmute first.
        Invoke("noSoundFinish", time);
    }

    /// <summary>
    /// 取消禁用按键音效
    /// </summary>
    private void noSoundFinish()
    {
        _isNoSound = false;
    }
}
