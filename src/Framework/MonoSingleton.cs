/*
 * Singleton of a MonoBehaviour that lives on a scene object named after its type: Instance finds
 * that object, or makes it (kept across scenes) and adds T to it.
 */
using UnityEngine;

namespace Framework
{
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = GameObject.Find(typeof(T).Name);
                    if (go == null)
                    {
                        go = new GameObject(typeof(T).Name);
                        DontDestroyOnLoad(go);
                    }
                    instance = go.GetComponent<T>();
                    if (instance == null)
                    {
                        instance = go.AddComponent<T>();
                    }
                }
                return instance;
            }
        }
    }
}
