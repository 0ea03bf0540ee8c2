// Stand-in for Unity (no engine here): UnityEngine.Events (UnityEvent with persistent and runtime listeners, UnityAction).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal class PersistentCall { public Object target; public string method; public object[] argument; }
        internal List<PersistentCall> persistent = new List<PersistentCall>();

        internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
        {
            var e = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            foreach (PersistentCall p in persistent)
                e.persistent.Add(new PersistentCall
                {
                    target = p.target != null && map.TryGetValue(p.target, out Object m) ? m : p.target,
                    method = p.method,
                    argument = p.argument != null && p.argument[0] is Object a && map.TryGetValue(a, out Object am) ? new object[] { am } : p.argument
                });
            return e;
        }

        // persistent (inspector) calls run first, as in Unity
        internal void InvokePersistent(object[] eventArg)
        {
            foreach (PersistentCall p in persistent.ToArray())
            {
                if (p.target == null) continue;
                object[] arg = p.argument ?? eventArg;
                MethodInfo best = null;
                for (Type t = p.target.GetType(); t != null && best == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name != p.method) continue;
                        ParameterInfo[] ps = m.GetParameters();
                        // A persistent call is bound by method name alone: searching from the
                        // target's own type up its bases, the first one-parameter method that
                        // accepts the argument wins, else a parameterless one; Unity instead binds
                        // the method and argument type stored with the call.
                        if (ps.Length == 1 && arg != null && (arg[0] == null || ps[0].ParameterType.IsInstanceOfType(arg[0]))) { best = m; break; }
                        if (ps.Length == 0 && best == null) best = m;
                    }
                if (best == null) { Debug.LogError("UnityEvent: no method " + p.method + " on " + p.target.name); continue; }
                try { best.Invoke(p.target, best.GetParameters().Length == 0 ? null : arg); }
                catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void RemoveListener(UnityAction call) => calls -= call;
        public void RemoveAllListeners() => calls = null;
        public void Invoke()
        {
            InvokePersistent(null);
            calls?.Invoke();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) => calls += call;
        public void RemoveListener(UnityAction<T0> call) => calls -= call;
        public void RemoveAllListeners() => calls = null;
        public void Invoke(T0 arg0)
        {
            InvokePersistent(new object[] { arg0 });
            calls?.Invoke(arg0);
        }
    }
}
