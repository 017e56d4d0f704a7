// Stand-in-only API (Unity has no such class): the frame loop and the scene/prefab registry that play
// Unity's part. The start (example/Player) and the tests drive it:
//   Engine.RegisterScene(name, build)  SceneManager.LoadScene(name) destroys every root object not marked
//        DontDestroyOnLoad, then runs `build`, which creates the scene's GameObjects/components and fills
//        their fields. Awake/OnEnable of what it adds wait until it returns (Awake for all, then OnEnable
//        for all); Start comes before their first Update. Names match as given or by their last path part.
//   Engine.RegisterPrefab(path, build) Resources.Load(path) returns the GameObject `build` makes (built once):
//        an asset, outside the scene (no lifecycle, invisible to SceneObjects) until Instantiated.
//   Engine.Prefab(build)               makes such an asset, for a serialized prefab field.
//   Engine.Frame(dt = 1/30 s)          one frame: pending scene load, Start, FixedUpdate (0.02 s steps), Update,
//        Invoke timers, coroutines, DOTween tweens, LateUpdate, then objects given to Destroy go.
//   Engine.Run(seconds)                frames of 1/30 s until that much frame time has passed.
//   Engine.SceneObjects                the root GameObjects of the loaded scene (incl. DontDestroyOnLoad ones).
//   Engine.CurrentScene                the registered name of the loaded scene (null before the first load).
//   Engine.Reset()                     destroys everything, clears registrations, time and pending work.
// The first scene: SceneManager.LoadScene(name), then Frame(). Builders should parent with
// transform.SetParent(parent, false): SetParent(parent) keeps the world position, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timed { public MonoBehaviour target; public string method; public float at; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Timed> invokes = new List<Timed>();
        /// <summary>Work from outside the game (the Android bridge's answers), run at the start of the next frame.</summary>
        internal static readonly List<Action> nextFrame = new List<Action>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static int building, assetDepth;
        /// <summary>DOTween's update (frame time), run after the coroutines.</summary>
        internal static event Action<float> Tweens;
        internal static event Action Resetting;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static string pendingScene;
        static AsyncOperation pendingAsync;
        static double now, fixedTime;
        /// <summary>Frame-time comparisons allow this much rounding.</summary>
        internal const float Epsilon = 1e-4f;
        const float FixedStep = 0.02f;

        public static string CurrentScene { get; private set; }
        public static IEnumerable<GameObject> SceneObjects => roots.ToArray();

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void RegisterPrefab(string resourcesPath, Func<GameObject> build) => prefabBuilders[resourcesPath] = build;

        public static GameObject Prefab(Func<GameObject> build)
        {
            assetDepth++;
            try { return build(); }
            finally { assetDepth--; }
        }

        internal static GameObject LoadPrefab(string path)
        {
            if (!prefabs.TryGetValue(path, out var go) && prefabBuilders.TryGetValue(path, out var build))
                prefabs[path] = go = Prefab(build);
            return go;
        }

        internal static bool RequestLoad(string name, AsyncOperation op)
        {
            var found = scenes.ContainsKey(name) ? name : scenes.Keys.FirstOrDefault(k => k.EndsWith("/" + name) || name.EndsWith("/" + k));
            if (found == null)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered (Engine.RegisterScene)");
                return false;
            }
            pendingScene = found;
            pendingAsync = op;
            return true;
        }

        public static void Frame(float deltaTime = 1f / 30f)
        {
            if (pendingScene != null && (pendingAsync == null || pendingAsync.allowSceneActivation)) LoadPendingScene();
            else if (pendingAsync != null) pendingAsync.progress = 0.9f;
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.time = (float)(now += deltaTime);
            var outside = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (var a in outside) a();

            var bs = roots.ToArray().SelectMany(Life.Behaviours).ToList();
            foreach (var b in bs)
                if (b.live && !b.started)
                {
                    b.started = true;
                    if (Life.Call(b, "Start") is IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
                }
            // Time.deltaTime stays at the whole frame's time during these FixedUpdate calls. Unity
            // instead reports the fixed step inside FixedUpdate.
            for (; fixedTime + FixedStep <= now + Epsilon; fixedTime += FixedStep) Each(bs, "FixedUpdate");
            Each(bs, "Update");
            foreach (var t in invokes.Where(i => i.at <= Time.time + Epsilon).OrderBy(i => i.at).ToList())
            {
                invokes.Remove(t);
                var m = t.target ? Life.Find(t.target.GetType(), t.method, 0) : null;
                if (m != null) Life.Invoke(t.target, m, null);
                else if (t.target) Debug.LogError("Trying to Invoke method: " + t.target.GetType().Name + "." + t.method + " couldn't be called.");
            }
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.Ready) r.Step();
            Tweens?.Invoke(deltaTime);
            Each(bs, "LateUpdate");
            DestroyDue();
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - Epsilon; t += 1f / 30f) Frame();
        }

        public static void Reset()
        {
            foreach (var go in roots.ToArray()) Object.DestroyImmediate(go);
            roots.Clear(); routines.Clear(); invokes.Clear(); nextFrame.Clear(); destroyQueue.Clear();
            scenes.Clear(); prefabBuilders.Clear(); prefabs.Clear();
            Resources.loaded.Clear();
            pendingScene = null; pendingAsync = null; CurrentScene = null;
            building = assetDepth = 0;
            Time.time = Time.deltaTime = 0;
            now = fixedTime = 0;
            Time.frameCount = 0;
            Resetting?.Invoke();
        }

        static void Each(List<Behaviour> bs, string message)
        {
            foreach (var b in bs) if (b.live && b.started) Life.Call(b, message);
        }

        static void LoadPendingScene()
        {
            var name = pendingScene;
            var op = pendingAsync;
            pendingScene = null;
            pendingAsync = null;
            foreach (var go in roots.ToArray()) if (!go.dontDestroy) Object.DestroyImmediate(go);
            CurrentScene = name;
            building++;
            try { scenes[name](); }
            finally { building--; }
            Life.Sync(roots.ToArray().SelectMany(Life.Behaviours).ToList());
            if (op != null) { op.progress = 1f; op.isDone = true; }
            DestroyDue();
        }

        static void DestroyDue()
        {
            var due = destroyQueue.FindAll(d => d.Value <= Time.time + Epsilon);
            destroyQueue.RemoveAll(due.Contains);
            foreach (var d in due) Object.DestroyImmediate(d.Key);
        }
    }
}
