// Stand-in for Unity's UnityEngine.Object: name, Unity's "== null" rule (a destroyed object equals
// null and is false as a bool), Instantiate (clone of a GameObject hierarchy: components are
// memberwise-cloned, then fields, arrays, lists, UnityEvent listeners and delegates that point
// into the cloned hierarchy are remapped to the clones), Destroy (at the end of the frame or after
// a delay), DestroyImmediate and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Mimics Unity's Object, including its equality rule, in which a destroyed object counts as
    /// null. Destroy queues the object in Engine.destroyQueue, while DestroyImmediate acts at once.
    /// Instantiate clones a whole GameObject hierarchy, then rewrites each clone's references into
    /// the hierarchy to point at the clones.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string _name;

        public virtual string name { get => _name; set => _name = value; }

        static bool IsNull(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static Object Instantiate(Object original) => Clone(original, null);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent);
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent);

        /// <summary>Destroyed at the end of the frame (or t seconds of frame time later).</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!IsNull(obj)) Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is Transform) { Debug.LogError("Destroying the Transform component is not allowed: destroy the GameObject"); return; }
            if (obj is GameObject go)
            {
                var bs = Life.Behaviours(go);
                foreach (var b in bs) Life.Disable(b, true);
                foreach (var b in bs) if (b.awoken) { b.awoken = false; Life.Call(b, "OnDestroy"); }
                go.transform.Detach();
                go.MarkDestroyed();
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b)
                {
                    Life.Disable(b, true);
                    if (b.awoken) { b.awoken = false; Life.Call(b, "OnDestroy"); }
                }
                c.gameObject.comps.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        /// <summary>The root GameObject holding target survives scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        static Object Clone(Object original, Transform parent)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            // A plain Object is copied shallowly and keeps its name, unlike Unity, which appends
            // "(Clone)" to the copy's name.
            if (src == null) return (Object)original.MemberwiseClone();
            var map = new Dictionary<Object, Object>();
            bool asset = parent != null ? parent.gameObject.isAsset : Engine.assetDepth > 0;
            var root = CloneTree(src, map, asset);
            foreach (var kv in map)
                if (kv.Value is Component c && !(c is Transform)) { Remap(c, map); (c as Behaviour)?.OnCloned(); }
            root.name = src.name + "(Clone)";
            root.transform.Attach(parent);
            Life.Sync(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, bool asset)
        {
            var go = new GameObject(src.name, asset, false);
            go.selfActive = src.selfActive;
            map[src] = go;
            foreach (var c in src.comps)
            {
                // MemberwiseClone copies every field, private non-serialized ones too, unlike
                // Unity, whose clones carry only serialized fields.
                var n = (Component)c.MemberwiseClone();
                n.gameObject = go;
                go.comps.Add(n);
                map[c] = n;
                if (n is Transform t) { go.transform = t; t.children = new List<Transform>(); t._parent = null; }
            }
            foreach (var ch in src.transform.children)
            {
                var cg = CloneTree(ch.gameObject, map, asset);
                cg.transform._parent = go.transform;
                go.transform.children.Add(cg.transform);
            }
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    var n = RemapValue(v, map);
                    if (!ReferenceEquals(v, n)) f.SetValue(c, n);
                }
        }

        internal static object RemapValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out var n) ? n : o;
                case Array a:
                    var b = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsPrimitive)
                        for (int i = 0; i < b.Length; i++) b.SetValue(RemapValue(b.GetValue(i), map), i);
                    return b;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var x in l) nl.Add(RemapValue(x, map));
                    return nl;
                // Every listener is copied here, including those added with AddListener, unlike
                // Unity, where Instantiate copies only persistent listeners.
                case UnityEventBase e: return e.Copy(x => RemapValue(x, map));
                case Delegate d:
                    Delegate r = null;
                    foreach (var one in d.GetInvocationList())
                        r = Delegate.Combine(r, one.Target is Object t && map.TryGetValue(t, out var nt)
                            ? Delegate.CreateDelegate(one.GetType(), nt, one.Method) : one);
                    return r;
                default: return v;
            }
        }
    }
}
