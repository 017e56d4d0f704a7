// Stand-in for Unity's UnityEngine.Events (UnityEvent) and UnityEngine.UI widgets, which hold their
// state: Graphic (color, material), Text.text, Image.sprite, Button.onClick, Toggle.isOn firing
// onValueChanged and keeping its ToggleGroup to one toggle on, InputField.text, ScrollRect dragging.
// UnityEvent listeners stand for the calls wired in the scene: Instantiate copies them, pointed at the clones.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal List<Delegate> calls = new List<Delegate>();

        internal UnityEventBase Copy(Func<object, object> remap)
        {
            var e = (UnityEventBase)MemberwiseClone();
            e.calls = calls.Select(d => (Delegate)remap(d)).ToList();
            return e;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction c in calls.ToArray()) c(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in calls.ToArray()) c(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public Material material { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();

        /// <summary>A press: fires onClick if the button is active and interactable.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    public class Toggle : Selectable
    {
        bool _isOn;
        ToggleGroup _group;
        public UnityEvent<bool> onValueChanged { get; set; } = new UnityEvent<bool>();

        public ToggleGroup group
        {
            get => _group;
            set { _group = value; if (_isOn && value != null) value.TurnOthersOff(this); }
        }

        /// <summary>Setting fires onValueChanged when it changes; in a group that doesn't allow switching
        /// off, the last toggle on stays on; turning one on turns the others of its group off.</summary>
        public bool isOn
        {
            get => _isOn;
            set
            {
                if (!value && _group != null && !_group.allowSwitchOff && !_group.Toggles.Any(t => t != this && t._isOn)) value = true;
                if (_isOn == value) return;
                _isOn = value;
                if (value && _group != null) _group.TurnOthersOff(this);
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff { get; set; }

        /// <summary>The active toggles of the loaded scene that name this group.</summary>
        internal IEnumerable<Toggle> Toggles => Engine.roots.ToArray().SelectMany(r => r.GetComponentsInChildren<Toggle>()).Where(t => t.group == this);

        internal void TurnOthersOff(Toggle on)
        {
            var others = Toggles.Where(t => t != on && t.isOn).ToList();
            var allow = allowSwitchOff;
            allowSwitchOff = true;
            foreach (var t in others) t.isOn = false;
            allowSwitchOff = allow;
        }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }

    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content;
        public bool horizontal = true, vertical = true;
        internal bool dragging;

        public void OnBeginDrag(PointerEventData eventData) => dragging = true;

        /// <summary>Moves the content by the drag's delta along the allowed axes.</summary>
        public void OnDrag(PointerEventData eventData)
        {
            if (!dragging || content == null) return;
            var p = content.localPosition;
            content.localPosition = new Vector3(p.x + (horizontal ? eventData.delta.x : 0), p.y + (vertical ? eventData.delta.y : 0), p.z);
        }

        public void OnEndDrag(PointerEventData eventData) => dragging = false;
    }
}
