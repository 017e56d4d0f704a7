/*
 * Shows a floating panel of colored text lines that grows, rises and fades out. The first instance
 * detaches itself to the scene root and survives scene loads; later copies destroy themselves, so
 * instance stays the one persistent panel. Callers call Begin to reset and show the panel, then
 * Append one line per message. FixedUpdate animates from count and hides the panel when count runs
 * out. Update keeps the canvas bound to the current main camera after scene changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameResult : MonoBehaviour
{
    public Text label;
    public Image back;

    private float count;

    private static GameResult instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;

            if (transform.parent != null)
            {
                // DontDestroyOnLoad applies to root objects, so the panel is detached from any
                // parent first.
                transform.SetParent(null);
            }
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        if (GetComponent<Canvas>().worldCamera != Camera.main)
        {
            GetComponent<Canvas>().worldCamera = Camera.main;
        }
    }

    /// <summary>
    /// Resets the panel to full opacity, scale 1 and y 250, removes the old lines, and restarts the
    /// animation at count 1.8.
    /// </summary>
    public static void Begin(int delay)
    {
        instance.back.gameObject.SetActive(true);
        instance.back.transform.removeAllChildren();
        instance.back.color = Color.white;
        instance.back.transform.localPosition = new Vector3(0, 250, 0);
        instance.back.transform.localScale = Vector3.one;
        instance.count = 1.8f;
    }

    public static void Begin()
    {
        instance.back.gameObject.SetActive(true);
        instance.back.transform.removeAllChildren();
        instance.back.color = Color.white;
        instance.back.transform.localPosition = new Vector3(0, 250, 0);
        instance.back.transform.localScale = Vector3.one;
        instance.count = 1.8f;
    }

    /// <summary>
    /// The label acts as a template and each copy becomes a child of back. Other result types keep
    /// the template's color.
    /// </summary>
    public static void Append(string text, ResultType type)
    {
        Text txt = Instantiate(instance.label, instance.back.transform);
        txt.text = text;
        switch (type)
        {
            case ResultType.GOOD:
                txt.color = new Color32(35, 228, 41, 255);
                break;

            case ResultType.BAD:
                txt.color = new Color32(255, 52, 65, 255);
                break;
        }
    }

    /// <summary>
    /// count falls by 0.01 each fixed step, so a run lasts about 180 steps. The y position is
    /// 250+100*(1.8-count), so the panel rises from 250 to nearly 430.
    /// </summary>
    private void FixedUpdate()
    {
        if (count > 0)
        {
            back.transform.localPosition = new Vector3(0, 250+100* (1.8f - count), 0);
            // First band, scale grows: at count 1.75, m is 0.05, giving scale 1.05, and it peaks
            // near 1.1.
            if (count > 1.7f)
            {
                float m = 1.8f - count;
                back.transform.localScale = new Vector3(1 + m, 1 + m, 1);
            }
            else if (count >= 1.5f)
            {
                // From count 1.7 down to 1.5 the scale eases back: d goes from 0.1 to 0, so scale
                // goes from 1.1 to 1. Between 1.5 and 1.0 the scale stays as it is.
                float d = (count - 1.5f) * 0.5f;
                back.transform.localScale = new Vector3(1 + d, 1 + d, 1);
            }
            else if (count <= 1.0f)
            {
                // In the last second the alpha of the background and every child Text follows
                // count, fading from 1 to 0.
                back.transform.localScale = Vector3.one;
                back.color = new Color(1, 1, 1, count);
                foreach (Text txt in GetComponentsInChildren<Text>())
                {
                    txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, count);
                }
            }

            count -= 0.01f;
        }
        else
        {
            // Snaps count to 0, since float subtraction can leave it slightly negative, and hides
            // the panel until the next Begin.
            count = 0;
            back.gameObject.SetActive(false);
        }
    }
}
