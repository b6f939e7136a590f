/*
 * Provides two lazily created singleton bases: one for plain classes, built through reflection,
 * and one for MonoBehaviours, found in the loaded scene or created on a new persistent GameObject.
 * Both keep the instance in a per-type static field and clear it on Dispose or OnDestroy, so the
 * next Instance access produces a new one.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace Welletec.Singleton
{
    public abstract class Singleton<T> : ISingleton where T : Singleton<T>
    {
        protected static T mInstance = null;
        private static object mLock = new object();

        protected Singleton()
        {
        }

        public static T Instance
        {
            get
            {
                // The lock stops two threads from both seeing null and building separate
                // instances.
                lock (mLock) {
                    if (mInstance == null)
                    {
                    mInstance = SingletonCreator.CreateSingleton<T>();
                }
                }

                return mInstance;
            }
        }

        public virtual void Dispose()
        {
            mInstance = null;
        }

        public virtual void OnSingletonInit()
        {
        }
    }

    public abstract class SingletonMono<T> : MonoBehaviour, ISingleton where T : SingletonMono<T>
    {
        protected static T mInstance;

        protected SingletonMono()
        {
        }

        public static T Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = SingletonCreator.CreateSingletonMono<T>();
                }

                return mInstance;
            }
        }

        //默认的初始化函数，子类完全可以重载这个函数，而不是实现ISingleton接口
        public virtual void OnSingletonInit()
        {
        }

        /// <summary>
        /// Clears the static reference when the component is destroyed, so a later Instance access
        /// searches the scene or creates again.
        /// </summary>
        protected virtual void OnDestroy()
        {
            mInstance = null;
        }
    }

    //自动完成场景中未挂载该脚本的单例的创建
    public class SingletonCreator
    {
        public static T CreateSingletonMono<T>() where T : MonoBehaviour, ISingleton
        {
            T instance = null;
            //从场景中寻找该对象
            instance = GameObject.FindObjectOfType(typeof(T)) as T;

            // OnSingletonInit runs only for a newly created component; one already present in the
            // scene is returned without it.
            if (instance == null)
            {
                GameObject obj = new GameObject("[Singleton] " + typeof(T).Name);
                // The created object survives scene loads.
                UnityEngine.Object.DontDestroyOnLoad(obj);
                instance = obj.AddComponent<T>();
                instance.OnSingletonInit();
            }

            return instance;
        }

        public static T CreateSingleton<T>() where T : class, ISingleton
        {
            T instance = null;

            //获得类型所有的构造函数（包括非公有的）
            var ctors = typeof(T).GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

            //找到无参的构造函数
            var ctor = Array.Find(ctors, c => c.GetParameters().Length == 0);

            // Any parameterless constructor, public or not, is accepted; a type without one throws
            // here.
            if (ctor == null)
            {
                throw new Exception("Non-public ctor() not found! in " + typeof(T));
            }

            // OnSingletonInit runs once, right after construction and before Instance returns the
            // object.
            instance = ctor.Invoke(null) as T;
            instance.OnSingletonInit();

            return instance;
        }
    }
}
