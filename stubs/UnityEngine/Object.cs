// Stand-in for the Unity engine (not Unity): Object, Component, Behaviour, MonoBehaviour and coroutines,
// written from the game scripts' calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        public static void DontDestroyOnLoad(Object target)
        {
            // Unity's DontDestroyOnLoad works only on root GameObjects and logs a warning for any
            // other object. This stub has no root check: it marks the GameObject, or a component's
            // GameObject, whatever its parent.
            if (target is GameObject go) go.keptOnLoad = true;
            else if (target is Component c) c.gameObject.keptOnLoad = true;
        }

        public static void Destroy(Object obj) => Host.DestroyNow(obj);
        public static void Destroy(Object obj, float t) => Host.DestroyLater(obj, t);

        public static Object FindObjectOfType(Type type)
        {
            foreach (var go in Host.Live())
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        // Instantiate: clones the original's GameObject with its components and children; references inside the clone
        // that pointed into the original hierarchy point to their clones.
        public static T Instantiate<T>(T original) where T : Object
        {
            var srcRoot = original is Component oc ? oc.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component, Component)>();
            var root = CloneTree(srcRoot, map, pairs);
            root.name = srcRoot.name + "(Clone)";
            root.activeSelfFlag = srcRoot.asset || srcRoot.activeSelfFlag;
            foreach (var (s, d) in pairs)
            {
                if (s is Behaviour sb) ((Behaviour)d).isEnabled = sb.isEnabled;
                CopyFields(s, d, map);
            }
            Host.AwakeTree(root);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var dst = new GameObject(src.name) { activeSelfFlag = src.activeSelfFlag };
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var d = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.Attach(d);
                map[c] = d;
                pairs.Add((c, d));
            }
            foreach (var child in src.transform.children)
                CloneTree(child.gameObject, map, pairs).transform.SetParent(dst.transform, false);
            return dst;
        }

        // Fields Unity serializes: of engine types all (but [NonSerialized]); of game types public or [SerializeField] ones.
        static void CopyFields(object s, object d, Dictionary<Object, Object> map)
        {
            for (var t = s.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (!engine && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !Serialized(f.FieldType))) continue;
                    f.SetValue(d, CloneValue(f.GetValue(s), map));
                }
            }
        }

        static bool Serialized(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(Events.UnityEventBase).IsAssignableFrom(t)
            || (t.IsValueType && t.Assembly == typeof(Object).Assembly)
            || (t.IsArray && t.GetArrayRank() == 1 && Serialized(t.GetElementType()))
            || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serialized(t.GetGenericArguments()[0]))
            || (!t.IsGenericType && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && t.Namespace?.StartsWith("System") != true);

        static object CloneValue(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Events.UnityEventBase ev: return ev.Clone(map);
                case string: return v;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map), i);
                    return na;
                case IList l when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) nl.Add(CloneValue(e, map));
                    return nl;
            }
            var t = v.GetType();
            if (t.IsValueType || t.Assembly == typeof(Object).Assembly || !t.IsDefined(typeof(SerializableAttribute), false) || t.Namespace?.StartsWith("System") == true) return v;
            var copy = RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, copy, map);
            return copy;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;
        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool isEnabled = true;
        public bool enabled { get => isEnabled; set => isEnabled = value; }
        internal bool isActiveAndEnabled => isEnabled && !destroyed && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            co.Step();
            return co;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitFor;
        double waitStart;
        int yieldFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool Ready()
        {
            if (Host.frameCount <= yieldFrame) return false;
            switch (waitFor)
            {
                case WaitForSeconds w: return Time.now >= waitStart + w.seconds - 1e-5;
                case Coroutine c: return c.done;
                case AsyncOperation a: return a.isDone;
                case WWW w: return w.isDone;
                default: return true;
            }
        }

        internal void Step()
        {
            while (!done)
            {
                if (stack.Count == 0) { done = true; return; }
                bool more;
                try { more = stack.Peek().MoveNext(); }
                catch (Exception e) { Debug.LogError(e.ToString()); done = true; return; }
                if (!more) { stack.Pop(); continue; }
                var y = stack.Peek().Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitFor = y;
                waitStart = Time.now;
                yieldFrame = Host.inFrame ? Host.frameCount : Host.frameCount - 1;   // between frames: the next frame is the next one
                return;
            }
        }
    }
}
