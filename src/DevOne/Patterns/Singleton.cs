/*
 * Persistent singleton base: the first instance to wake is stored in Instance, kept across scene
 * loads and given one InitInAwake call. Any later copy destroys its GameObject.
 */
using UnityEngine;

namespace DevOne.Patterns
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance;
        private void Awake()
        {
            if (Instance == null)
            {
                Instance = gameObject.GetComponent<T>();
                DontDestroyOnLoad(gameObject);
                InitInAwake();
            }
            else
            if (Instance != gameObject.GetComponent<T>())
            {
                Destroy(gameObject);
            }
        }
        public abstract void InitInAwake();
    }
}
