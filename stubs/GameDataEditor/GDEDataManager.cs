// Stand-in for the Game Data Editor runtime (asset-store package, not served by any registry): reads the JSON data file from Resources and keeps changed values in PlayerPrefs under key_field.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

        public abstract void LoadFromSavedData(string dataKey);
    }

    public static class GDEDataManager
    {
        public static Dictionary<string, object> DataDictionary { get; private set; } = new Dictionary<string, object>();

        public static bool Init(string dataFilePath)
        {
            TextAsset asset = Resources.Load<TextAsset>(dataFilePath);
            if (asset == null || string.IsNullOrEmpty(asset.text))
            {
                Debug.LogError("GDE data file not found: " + dataFilePath);
                return false;
            }
            using (JsonDocument doc = JsonDocument.Parse(asset.text))
                DataDictionary = (Dictionary<string, object>)FromJson(doc.RootElement);
            return true;
        }

        static object FromJson(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = FromJson(p.Value);
                    return dict;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray()) list.Add(FromJson(item));
                    return list;
                case JsonValueKind.Number: return e.GetDouble();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public static bool Get(string key, out Dictionary<string, object> data)
        {
            object entry = null;
            if (key != null) DataDictionary.TryGetValue(key, out entry);
            data = entry as Dictionary<string, object>;
            return data != null;
        }

        public static void ResetToDefault(string itemKey, string fieldName)
        {
            PlayerPrefs.DeleteKey(itemKey + "_" + fieldName);
        }

        public static bool GetBool(string key, bool defaultVal) => PlayerPrefs.GetInt(key, defaultVal ? 1 : 0) != 0;

        public static void SetBool(string key, bool value) => PlayerPrefs.SetInt(key, value ? 1 : 0);

        public static int GetInt(string key, int defaultVal) => PlayerPrefs.GetInt(key, defaultVal);

        public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);

        public static float GetFloat(string key, float defaultVal) => PlayerPrefs.GetFloat(key, defaultVal);

        public static void SetFloat(string key, float value) => PlayerPrefs.SetFloat(key, value);

        public static string GetString(string key, string defaultVal) => PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultVal;

        public static void SetString(string key, string value) => PlayerPrefs.SetString(key, value);

        public static Color GetColor(string key, Color defaultVal)
        {
            if (!PlayerPrefs.HasKey(key)) return defaultVal;
            string[] c = PlayerPrefs.GetString(key).Split(',');
            return new Color(ParseFloat(c[0]), ParseFloat(c[1]), ParseFloat(c[2]), ParseFloat(c[3]));
        }

        public static void SetColor(string key, Color value)
        {
            PlayerPrefs.SetString(key, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", value.r, value.g, value.b, value.a));
        }

        static float ParseFloat(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        public static T GetCustom<T>(string key, T defaultVal) where T : IGDEData, new()
        {
            if (!PlayerPrefs.HasKey(key)) return defaultVal;
            T value;
            return DataDictionary.TryGetCustom(PlayerPrefs.GetString(key), out value) ? value : defaultVal;
        }

        public static void SetCustom<T>(string key, T value) where T : IGDEData
        {
            PlayerPrefs.SetString(key, value.Key);
        }

        public static List<T> GetCustomList<T>(string key, List<T> defaultVal) where T : IGDEData, new()
        {
            if (!PlayerPrefs.HasKey(key)) return defaultVal;
            List<T> list = new List<T>();
            foreach (string entryKey in PlayerPrefs.GetString(key).Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                T value;
                if (DataDictionary.TryGetCustom(entryKey, out value)) list.Add(value);
            }
            return list;
        }

        public static void SetCustomList<T>(string key, List<T> value) where T : IGDEData
        {
            PlayerPrefs.SetString(key, string.Join(",", value.ConvertAll(v => v.Key)));
        }
    }

    public static class GDEExtensionMethods
    {
        public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
        {
            object o;
            bool found = dict.TryGetValue(key, out o) && o is bool;
            value = found && (bool)o;
            return found;
        }

        public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
        {
            object o;
            bool found = dict.TryGetValue(key, out o) && o is double;
            value = found ? Convert.ToInt32(o) : 0;
            return found;
        }

        public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
        {
            object o;
            bool found = dict.TryGetValue(key, out o) && o is double;
            value = found ? Convert.ToSingle(o) : 0f;
            return found;
        }

        public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
        {
            object o;
            dict.TryGetValue(key, out o);
            value = o as string;
            return value != null;
        }

        public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color value)
        {
            object o;
            dict.TryGetValue(key, out o);
            Dictionary<string, object> c = o as Dictionary<string, object>;
            value = default(Color);
            if (c == null) return false;
            c.TryGetFloat("r", out value.r);
            c.TryGetFloat("g", out value.g);
            c.TryGetFloat("b", out value.b);
            c.TryGetFloat("a", out value.a);
            return true;
        }

        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
        {
            object o = null;
            if (key != null) dict.TryGetValue(key, out o);
            Dictionary<string, object> entry = o as Dictionary<string, object>;
            value = null;
            if (entry == null) return false;
            value = new T();
            value.LoadFromDict(key, entry);
            return true;
        }

        public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
        {
            object o;
            dict.TryGetValue(key, out o);
            List<object> keys = o as List<object>;
            value = null;
            if (keys == null) return false;
            value = new List<T>();
            foreach (object entryKey in keys)
            {
                T item;
                if (GDEDataManager.DataDictionary.TryGetCustom(entryKey as string, out item)) value.Add(item);
            }
            return true;
        }
    }
}
