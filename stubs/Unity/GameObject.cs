// Stand-in for Unity (no engine here): UnityEngine.GameObject (components, activation, Find, SendMessage).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true, isAsset, dontDestroy;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            _name = name;
            isAsset = UnityHost.assetDepth > 0;
            // Every new object gets a RectTransform here, while Unity gives a plain GameObject a
            // Transform, so code that looks for a RectTransform will find one on any object in
            // this stub.
            var t = new RectTransform();
            t.go = this;
            components.Add(t);
            UnityHost.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t._parent)
                    if (!t.go.activeSelfFlag) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            Life.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            Component c = NewComponent(type);
            Serializer.Fill(c, 0);
            Life.ComponentAdded(c);
            return c;
        }
        internal Component NewComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            if (includeInactive || activeInHierarchy) Collect(transform, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !t.go.activeSelfFlag) return;
            foreach (Component c in t.go.components)
                if (c is T x) list.Add(x);
            foreach (Transform ch in t.children) Collect(ch, includeInactive, list);
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            bool rooted = name.StartsWith("/");
            foreach (GameObject go in UnityHost.objects)
            {
                if (go.destroyed || go.isAsset || !go.activeInHierarchy) continue;
                Transform t = go.transform;
                bool ok = true;
                for (int i = path.Length - 1; i >= 0 && ok; i--)
                {
                    if (t == null || t.go._name != path[i]) ok = false;
                    else t = t._parent;
                }
                if (ok && (!rooted || t == null)) return go;
            }
            return null;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            Component[] receivers = activeInHierarchy ? components.ToArray() : new Component[0];   // not sent to inactive objects
            foreach (Component c in receivers)
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                MethodInfo m = Life.FindMessage(c.GetType(), methodName, value);
                if (m == null) continue;
                received = true;
                Life.Call(m, c, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
