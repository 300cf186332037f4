using UnityEngine;

namespace JaldeNia
{
    public class Singleton<T> : MonoBehaviour where T : Singleton<T>
    {
        public static T Instance { get; private set; }

        protected bool m_beingDestroyed;

        protected virtual void Awake()
        {
            if (Instance != null && Instance != this)
            {
                m_beingDestroyed = true;
                Destroy(gameObject);
                return;
            }
            Instance = (T)this;
        }

        protected virtual void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }
}
