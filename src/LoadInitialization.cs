/*
 * Before the first scene loads, Unity calls the marked static method. It loads the Initialization
 * prefab from Resources, instantiates it and keeps that copy alive across scene changes; if the
 * prefab is missing, it logs a warning and stops.
 */
using UnityEngine;

namespace JaldeNia
{
    internal class LoadInitialization
    {
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        private static void OnBeforeSceneLoadRuntimeMethod()
        {
            if (Debug.isDebugBuild)
            {
                Debug.Log("Load Initialize");
            }

            var loadedResource = Resources.Load("Initialization", typeof(GameObject));

            if (!loadedResource)
            {
                Debug.LogWarning("Initialization Prefab not found");
                return;
            }

            Object.DontDestroyOnLoad(Object.Instantiate(loadedResource));
        }
    }
}
