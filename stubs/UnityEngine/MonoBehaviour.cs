// Stand-in for Unity's Behaviour / MonoBehaviour: `enabled`, the lifecycle messages (Awake, OnEnable,
// Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy) found by reflection on public or
// private methods and called by the frame loop (Engine), coroutines (yield null = next frame,
// WaitForSeconds, AsyncOperation, a nested IEnumerator or Coroutine) and Invoke by frame time.
// Exceptions thrown by these calls are logged (Debug.LogException) and the loop goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, live, started;

        public bool enabled
        {
            get => _enabled;
            set { if (_enabled == value) return; _enabled = value; Life.Sync(gameObject); }
        }

        public bool isActiveAndEnabled => live;

        internal void OnCloned() => awoken = live = started = false;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this };
            c.stack.Push(routine);
            Engine.routines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var m = Life.Find(GetType(), methodName, value == null ? 0 : 1);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Life.Invoke(this, m, value == null ? null : new[] { value }) is IEnumerator e ? StartCoroutine(e) : null;
        }

        /// <summary>Calls the method (no parameters) after `time` seconds of frame time.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Timed { target = this, method = methodName, at = Time.time + time });
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal int frame;
        internal float until;
        internal bool done;

        internal bool Ready => Time.frameCount > frame && (wait is WaitForSeconds ? Time.time + Engine.Epsilon >= until
            : wait is AsyncOperation op ? op.isDone : !(wait is Coroutine c) || c.done);

        internal void Step()
        {
            while (stack.Count > 0)
            {
                bool more;
                try { more = stack.Peek().MoveNext(); }
                catch (Exception e) { Debug.LogException(e); break; }
                if (!more) { stack.Pop(); continue; }
                wait = stack.Peek().Current;
                if (wait is IEnumerator inner) { stack.Push(inner); continue; }
                frame = Time.frameCount;
                if (wait is WaitForSeconds w) until = Time.time + w.seconds;
                return;
            }
            done = true;
            Engine.routines.Remove(this);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A scene load in progress (SceneManager.LoadSceneAsync): it holds at progress 0.9 until
    /// allowSceneActivation is true, then the next frame loads the scene and it is done.</summary>
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    /// <summary>Calls lifecycle messages by reflection and keeps Awake/OnEnable/OnDisable in step with activity.</summary>
    static class Life
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int parameters)
        {
            if (cache.TryGetValue((type, name, parameters), out var found)) return found;
            for (var t = type; found == null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            return cache[(type, name, parameters)] = found;
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
            catch (ArgumentException e) { Debug.LogException(e); return null; }
        }

        internal static object Call(Behaviour b, string name)
        {
            var m = Find(b.GetType(), name, 0);
            return m == null ? null : Invoke(b, m, null);
        }

        internal static List<Behaviour> Behaviours(GameObject go)
        {
            var list = new List<Behaviour>();
            Collect(go.transform, list);
            return list;
        }

        static void Collect(Transform t, List<Behaviour> list)
        {
            foreach (var c in t.gameObject.comps) if (c is Behaviour b) list.Add(b);
            foreach (var ch in t.children) Collect(ch, list);
        }

        /// <summary>Behaviours inside their Awake: a nested Sync leaves their OnEnable to the outer one.</summary>
        static readonly HashSet<Behaviour> inAwake = new HashSet<Behaviour>();

        static bool ShouldLive(Behaviour b) => b.awoken && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Sync(GameObject go)
        {
            if (!go.isAsset && Engine.building == 0) Sync(Behaviours(go));
        }

        /// <summary>OnDisable for those no longer active, then Awake for all newly active, then OnEnable.</summary>
        internal static void Sync(List<Behaviour> bs)
        {
            foreach (var b in bs) if (b.live && !ShouldLive(b)) Disable(b, !b.gameObject.activeInHierarchy);
            foreach (var b in bs)
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    inAwake.Add(b);
                    try { Call(b, "Awake"); }
                    finally { inAwake.Remove(b); }
                }
            foreach (var b in bs) if (!b.live && ShouldLive(b) && !inAwake.Contains(b)) { b.live = true; Call(b, "OnEnable"); }
        }

        internal static void Disable(Behaviour b, bool stopCoroutines)
        {
            if (stopCoroutines) Engine.routines.RemoveAll(r => r.owner == b);
            if (!b.live) return;
            b.live = false;
            Call(b, "OnDisable");
        }
    }
}
