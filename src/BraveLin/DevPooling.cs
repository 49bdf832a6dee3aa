/*
 * Pools deactivated copies of prefabs so they can be reused instead of created each time.
 * DevPooling's Awake stores itself as the static instance, then makes one child container per
 * PoolSetup and fills the pools marked InitAwake. PoolSetup.GetObject hands out the first inactive
 * object in its list and creates one only when all are active. DePooling returns an object just by
 * deactivating it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BraveLin
{
    public class DevPooling : MonoBehaviour
    {
        private static DevPooling instance;
        /// <summary>
        /// When true, each new DevPooling replaces the static instance. When false, the first one
        /// survives scene loads and any later copy destroys its GameObject.
        /// </summary>
        [SerializeField] private bool DestroyOnLoad = true;

        public List<PoolSetup> pools = new List<PoolSetup>();
        public static DevPooling Instance
        {
            get
            {
                return instance;
            }
        }

        private void Awake()
        {
            if (DestroyOnLoad)
            {
                instance = this;
            }
            else
            {
                if (instance == null)
                {
                    instance = this;
                    DontDestroyOnLoad(gameObject);
                }
                else
                if (instance.GetInstanceID() != GetInstanceID()) Destroy(gameObject);
            }
            foreach(var p in pools)
            {
                var par = new GameObject(p.prefab.name + " - Parent ");
                par.transform.SetParent(transform);
                // Pools without InitAwake keep a null parent until Init is called, so GetObject
                // then creates its objects at the scene root.
                if (p.InitAwake)
                {
                    p.Init(par.transform);
                }
            }
        }

    }

    [Serializable]
    public class PoolSetup
    {
        public GameObject prefab;
        public bool InitAwake;
        public int InitNumber;
        public bool ShowProcessing;
        private Transform parent;
        public List<GameObject> pools = new List<GameObject>();

        public void Init(Transform parent)
        {
            this.parent = parent;
            // Prewarmed copies start inactive, which is what marks them free. An InitNumber of
            // zero or less creates none.
            for(int a = 0; a < InitNumber; a++)
            {
                GameObject g = MonoBehaviour.Instantiate(prefab, parent);
                g.SetActive(false);
                pools.Add(g);
            }
        }
        public GameObject GetObject()
        {
            GameObject process = null;
            for (int a = 0; a < pools.Count; a++)
            {
                if (!pools[a].activeInHierarchy)
                {
                    process = pools[a];
                    break;
                }

            }
            if (process == null)
            {
                process = MonoBehaviour.Instantiate(prefab, parent);
                pools.Add(process);
            }
            process.SetActive(true);
            // Keeps the object under the pool's parent, so it lasts as long as the pool does.
            process.transform.SetParent(parent);
            return process;
        }
    }

    public static class PoolExtension
    {
        public static void DePooling(this GameObject g)
        {
            // No list change is needed, because GetObject treats any inactive object in its pool
            // as free.
            g.SetActive(false);
        }
    }
}
