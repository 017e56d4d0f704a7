// What a scene or prefab file holds, made in code: a GameObject for a MonoBehaviour, with every
// serialized field the code reads filled the way the editor would have: a widget, node or child
// component field gets a child of its own (under a holder node, so `field.transform.parent` is that
// field's own node), a field named *prefab* gets a prefab asset, a Sprite field (art) a blank placeholder.
// The builders hand-wire only what must be specific.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

static class Build
{
    static readonly Regex PrefabName = new Regex("pr(e|ea|a)fab", RegexOptions.IgnoreCase);
    static readonly Dictionary<Type, Component> prefabs = new Dictionary<Type, Component>();
    static readonly HashSet<Type> making = new HashSet<Type>();

    /// <summary>Array lengths the code implies (indexes or loops); other arrays hold 5, art lists 16.</summary>
    static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
    {
        ["toggles"] = 2, ["fujia"] = 3, ["pointTexts"] = 3, ["Stars"] = 5, ["roads"] = 0, ["tilipoints"] = 10,
    };

    public static GameObject Node(Transform parent, string name, params Type[] types)
    {
        var go = new GameObject(name, types);
        go.transform.SetParent(parent, false);
        return go;
    }

    public static T Make<T>(Transform parent, string name = null) where T : Component => (T)Make(typeof(T), parent, name);

    /// <summary>A GameObject holding `type` (and what that script gets from its own object), fields filled.</summary>
    public static Component Make(Type type, Transform parent, string name = null)
    {
        var go = Node(parent, name ?? type.Name);
        var c = go.AddComponent(type);
        Companions(c);
        if (making.Add(type))
            try { Fill(c); } finally { making.Remove(type); }
        return c;
    }

    /// <summary>The prefab asset of a script (one per type).</summary>
    public static T Prefab<T>() where T : Component => (T)Prefab(typeof(T));

    public static Component Prefab(Type type)
    {
        if (!prefabs.TryGetValue(type, out var c) && !making.Contains(type))
            prefabs[type] = c = Engine.Prefab(() => Make(type, null).gameObject).GetComponent(type);
        return c;
    }

    /// <summary>Components a script takes with GetComponent from its own object, and the toggle
    /// events its prefab wires to it (the code sets isOn and expects the call).</summary>
    static void Companions(Component c)
    {
        var go = c.gameObject;
        switch (c)
        {
            case ToggleButton t: go.AddComponent<Toggle>().onValueChanged.AddListener(t.click); break;
            case LianSuo l: go.AddComponent<Toggle>().onValueChanged.AddListener(l.showLianSuoDetail); break;
            case QuYu q: go.AddComponent<Toggle>().onValueChanged.AddListener(q.gotoQuyu); break;
            case XingDongLi _: go.AddComponent<Image>(); break;
            case ToggleLabel _: go.AddComponent<Text>(); break;
            case ZhuangBei _: case Item _: case HuoDongOption _: go.AddComponent<Button>(); break;
            case GameResult _: case Ads _: case GameTutor _: case DialogueCanvas _: go.AddComponent<Canvas>(); break;
            case TutorBattlePoint _: go.AddComponent<Animation>(); break;
            case ButtonEvent _: go.AddComponent<Button>(); go.AddComponent<Image>(); go.AddComponent<AudioSource>(); break;
        }
        //滚动列表里的格子
        if (c is Item || c is MuBiaoOption || c is ChengHaoToggle) go.AddComponent<ScrollItem>();
    }

    /// <summary>Fills the script's empty public fields of object types (values stay as the code set them).</summary>
    public static void Fill(Component c)
    {
        for (var t = c.GetType(); t.Assembly != typeof(Component).Assembly; t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsNotSerialized || f.GetValue(c) != null) continue;
                bool prefab = PrefabName.IsMatch(f.Name);
                var ft = f.FieldType;
                if (ft.IsArray && Fillable(ft.GetElementType()))
                {
                    var et = ft.GetElementType();
                    int n = lengths.TryGetValue(f.Name, out var l) ? l : Art(et) || prefab ? 16 : 5;
                    var a = Array.CreateInstance(et, n);
                    for (int i = 0; i < n; i++) a.SetValue(Value(c, f.Name + "[" + i + "]", et, prefab), i);
                    f.SetValue(c, a);
                }
                else if (Fillable(ft)) f.SetValue(c, Value(c, f.Name, ft, prefab));
            }
    }

    static bool Art(Type t) => t == typeof(Sprite) || t == typeof(AudioClip);

    static bool Fillable(Type t) => !t.IsAbstract && (t == typeof(GameObject) || Art(t) || typeof(Component).IsAssignableFrom(t));

    static object Value(Component owner, string name, Type t, bool prefab)
    {
        if (Art(t)) { var art = (UnityEngine.Object)Activator.CreateInstance(t); art.name = name; return art; }
        if (prefab)
            return t == typeof(GameObject) ? Engine.Prefab(() => new GameObject(name)) : (object)Prefab(t);
        var holder = Node(owner.transform, name);
        //文本放在自己的按钮里
        if (name == "buttonlabel" || name == "ButtonText" || name == "liansuoContent") holder.AddComponent<Button>();
        //按钮节点带着自己的按钮
        if (t == typeof(GameObject)) return Node(holder.transform, name, name.EndsWith("Button") ? new[] { typeof(Button) } : Type.EmptyTypes);
        if (typeof(Transform).IsAssignableFrom(t)) return Node(holder.transform, name, typeof(Image)).transform;
        if (typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != typeof(Component).Assembly)
            return making.Contains(t) ? null : Make(t, holder.transform, name);
        return Node(holder.transform, name, t).GetComponent(t);
    }
}
