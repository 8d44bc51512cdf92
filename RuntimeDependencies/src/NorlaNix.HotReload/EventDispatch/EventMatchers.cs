using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace NorlaNix.HotReload.EventDispatch
{
    // The hooks that a reload added, keyed by behaviour type and message: static methods that take the
    // behaviour, then the message's arguments.
    internal sealed class EventHookTable
    {
        /// <summary>
        /// One hook per class and message: registering the same pair again replaces the earlier
        /// method.
        /// </summary>
        private readonly Dictionary<(Type, UnityEventKind), MethodInfo> hooks = new Dictionary<(Type, UnityEventKind), MethodInfo>();

        internal bool Add(Type type, MethodInfo method, UnityEventKind kind)
        {
            // Indexer assignment rather than Dictionary.Add, so re-adding after a reload
            // overwrites instead of throwing. That is why the result is always true.
            hooks[(type, kind)] = method;
            return true;
        }

        internal bool Remove(Type type, UnityEventKind kind)
        {
            // False when the pair had no hook.
            return hooks.Remove((type, kind));
        }

        internal bool Contains(Type type, UnityEventKind kind)
        {
            return hooks.ContainsKey((type, kind));
        }

        internal bool Any()
        {
            return hooks.Count > 0;
        }

        // Runs the hook of the behaviour's class, or of its nearest base class that has one.
        internal void Invoke(MonoBehaviour behaviour, UnityEventKind kind, params object[] arguments)
        {
            // When neither the class nor any base has a hook, the message is dropped without
            // error.
            foreach (var type in EventDispatcher.GetBaseTypes(behaviour.GetType()))
            {
                if (hooks.TryGetValue((type, kind), out var hook))
                {
                    // The behaviour goes first, then the message's own arguments. For
                    // OnRenderImage, two arguments give a three-slot array: [behaviour, source,
                    // destination].
                    var hookArguments = new object[arguments.Length + 1];
                    hookArguments[0] = behaviour;
                    arguments.CopyTo(hookArguments, 1);
                    // The target is null because hooks are static methods.
                    hook.Invoke(null, hookArguments);
                    // Only the first match runs, so once a derived class has a hook, its base
                    // class's hook is skipped.
                    return;
                }
            }
        }
    }

    // The hooks of the messages without arguments.
    internal static class DefaultEventMatcher
    {
        /// <summary>
        /// One table serves every message without arguments; the kind in the key keeps them apart.
        /// </summary>
        internal static readonly EventHookTable Hooks = new EventHookTable();

        internal static bool AddHook(Type type, MethodInfo method, UnityEventKind kind)
        {
            return Hooks.Add(type, method, kind);
        }

        internal static bool RemoveHook(Type type, UnityEventKind kind)
        {
            return Hooks.Remove(type, kind);
        }

        internal static bool HasHooks()
        {
            return Hooks.Any();
        }

        internal static void Invoke(MonoBehaviour behaviour, UnityEventKind kind)
        {
            Hooks.Invoke(behaviour, kind);
        }
    }

    // The hooks of the messages with one argument of type T.
    internal static class SingleArgEventMatcher<T>
    {
        /// <summary>
        /// Each closed T has its own table. A hook registered under
        /// SingleArgEventMatcher&lt;double&gt; is never found by a proxy that invokes with float,
        /// so AddHook must use the same T as the proxy.
        /// </summary>
        internal static readonly EventHookTable Hooks = new EventHookTable();

        internal static bool AddHook(Type type, MethodInfo method, UnityEventKind kind)
        {
            return Hooks.Add(type, method, kind);
        }

        internal static bool RemoveHook(Type type, UnityEventKind kind)
        {
            return Hooks.Remove(type, kind);
        }

        internal static bool HasHooks()
        {
            return Hooks.Any();
        }

        internal static void Invoke(MonoBehaviour behaviour, UnityEventKind kind, T argument)
        {
            // T is a type parameter, so the params call always takes the expanded form. A null
            // argument becomes a one-element array holding null, not a null array.
            Hooks.Invoke(behaviour, kind, argument);
        }
    }

    // The hooks of the messages with two arguments.
    internal static class TwoArgEventMatcher<T1, T2>
    {
        internal static readonly EventHookTable Hooks = new EventHookTable();

        internal static bool AddHook(Type type, MethodInfo method, UnityEventKind kind)
        {
            return Hooks.Add(type, method, kind);
        }

        internal static bool RemoveHook(Type type, UnityEventKind kind)
        {
            return Hooks.Remove(type, kind);
        }

        internal static bool HasHooks()
        {
            return Hooks.Any();
        }

        internal static void Invoke(MonoBehaviour behaviour, UnityEventKind kind, T1 first, T2 second)
        {
            Hooks.Invoke(behaviour, kind, first, second);
        }
    }

    // The base of the proxies: a component beside one target behaviour.
    internal abstract class EventProxy : MonoBehaviour
    {
        // The behaviour that Attach is adding a proxy for: the engine runs Awake, OnEnable and Reset inside
        // AddComponent, so the proxy takes its target when it is created.
        private static MonoBehaviour attaching;

        /// <summary>
        /// The initialiser runs in the constructor, before Awake. Because attaching is null outside
        /// Attach, a proxy constructed any other way gets a null Target.
        /// </summary>
        internal MonoBehaviour Target = attaching;

        // While the type has a hook for the message, the behaviour has exactly one proxy for it.
        internal static bool Attach<TProxy>(MonoBehaviour behaviour, EventHookTable hooks, Type type, UnityEventKind kind) where TProxy : EventProxy
        {
            // With no hook, no proxy is added and false tells the caller nothing changed.
            if (!hooks.Contains(type, kind))
            {
                return false;
            }
            // Checking first means a second Attach still leaves exactly one proxy.
            if (FindProxy<TProxy>(behaviour) == null)
            {
                attaching = behaviour;
                behaviour.gameObject.AddComponent<TProxy>();
                // Cleared at once so later constructions don't pick up this behaviour.
                attaching = null;
            }
            return true;
        }

        // Once the type has no hook for the message any more, the behaviour's proxy for it goes.
        internal static bool Detach<TProxy>(MonoBehaviour behaviour, EventHookTable hooks, Type type, UnityEventKind kind) where TProxy : EventProxy
        {
            // While a hook remains, the proxy stays.
            if (hooks.Contains(type, kind))
            {
                return false;
            }
            var proxy = FindProxy<TProxy>(behaviour);
            if (proxy != null)
            {
                // Destroy takes effect at the end of the frame, so until then FindProxy still
                // returns this proxy.
                Destroy(proxy);
            }
            // True once no hook remains, whether or not a proxy was found.
            return true;
        }

        private static TProxy FindProxy<TProxy>(MonoBehaviour behaviour) where TProxy : EventProxy
        {
            // Several behaviours on one GameObject can each have a proxy of the same type; Target
            // tells them apart.
            foreach (var proxy in behaviour.gameObject.GetComponents<TProxy>())
            {
                if (proxy.Target == behaviour)
                {
                    return proxy;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Attach and Detach consult the argumentless table, so TProxy must be a proxy that dispatches
    /// through DefaultEventMatcher.
    /// </summary>
    internal static class ProxyEventMatcher<TProxy> where TProxy : EventProxy
    {
        internal static bool AttachProxy(MonoBehaviour behaviour, Type type, UnityEventKind kind)
        {
            return EventProxy.Attach<TProxy>(behaviour, DefaultEventMatcher.Hooks, type, kind);
        }

        internal static bool DetachProxy(MonoBehaviour behaviour, Type type, UnityEventKind kind)
        {
            return EventProxy.Detach<TProxy>(behaviour, DefaultEventMatcher.Hooks, type, kind);
        }
    }

    /// <summary>
    /// TArg must equal the type the proxy invokes with, for example OnJointBreakEventProxy with
    /// float.
    /// </summary>
    internal static class ProxyArgEventMatcher<TProxy, TArg> where TProxy : EventProxy
    {
        internal static bool AttachProxy(MonoBehaviour behaviour, Type type, UnityEventKind kind)
        {
            return EventProxy.Attach<TProxy>(behaviour, SingleArgEventMatcher<TArg>.Hooks, type, kind);
        }

        internal static bool DetachProxy(MonoBehaviour behaviour, Type type, UnityEventKind kind)
        {
            return EventProxy.Detach<TProxy>(behaviour, SingleArgEventMatcher<TArg>.Hooks, type, kind);
        }
    }

    internal static class ProxyTwoArgEventMatcher<TProxy, T1, T2> where TProxy : EventProxy
    {
        internal static bool AttachProxy(MonoBehaviour behaviour, Type type, UnityEventKind kind)
        {
            return EventProxy.Attach<TProxy>(behaviour, TwoArgEventMatcher<T1, T2>.Hooks, type, kind);
        }

        internal static bool DetachProxy(MonoBehaviour behaviour, Type type, UnityEventKind kind)
        {
            return EventProxy.Detach<TProxy>(behaviour, TwoArgEventMatcher<T1, T2>.Hooks, type, kind);
        }
    }
}
