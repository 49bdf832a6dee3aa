/*
 * Instance returns the registered component, or creates a GameObject carrying one if none exists.
 * Awake keeps the first instance across scene loads and destroys the GameObject of any later copy.
 */
using UnityEngine;

namespace BraveLin
{
    public class Singleton<T> : MonoBehaviour
    where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = CreatNewInstance();
                }
                return instance;
            }
        }

        public virtual void Awake()
        {
            if (instance == null)
            {
                instance = GetComponent<T>();
                DontDestroyOnLoad(gameObject);
                Debug.Log("1");
            }
            else if (instance != null && instance.GetInstanceID() != GetInstanceID())
            {
                Debug.Log("2");
                Destroy(gameObject);
            }
        }

        private static T CreatNewInstance()
        {
            var g = new GameObject(typeof(T).ToString());
            // AddComponent runs Awake at once, which registers the new component and marks it
            // persistent.
            return g.AddComponent<T>();
        }
    }
}
