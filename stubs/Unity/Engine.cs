// Stand-in for Unity (no engine here): Time, Input, Application, PlayerPrefs, Debug, Resources and plain data holders for assets, rendering and physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public static class Time
    {
        internal static double elapsed;
        public static float time => (float)elapsed;
        public static int frameCount { get; internal set; }
        public static float deltaTime => UnityHost.frameTime;
    }

    public enum KeyCode
    {
        None = 0, Escape = 27,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => UnityHost.keysNow.Contains(key);
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>
        /// Always true in this stub; in Unity it is false in the Editor outside Play mode.
        /// </summary>
        public static bool isPlaying => true;
        public static void LoadLevel(string name) => UnityHost.LoadLevel(name);
        public static void Quit()
        {
            // This stub logs the call, which Unity's Quit does not, and otherwise only sets
            // quitRequested.
            Debug.Log("Application.Quit");
            UnityHost.quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("WARNING: " + message);
        public static void LogError(object message) => Console.WriteLine("ERROR: " + message);
    }

    // Kept in <UNITY_PREFS_DIR or ~/.local/share/CarParking>/PlayerPrefs.json ({"int":{..},"float":{..},"string":{..}}), written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("UNITY_PREFS_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "CarParking");
                return Path.Combine(dir, "PlayerPrefs.json");
            }
        }

        internal static void Load()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return;
            JsonNode root = JsonNode.Parse(File.ReadAllText(FilePath));
            foreach (var kv in root["int"].AsObject()) values[kv.Key] = kv.Value.GetValue<int>();
            foreach (var kv in root["float"].AsObject()) values[kv.Key] = kv.Value.GetValue<float>();
            foreach (var kv in root["string"].AsObject()) values[kv.Key] = kv.Value.GetValue<string>();
        }
        static Dictionary<string, object> Values { get { if (values == null) Load(); return values; } }

        public static void Save()
        {
            var ints = new JsonObject(); var floats = new JsonObject(); var strings = new JsonObject();
            foreach (var kv in Values)
            {
                if (kv.Value is int i) ints[kv.Key] = i;
                else if (kv.Value is float f) floats[kv.Key] = f;
                else strings[kv.Key] = (string)kv.Value;
            }
            var root = new JsonObject { ["int"] = ints, ["float"] = floats, ["string"] = strings };
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Values[key] = value; Save(); }
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();
        static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".csv", ".xml", ".html", ".htm", ".yaml", ".fnt" };

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type)
        {
            GameObject prefab = UnityHost.LoadPrefab(path);
            if (prefab != null)
            {
                if (type.IsInstanceOfType(prefab)) return prefab;
                if (typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
            }
            if (type == typeof(Object) || type == typeof(TextAsset))
                foreach (string ext in textExtensions)
                {
                    string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                    if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
                }
            // A TextAsset request with no matching file gives null, as in Unity, but any other
            // type that no prefab or file provides falls through to a placeholder below, where
            // Unity's Resources.Load would give null.
            if (type == typeof(TextAsset)) return null;
            // Placeholders are cached per path and type, so repeat loads of the same missing asset
            // return the same object instead of null.
            if (placeholders.TryGetValue((path, type), out Object o) && o != null) return o;
            if (type == typeof(Object) || type == typeof(GameObject)) o = UnityHost.MakePrefab(() => new GameObject(path));
            else if (typeof(Component).IsAssignableFrom(type)) o = UnityHost.MakePrefab(() => new GameObject(path)).AddComponent(type);
            else { o = (Object)Activator.CreateInstance(type, true); o.name = path; }
            return placeholders[(path, type)] = o;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class Sprite : Object
    {
        public Rect rect = new Rect(0, 0, 100, 100);
    }

    public class Mesh : Object
    {
        Vector3[] _vertices = new Vector3[0], _normals = new Vector3[0];
        Vector2[] _uv = new Vector2[0];
        Vector4[] _tangents = new Vector4[0];
        int[] _triangles = new int[0];
        // Unity hands out and takes copies of the arrays
        public Vector3[] vertices { get => (Vector3[])_vertices.Clone(); set => _vertices = (Vector3[])value.Clone(); }
        public Vector3[] normals { get => (Vector3[])_normals.Clone(); set => _normals = (Vector3[])value.Clone(); }
        public Vector2[] uv { get => (Vector2[])_uv.Clone(); set => _uv = (Vector2[])value.Clone(); }
        public Vector4[] tangents { get => (Vector4[])_tangents.Clone(); set => _tangents = (Vector4[])value.Clone(); }
        public int[] triangles { get => (int[])_triangles.Clone(); set => _triangles = (int[])value.Clone(); }
        public int vertexCount => _vertices.Length;
        /// <summary>
        /// Empty in this stub; Unity recomputes the mesh bounds from the vertices.
        /// </summary>
        public void RecalculateBounds() { }
        public void RecalculateNormals()
        {
            var n = new Vector3[_vertices.Length];
            for (int i = 0; i + 2 < _triangles.Length; i += 3)
            {
                int a = _triangles[i], b = _triangles[i + 1], c = _triangles[i + 2];
                Vector3 face = Vector3.Cross(_vertices[b] - _vertices[a], _vertices[c] - _vertices[a]);
                n[a] += face; n[b] += face; n[c] += face;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            _normals = n;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        /// <summary>
        /// Returns the shared mesh itself; Unity's mesh getter makes and keeps a copy of the shared
        /// mesh on first access, so edits there do not reach other users of that mesh.
        /// </summary>
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        internal Material(Material source) { color = source.color; _name = source._name; }
        internal Material() { }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        internal Material sharedMaterial;
        [NonSerialized] bool instanced;
        public Material material
        {
            get
            {
                if (!instanced)
                {
                    sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                    instanced = true;
                }
                return sharedMaterial;
            }
            set { sharedMaterial = value; instanced = true; }
        }
    }
    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Projector : Behaviour { }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        string state;
        /// <summary>
        /// Both calls change the reported state at once and ignore the layer and time arguments; in
        /// Unity they take effect on the Animator's next update, and CrossFade blends over
        /// transitionDuration.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => state = stateName;
        public void CrossFade(string stateName, float transitionDuration) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
    }

    public class ParticleSystem : Component
    {
        public float startSpeed = 5f, startLifetime = 5f, emissionRate = 10f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, centerOfMass;
        bool sleeping;
        public void Sleep() => sleeping = true;
        public bool IsSleeping() => sleeping;
        public void WakeUp() => sleeping = false;
        /// <summary>
        /// The force is dropped and velocity stays as it was; only the sleep flag clears, whereas
        /// Unity applies the force in the next physics step.
        /// </summary>
        public void AddForce(Vector3 force) => sleeping = false;
        public void AddForceAtPosition(Vector3 force, Vector3 position) => sleeping = false;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider?.gameObject;
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// Draws nothing in this stub.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public static class StaticBatchingUtility
    {
        /// <summary>
        /// Does nothing in this stub; Unity merges the static meshes under the root into batches.
        /// </summary>
        public static void Combine(GameObject staticBatchRoot) { }
    }
}
