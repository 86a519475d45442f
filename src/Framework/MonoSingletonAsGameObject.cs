/*
 * Singleton of a MonoBehaviour that owns its own object: on first use Instance makes the object
 * (kept across scenes) and adds T to it. The object is set before T's Awake runs, so subclasses
 * may rename it there.
 */
using UnityEngine;

namespace Framework
{
    public class MonoSingletonAsGameObject<T> : MonoBehaviour where T : MonoBehaviour
    {
        protected static GameObject singleton;
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    if (singleton == null)
                    {
                        singleton = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(singleton);
                        singleton.AddComponent<T>();
                    }
                    instance = singleton.GetComponent<T>();
                }
                return instance;
            }
        }
    }
}
