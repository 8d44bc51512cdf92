/*
 * Creates, at most once while its instance exists, a GameObject that is kept across scene loads,
 * whose ReloadCoordinator component runs EventDispatcher.ProcessQueueCoroutine.
 */
using NorlaNix.HotReload.EventDispatch;
using UnityEngine;

namespace NorlaNix.HotReload.RuntimeDependencies
{
    // Kept across scene loads, it runs EventDispatcher.ProcessQueueCoroutine.
    internal class ReloadCoordinator : MonoBehaviour
    {
        private static ReloadCoordinator instance;

        internal static void EnsureStarted()
        {
            // Unity's != treats a destroyed coordinator as null, so a new one is made in that
            // case.
            if (instance != null)
            {
                return;
            }
            var coordinatorObject = new GameObject(nameof(ReloadCoordinator));
            DontDestroyOnLoad(coordinatorObject);
            instance = coordinatorObject.AddComponent<ReloadCoordinator>();
            instance.StartCoroutine(EventDispatcher.ProcessQueueCoroutine());
        }
    }
}
