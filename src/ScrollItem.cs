/*
 * Passes drag events from a list item on to its ScrollRect, so dragging over the item still
 * scrolls the list. isClick is false while a drag is under way, which lets click handlers ignore
 * touches that started a drag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 如何判断滚动条是在拖动还是点击
/// </summary>
public class ScrollItem : MonoBehaviour, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler {
    public ScrollRect scroll;
    public bool isClick { get; private set; } = true;

    public void SetScroll(ScrollRect s) {
        scroll = s;
    }

    public void OnPointerClick(PointerEventData eventData) {
    }
        public void OnDrag(PointerEventData eventData) {
        if (scroll) scroll.OnDrag(eventData);
    }

    public void OnBeginDrag(PointerEventData eventData) {
        if (scroll) {
            // isClick changes only when a ScrollRect is assigned. Without one it stays true, and
            // every drag still reads as a click.
            isClick = false;
            scroll.OnBeginDrag(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData) {
        if (scroll) {
            isClick = true;
            scroll.OnEndDrag(eventData);
        }
    }
}
