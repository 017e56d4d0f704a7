// Stand-in for Unity's GameObject / Component / Transform / RectTransform: the object tree
// (parent, children, sibling order, local and world position/rotation/scale), activeSelf and
// activeInHierarchy with SetActive firing Awake/OnEnable/OnDisable, GetComponent(s)(InChildren),
// AddComponent, SendMessage(Upwards). Every GameObject carries a RectTransform (the game is all UI).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps an object tree in which each GameObject holds its components in a list, with its
    /// transform first when it has one, and each Transform links to its parent and an ordered child
    /// list; parentless objects that aren't assets are kept in Engine.roots. Activity is worked out
    /// up the parent chain, and world position, rotation and scale are composed from the parents on
    /// every read. SendMessage looks methods up by name through Life and calls them on active
    /// objects. Unlike Unity, where a plain GameObject gets a Transform and only UI objects a
    /// RectTransform, every object here gets a RectTransform.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool selfActive = true, isAsset, dontDestroy;

        public GameObject(string name = "New Game Object", params Type[] components) : this(name, Engine.assetDepth > 0, true)
        {
            foreach (var t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asset, bool withTransform)
        {
            this.name = name;
            isAsset = asset;
            if (!withTransform) return;
            transform = new RectTransform { gameObject = this };
            comps.Add(transform);
            transform.Attach(null);
        }

        public Transform transform { get; internal set; }
        public GameObject gameObject => this;
        public bool activeSelf => selfActive;
        public bool activeInHierarchy => selfActive && (transform._parent == null || transform._parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            selfActive = value;
            Life.Sync(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            comps.Add(c);
            if (c is Behaviour b && !isAsset && Engine.building == 0) Life.Sync(new List<Behaviour> { b });
            return c;
        }

        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.comps.OfType<T>());
            foreach (var c in t.children) Collect(c, includeInactive, list);
        }

        /// <summary>Calls the method on every MonoBehaviour of this active object (0 or 1 argument).</summary>
        public void SendMessage(string methodName, object value = null) => Send(new[] { this }, methodName, value);

        public void SendMessageUpwards(string methodName, object value = null)
        {
            var gos = new List<GameObject>();
            for (var t = transform; t != null; t = t._parent) gos.Add(t.gameObject);
            Send(gos, methodName, value);
        }

        static void Send(IEnumerable<GameObject> gos, string methodName, object value)
        {
            bool received = false;
            foreach (var go in gos.ToList())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var mb in go.comps.OfType<MonoBehaviour>().ToList())
                {
                    var m = Life.Find(mb.GetType(), methodName, value != null ? 1 : 0) ?? Life.Find(mb.GetType(), methodName, value != null ? 0 : 1);
                    if (m == null) continue;
                    received = true;
                    var ps = m.GetParameters();
                    if (ps.Length == 1 && value == null && ps[0].ParameterType.IsValueType)
                        Debug.LogError("Failed to call function " + methodName + " of class " + mb.GetType().Name + ": it requires 1 parameter");
                    else Life.Invoke(mb, m, ps.Length == 1 ? new[] { value } : null);
                }
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (var c in comps) c.destroyed = true;
            foreach (var ch in transform.children) ch.gameObject.MarkDestroyed();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
        public void SendMessageUpwards(string methodName, object value = null) => gameObject.SendMessageUpwards(methodName, value);
    }

    public class Transform : Component
    {
        internal Transform _parent;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => _parent; set => SetParent(value); }
        internal Transform root => _parent == null ? this : _parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var s = lossyScale;
            var v = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
        }

        public void SetParent(Transform p) => SetParent(p, true);

        /// <summary>worldPositionStays (as Unity): keeps the world position, so builders want SetParent(p, false).</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, _parent)) return;
            for (var a = p; a != null; a = a._parent)
                if (a == this) throw new InvalidOperationException("A transform can't be parented under itself");
            Vector3 pos = position, sc = lossyScale;
            Quaternion rot = rotation;
            Detach();
            Attach(p);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(sc.x / ps.x, sc.y / ps.y, sc.z / ps.z);
            }
            Life.Sync(gameObject);
        }

        internal void Detach()
        {
            if (_parent != null) _parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            _parent = null;
        }

        internal void Attach(Transform p)
        {
            _parent = p;
            if (p != null) p.children.Add(this);
            else if (!gameObject.isAsset) Engine.roots.Add(gameObject);
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public void SetSiblingIndex(int index)
        {
            if (_parent != null)
            {
                _parent.children.Remove(this);
                _parent.children.Insert(Mathf.Clamp(index, 0, _parent.children.Count), this);
            }
            else if (Engine.roots.Remove(gameObject))
                Engine.roots.Insert(Mathf.Clamp(index, 0, Engine.roots.Count), gameObject);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        /// <summary>
        /// In this stub the rect is always centred on the origin, at minus half the size, because
        /// there is no pivot; Unity positions it by the RectTransform's pivot.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }
}
