using System;
using System.Reflection;
using UnityEngine;

namespace NorlaNix.HotReload.EventDispatch
{
    internal static partial class EventDispatcher
    {
        // The first time a class is hooked, its instance constructors get a postfix that queues each new
        // behaviour, so that ProcessQueueCoroutine gives it its proxies at the end of the frame.
        internal static void PatchConstructors(Type type)
        {
            // TrackedTypes.Add returns false for a type seen before, so each class's constructors
            // are patched once and never carry two postfixes.
            if (!TrackedTypes.Add(type))
            {
                return;
            }
            var postfix = new global::HarmonyLib.HarmonyMethod(typeof(EventDispatcher).GetMethod(nameof(EnqueueCreatedBehaviour), BindingFlags.Static | BindingFlags.NonPublic));
            foreach (var constructor in type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                HarmonyInstance.Patch(constructor, postfix: postfix);
            }
        }

        /// <summary>
        /// Harmony fills __instance with the new object. The queue is concurrent, so enqueueing
        /// needs no lock on any thread.
        /// </summary>
        internal static void EnqueueCreatedBehaviour(MonoBehaviour __instance)
        {
            PendingBehaviours.Enqueue(__instance);
        }
    }
}
