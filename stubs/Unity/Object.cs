// Stand-in for Unity (no engine here): UnityEngine.Object (fake null, Instantiate, Destroy, Find) and the serializer rules clones are copied with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Object, this one has no GetInstanceID or hideFlags, and GetHashCode hashes
    /// the reference rather than returning an instance ID.
    /// </summary>
    public class Object
    {
        internal string _name = "";
        internal bool destroyed, dying;

        internal virtual Object NameOwner => this;
        public string name { get => NameOwner._name; set => NameOwner._name = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object ob ? this == ob : (o == null && destroyed);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static Object Instantiate(Object original) => Serializer.Clone(original, false, default, default);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Serializer.Clone(original, true, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Serializer.Clone(original, false, default, default);

        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            if (!UnityHost.destroyQueue.Contains(obj)) UnityHost.destroyQueue.Add(obj);
        }
        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj)) return;
            Life.DestroyNow(obj);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // The root of whatever object is given is kept; Unity applies DontDestroyOnLoad only
            // to root GameObjects or their components and logs a warning for any other.
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        public static T FindObjectOfType<T>()
        {
            foreach (object o in Life.SceneObjects(typeof(T), false)) return (T)o;
            return default;
        }
        public static T[] FindObjectsOfType<T>() => FindObjectsOfType<T>(false);
        public static T[] FindObjectsOfType<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (object o in Life.SceneObjects(typeof(T), includeInactive)) list.Add((T)o);
            return list.ToArray();
        }

        // copy for non-GameObject assets (Material, Mesh, Sprite...): every field, arrays copied
        internal virtual Object CloneAsset()
        {
            var c = (Object)MemberwiseClone();
            foreach (FieldInfo f in Serializer.AllFields(GetType(), typeof(Object)))
                if (f.GetValue(this) is Array a) f.SetValue(c, a.Clone());
            c._name = _name + "(Clone)";
            return c;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    /// <summary>
    /// The item name is dropped; Unity's ContextMenu keeps it as menuItem, the label of an
    /// Inspector context-menu entry that runs the method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }

    // What Unity's serializer copies: used by Instantiate and by component creation.
    internal static class Serializer
    {
        const int MaxDepth = 10;
        static readonly Dictionary<Type, FieldInfo[]> userFieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static bool IsOwn(Type t) => t.Assembly == typeof(Object).Assembly && t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
        static bool IsBase(Type t) => t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object) || t == typeof(ValueType);

        internal static IEnumerable<FieldInfo> AllFields(Type t, Type stop)
        {
            for (; t != null && t != stop && !IsBase(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        // fields Unity would serialize on a script or [Serializable] class: public or [SerializeField], not [NonSerialized], of a serializable type
        static FieldInfo[] UserFields(Type t)
        {
            if (userFieldCache.TryGetValue(t, out var r)) return r;
            var list = new List<FieldInfo>();
            foreach (FieldInfo f in AllFields(t, null))
            {
                bool own = IsOwn(f.DeclaringType);
                if (f.IsLiteral || f.IsNotSerialized || f.IsInitOnly && !own) continue;
                if (own || (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && CanSerialize(f.FieldType, true))
                    list.Add(f);
            }
            return userFieldCache[t] = list.ToArray();
        }

        static bool IsListType(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        static bool IsSerializableClass(Type t) => (t.Attributes & TypeAttributes.Serializable) != 0 && !(t.Namespace ?? "").StartsWith("System") && !t.IsAbstract && !t.IsGenericType && !typeof(Object).IsAssignableFrom(t) && !t.IsPrimitive && !t.IsEnum && t != typeof(string) && !typeof(Delegate).IsAssignableFrom(t);

        static bool CanSerialize(Type t, bool allowCollection)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType && IsOwn(t)) return true;
            if (typeof(UnityEventBase).IsAssignableFrom(t)) return !t.IsAbstract;
            if (t.IsArray) return allowCollection && t.GetArrayRank() == 1 && CanSerialize(t.GetElementType(), false);
            if (IsListType(t)) return allowCollection && CanSerialize(t.GetGenericArguments()[0], false);
            return IsSerializableClass(t);
        }

        internal static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType && IsOwn(t)) return v;
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth), i);
                return na;
            }
            if (IsListType(t))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) nl.Add(CopyValue(e, map, depth));
                return nl;
            }
            if (v is UnityEventBase ev) return ev.CloneFor(map);
            if (depth >= MaxDepth) return null;
            object n = t.IsValueType ? Activator.CreateInstance(t) : New(t);
            CopyFields(v, n, map, depth + 1);
            return n;
        }

        static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in UserFields(src.GetType()))
                f.SetValue(dst, CopyValue(f.GetValue(src), map, depth));
        }

        // Unity's serializer never leaves a serialized array, List or [Serializable] class field null.
        internal static void Fill(object obj, int depth)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in UserFields(obj.GetType()))
            {
                if (IsOwn(f.DeclaringType) || f.FieldType.IsValueType) continue;
                object v = f.GetValue(obj);
                Type t = f.FieldType;
                if (v == null)
                {
                    if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
                    else if (IsListType(t) || (typeof(UnityEventBase).IsAssignableFrom(t) || IsSerializableClass(t)) && t.GetConstructor(Type.EmptyTypes) != null)
                        v = Activator.CreateInstance(t);
                    else continue;
                    f.SetValue(obj, v);
                }
                if (IsSerializableClass(t) && !(v is UnityEventBase)) Fill(v, depth + 1);
            }
        }

        internal static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
        {
            if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
                return original.CloneAsset();
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            UnityHost.cloneDepth++;
            GameObject root;
            try
            {
                root = CloneGo(srcGo, null, map, pairs);
                Transform st = srcGo.transform, rt = root.transform;
                rt.lp = placed ? position : st.position;
                rt.lr = placed ? rotation : st.rotation;
                rt.ls = st.lossyScale;
                root._name = srcGo._name + "(Clone)";
                foreach (var (s, d) in pairs)
                {
                    CopyFields(s, d, map, 0);
                    if (s is Behaviour sb) ((Behaviour)d)._enabled = sb._enabled;
                    Fill(d, 0);
                }
            }
            finally { UnityHost.cloneDepth--; }
            Life.Created(root);
            return map[original];
        }

        static GameObject CloneGo(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src._name);
            go.tag = src.tag;
            go.activeSelfFlag = src.activeSelfFlag;
            map[src] = go;
            Transform st = src.transform, t = go.transform;
            map[st] = t;
            t.lp = st.lp; t.lr = st.lr; t.ls = st.ls;
            ((RectTransform)t).sizeDelta = ((RectTransform)st).sizeDelta;
            if (parent != null) { t._parent = parent; parent.children.Add(t); }
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component n = go.NewComponent(c.GetType());
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform ch in st.children) CloneGo(ch.gameObject, t, map, pairs);
            return go;
        }
    }
}
