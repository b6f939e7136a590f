// Stand-in for the Unity engine (not Unity): AndroidJavaClass and AndroidJavaObject, written from the game scripts' calls.
// The only Java object reachable is the game's activity, UnityPlayer.currentActivity: see UnityPlayerActivity.cs.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly object target;

        internal AndroidJavaObject(object target) { this.target = target; }

        public void Call(string methodName, params object[] args) => Invoke(methodName, args);
        public ReturnType Call<ReturnType>(string methodName, params object[] args) => (ReturnType)Invoke(methodName, args);

        object Invoke(string methodName, object[] args)
        {
            var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
            if (m == null) throw new Exception("java.lang.NoSuchMethodError: no method " + methodName);
            (target as UnityPlayerActivity)?.Asked.Add(args.Length == 0 ? methodName : methodName + "(" + string.Join(",", args) + ")");
            return m.Invoke(target, args);
        }

        // UnityPlayer.currentActivity is the only static field there is.
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (this is AndroidJavaClass && fieldName == "currentActivity") return (FieldType)(object)new AndroidJavaObject(UnityPlayerActivity.Current);
            throw new Exception("java.lang.NoSuchFieldError: no static field " + fieldName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null)
        {
            if (className != "com.unity3d.player.UnityPlayer") throw new Exception("java.lang.ClassNotFoundException: " + className);
        }
    }
}
