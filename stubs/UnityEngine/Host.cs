// Stand-in for the Unity engine (not Unity): what the Unity player itself does (the frame loop), with Time, Input
// and SceneManager, written from the game scripts' calls. The example and the tests drive it through Host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Queue<(string obj, string method, string message)> androidMessages = new Queue<(string, string, string)>();
        static readonly List<(Object obj, double time)> laterDestroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int frameCount;
        internal static bool mouseDown, inFrame;
        internal static string pendingScene;
        internal static readonly List<Exception> Exceptions = new List<Exception>();   // scripts' exceptions, for the tests

        public static Action<string> SceneBuilder;
        public static string ActiveScene { get; private set; }

        public static IEnumerable<GameObject> Objects => Live().ToArray();

        internal static IEnumerable<GameObject> Live() => objects.Where(o => !o.asset && !o.destroyed).ToArray();

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Live().SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

        public static void StartScene(string name)
        {
            pendingScene = null;
            foreach (var go in Live())
                if (go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
            ActiveScene = name;
            SceneBuilder?.Invoke(name);
        }

        public static void Frame()
        {
            inFrame = true;
            int queued = androidMessages.Count;   // replies sent before this frame; those sent in it wait for the next
            if (pendingScene != null) StartScene(pendingScene);
            foreach (var mb in Behaviours())
                if (!mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            for (int n = queued; n > 0; n--)
            {
                var (obj, method, message) = androidMessages.Dequeue();
                var go = GameObject.Find(obj);
                if (go != null) go.SendMessage(method, message);
                else Debug.LogWarning("UnitySendMessage: no GameObject named " + obj);
            }
            foreach (var mb in Behaviours())
                if (mb.started && mb.isActiveAndEnabled) Send(mb, "Update");
            foreach (var co in coroutines.ToArray())
                if (!co.done && co.Ready()) co.Step();
            coroutines.RemoveAll(c => c.done);
            foreach (var d in laterDestroys.Where(d => d.time <= Time.now + 1e-5).ToArray())
            {
                laterDestroys.Remove(d);
                DestroyNow(d.obj);
            }
            Time.now += Time.deltaTime;
            frameCount++;
            mouseDown = false;
            inFrame = false;
        }

        public static void Tap()
        {
            mouseDown = true;
            Frame();
        }

        public static void Wait(float seconds)
        {
            double end = Time.now + seconds;
            while (Time.now < end - 1e-5) Frame();
        }

        public static void Pause(bool paused)
        {
            foreach (var mb in Behaviours())
                if (mb.isActiveAndEnabled) Send(mb, "OnApplicationPause", paused);
            if (paused) PlayerPrefs.Save();   // as the Android player writes the prefs when the app is paused
        }

        public static void Quit()
        {
            foreach (var mb in Behaviours()) Send(mb, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        public static void Reset(string persistentDataPath)
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            coroutines.Clear();
            androidMessages.Clear();
            laterDestroys.Clear();
            Exceptions.Clear();
            pendingScene = null;
            ActiveScene = null;
            Time.now = 0;
            frameCount = 0;
            mouseDown = false;
            Application.persistentDataPath = persistentDataPath;
            PlayerPrefs.Load();
            UnityPlayerActivity.Current = new UnityPlayerActivity();
            Application.OpenedURLs.Clear();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        public static T MakePrefab<T>(T component) where T : Component
        {
            MarkAsset(component.gameObject);
            return component;
        }

        static void MarkAsset(GameObject go)
        {
            go.asset = true;
            StopCoroutinesIn(go);
            foreach (var c in go.transform.children) MarkAsset(c.gameObject);
        }

        // ---- engine internals ----

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
        }

        // On activation: Awake the first time, then OnEnable each time.
        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
            {
                Awake(c);
                if (c is MonoBehaviour mb && mb.isEnabled) Send(mb, "OnEnable");
            }
            foreach (var child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        internal static void StopCoroutinesIn(GameObject go)
        {
            foreach (var co in coroutines)
                if (co.owner.gameObject == go) co.done = true;
            foreach (var c in go.transform.children) StopCoroutinesIn(c.gameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                go.transform.SetParent(null, false);
                DestroyTree(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                Kill(c);
                c.gameObject.components.Remove(c);
            }
            else if (!(obj is Component)) obj.destroyed = true;
        }

        internal static void DestroyLater(Object obj, float t) => laterDestroys.Add((obj, Time.now + t));

        static void DestroyTree(GameObject go)
        {
            // Destroyed scripts get OnDestroy but no OnDisable, which Unity sends first to each
            // enabled one.
            foreach (var c in go.components.ToArray()) Kill(c);
            foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void Kill(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                foreach (var co in coroutines)
                    if (co.owner == mb) co.done = true;
                if (mb.awoken) Send(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (found != null) break;
            }
            return methods[(type, name)] = found;
        }

        static void Send(MonoBehaviour mb, string name, object arg = null)
        {
            var m = FindMethod(mb.GetType(), name);
            if (m != null) Invoke(mb, m, m.GetParameters().Length == 0 ? null : new[] { arg });
        }

        // As Unity: an exception in a script is logged and the frame goes on.
        internal static void Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e)
            {
                Exceptions.Add(e.InnerException ?? e);
                Debug.LogError(e.InnerException?.ToString() ?? e.ToString());
            }
        }
    }

    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        /// <summary>
        /// Fixed at one sixtieth of a second, unlike Unity, where it is the measured length of each
        /// frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Input
    {
        /// <summary>
        /// Only button 0 is reported, true just in the frame run by Host.Tap; Unity also reports
        /// buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.mouseDown;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
    }
}
