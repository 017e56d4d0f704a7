/*
 * Shows one selectable activity entry built from a HuoDongOptionParam and runs its action through
 * ClickAction. Drag gestures are forwarded to HuoDongPage so the list can scroll through the
 * entry. A drag clears a flag that ClickAction checks, so a press made during a drag does not fire
 * the action.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HuoDongOption : MonoBehaviour,IPointerClickHandler, IDragHandler,IBeginDragHandler,IEndDragHandler
{
    public Text Title;
    public Text Detail;
    public Image Icon;
    public GameObject XingDongLiNode;
    public Sprite[] Sprites;

    /// <summary>
    /// Taken from the param in init. ClickAction invokes it with no null check, so the param must
    /// carry an action before the entry is clicked.
    /// </summary>
    private Action _action;

    public void init(HuoDongOptionParam options)
    {
        update(options);
        _action = options.action;
    }

    public void update(HuoDongOptionParam options)
    {
        Title.text = options.title;
        Detail.text = options.detail;
        // The 行动力 icon replaces the Icon image with XingDongLiNode; any other value indexes
        // Sprites by its integer value.
        if (options.icon.Equals(HuoDongIcon.行动力))
        {
            Icon.gameObject.SetActive(false);
            XingDongLiNode.SetActive(true);
        }
        else
        {
            Icon.sprite = Sprites[(int)options.icon];
        }

        // An empty detail, which the two-argument constructor produces, enlarges the title to size
        // 48 and moves it to x 75.
        if (options.detail.Length == 0)
        {
            Title.fontSize = 48;
            Title.transform.localPosition = new Vector3(75, 0, 0);
        }

        // These greyed settings are not undone by a later update call with interactable true.
        if (!options.interactable)
        {
            GetComponent<Button>().interactable = false;
            Title.color = new Color32(50, 50, 50, 128);
            Detail.color = new Color32(50, 50, 50, 128);
            Icon.color = new Color32(200, 200, 200, 120);
        }
    }

    public void ClickAction()
    {
        if (isClick)
        {
            _action.Invoke();
        }
    }

    private bool isClick = true;

    public void OnPointerClick(PointerEventData eventData)
    {

    }

    public void OnDrag(PointerEventData eventData)
    {
        HuoDongPage.OnDrag(eventData);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // The flag is set back in OnEndDrag, so only presses outside a drag reach the action.
        isClick = false;
        HuoDongPage.OnBeginDrag(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isClick = true;
        HuoDongPage.OnEndDrag(eventData);
    }
}

/// <summary>
/// Holds the text, icon, action and interactable flag; action and interactable are set through
/// their fields after construction.
/// </summary>
public class HuoDongOptionParam
{
    public string title;
    public string detail;
    public HuoDongIcon icon;
    public Action action;
    public bool interactable = true;

    public HuoDongOptionParam(string Title,string Detail,HuoDongIcon Icon)
    {
        title = Title;
        detail = Detail;
        icon = Icon;
    }

    /// <summary>
    /// Sets detail to an empty string, which selects the large-title layout in update.
    /// </summary>
    public HuoDongOptionParam(string Title,HuoDongIcon Icon)
    {
        title = Title;
        detail = "";
        icon = Icon;
    }
}
