// Stand-in for Easy Save 2 (ES2): a working key/value store kept in one JSON file,
// ES2.json under Application.persistentDataPath. It is separate from the game's save
// (DB.Save/Load), so it survives DB.Clear, as the real store does.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public static class ES2
{
    static string FilePath => Path.Combine(UnityEngine.Application.persistentDataPath, "ES2.json");

    static JObject Read() => File.Exists(FilePath) ? JObject.Parse(File.ReadAllText(FilePath)) : new JObject();

    static void Write(string key, object value)
    {
        var all = Read();
        all[key] = JToken.FromObject(value);
        File.WriteAllText(FilePath, all.ToString(Formatting.Indented));
    }

    static T Get<T>(string key)
    {
        var token = Read()[key];
        if (token == null)
            throw new KeyNotFoundException("ES2: no data saved under the key " + key);
        return token.ToObject<T>();
    }

    public static bool Exists(string key) => Read()[key] != null;

    public static void Save<T>(T value, string key) => Write(key, value);

    public static void Save<T>(List<T> value, string key) => Write(key, value);

    public static void Save<TKey, TValue>(Dictionary<TKey, TValue> value, string key) => Write(key, value);

    public static T Load<T>(string key) => Get<T>(key);

    public static List<T> LoadList<T>(string key) => Get<List<T>>(key);

    public static Dictionary<TKey, TValue> LoadDictionary<TKey, TValue>(string key) => Get<Dictionary<TKey, TValue>>(key);
}
