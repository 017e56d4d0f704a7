// Stand-in for Unity's runtime services: Debug (prints to the console), Time (driven by Engine.Frame),
// Application (persistentDataPath from UNITY_PERSISTENT_DATA_PATH, default ./persistent), Input (no
// device: nothing is ever pressed), Camera.main (a placeholder camera mapping screen points one to one),
// Canvas, Resources.Load, art placeholders (Sprite, Material, Shader, AudioClip), TextAsset,
// AudioSource, Animation, AndroidJavaClass/Object (no Java here; the ad service's stand-in answers "playAD"
// with no reward, see AndroidJavaObject.Call) and the Preserve attribute.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                var p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.CurrentDirectory, "persistent");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;
        public static bool anyKey => false;
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public class Camera : Behaviour
    {
        static Camera _main;
        /// <summary>One placeholder camera, outside every scene, so it survives scene loads.</summary>
        public static Camera main => _main ?? (_main = Engine.Prefab(() => new GameObject("Main Camera", typeof(Camera))).GetComponent<Camera>());
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    /// <summary>Art placeholders: blank, named after the file they stand for.</summary>
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { name = shader?.name; }
    }

    /// <summary>A data file shipped in the Resources folder next to the assemblies.</summary>
    public class TextAsset : Object
    {
        public string text { get; private set; }

        internal static TextAsset Read(string path)
        {
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        /// <summary>TextAsset: the real file (null if absent). GameObject/Object/a component: the prefab
        /// registered for the path, else a blank GameObject asset. Other types: a blank placeholder.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            var type = systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance;
            if (loaded.TryGetValue((path, type), out var found)) return found;
            Object r;
            var fileName = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(TextAsset)) r = TextAsset.Read(path);
            else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var go = Engine.LoadPrefab(path) ?? Engine.Prefab(() => new GameObject(fileName));
                r = typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : go;
            }
            else
            {
                r = (Object)Activator.CreateInstance(type, true);
                r.name = fileName;
            }
            return loaded[(path, type)] = r;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>An animation without clips: it plays for `length` seconds of frame time, from Play()
    /// or, with playAutomatically, whenever it is enabled.</summary>
    public class Animation : Behaviour
    {
        public float length = 1f;
        public bool playAutomatically = true;
        float end = -1f;

        public bool isPlaying => Time.time < end;
        public bool Play() { end = Time.time + length; return true; }

        void OnEnable()
        {
            if (playAutomatically) Play();
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        /// <summary>No Java here. The ad service's stand-in has no videos: it answers each "playAD" a frame
        /// later as the Android side answers the game, with a message to the Ads object's ReturnInfo, and
        /// that answer is never the reward. Other calls reach nothing.</summary>
        public void Call(string methodName, params object[] args)
        {
            if (methodName == "playAD")
                Engine.nextFrame.Add(() => Engine.roots.FirstOrDefault(go => go && go.name == "Ads")?.SendMessage("ReturnInfo", "视频播放失败"));
        }

        /// <summary>A Java object field comes back as an inert AndroidJavaObject, anything else as default.</summary>
        public T GetStatic<T>(string fieldName) =>
            typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);

        public void Dispose() => GC.SuppressFinalize(this);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Scripting
{
    /// <summary>Marks code to keep from stripping; nothing strips here.</summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class PreserveAttribute : Attribute { }
}
