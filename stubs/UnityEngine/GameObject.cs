// Stand-in for the Unity engine (not Unity): GameObject and Transform, written from the game scripts' calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true, keptOnLoad, asset;

        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => activeSelfFlag && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            if (!was && activeInHierarchy) Host.AwakeTree(this);
            // Deactivation only stops coroutines and sends no OnDisable, which Unity sends to each
            // enabled script.
            if (was && !activeInHierarchy) Host.StopCoroutinesIn(this);
        }

        /// <summary>
        /// Names are compared whole; unlike Unity, a name with '/' is not followed as a path
        /// through parents.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (var go in Host.Live())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            Attach(c);
            // Only Awake is sent here; Unity also sends OnEnable at once when the new script is
            // enabled and the object is active.
            if (activeInHierarchy) Host.Awake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components)
                if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        // Calls the method of that name (public or not) on every MonoBehaviour of this object.
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    var m = Host.FindMethod(mb.GetType(), methodName);
                    if (m == null) continue;
                    received = true;
                    Host.Invoke(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public sealed class Transform : Component
    {
        Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent => parentT;

        /// <summary>
        /// worldPositionStays is ignored, as no positions are kept.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (parentT == p) return;
            bool was = gameObject.activeInHierarchy;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (!was && gameObject.activeInHierarchy) Host.AwakeTree(gameObject);
            if (was && !gameObject.activeInHierarchy) Host.StopCoroutinesIn(gameObject);
        }

        public void SetAsFirstSibling()
        {
            if (parentT == null) return;
            parentT.children.Remove(this);
            parentT.children.Insert(0, this);
        }

        public void SetAsLastSibling()
        {
            if (parentT == null) return;
            parentT.children.Remove(this);
            parentT.children.Add(this);
        }

        // Components of this object and its descendants, active ones only (as Unity by default).
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, List<T> list)
        {
            if (!t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.GetComponents<T>());
            foreach (var c in t.children) Collect(c, list);
        }
    }
}
