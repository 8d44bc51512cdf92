/*
 * Lets a static method stand in for a Unity message on a MonoBehaviour type. A static method named
 * after a UnityEventKind member, whose first parameter is the behaviour and whose other parameters
 * fit that event, is recorded as a hook for that behaviour type. Playing instances of types that
 * don't declare that message themselves then get a proxy for the kind. RegisterMethodHooks and
 * RemoveMethodHooks check the method through MatchEventSignature, record or drop the hook through
 * AddEventHook or RemoveEventHook, and then visit every playing instance to attach or refresh
 * proxies. Hooks are stored in matchers picked by the event's argument types, while proxies are
 * picked per kind, so all the kind switches must agree. Behaviours placed in PendingBehaviours are
 * tried against every kind by ProcessQueueCoroutine at the end of each frame, and those whose
 * attachment throws wait in DeferredBehaviours for the next frame.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using NorlaNix.HotReload.RuntimeDependencies;
using UnityEngine;

namespace NorlaNix.HotReload.EventDispatch
{
    internal static partial class EventDispatcher
    {
        /// <summary>
        /// Thread-safe FIFO of behaviours waiting for proxies; ProcessQueueCoroutine drains it
        /// completely through TryDequeueBehaviour once per frame, and any of them whose attachment
        /// throws moves to DeferredBehaviours.
        /// </summary>
        internal static readonly ConcurrentQueue<MonoBehaviour> PendingBehaviours;
        private static readonly HotReload.HarmonyLib.Harmony HarmonyInstance;
        private static readonly HashSet<Type> TrackedTypes;
        /// <summary>
        /// Every UnityEventKind value, filled by the static constructor in the order Enum.GetValues
        /// returns them, which is ascending underlying value. TryAttachEventProxies and
        /// HasSubscribedEvents iterate it. The field is not readonly, so assigning a new array
        /// changes which kinds both methods consider.
        /// </summary>
        internal static UnityEventKind[] EventKinds;
        /// <summary>
        /// Behaviours whose proxy attachment threw. ProcessQueueCoroutine retries each of them in
        /// every frame's pass before draining PendingBehaviours, and drops one as soon as an
        /// attempt completes without an exception.
        /// </summary>
        internal static readonly List<MonoBehaviour> DeferredBehaviours;

        /// <summary>
        /// Non-blocking: returns false at once when the queue is empty, which is what ends the
        /// draining loop in ProcessQueueCoroutine.
        /// </summary>
        internal static bool TryDequeueBehaviour(out MonoBehaviour behaviour)
        {
            return PendingBehaviours.TryDequeue(out behaviour);
        }

        /// <summary>
        /// Tries every kind in EventKinds against one behaviour, walking its type chain from the
        /// runtime type toward MonoBehaviour and stopping at the first level where AttachProxy
        /// reports success. A false from AttachProxy at every level is not a failure, and the
        /// result is true whenever the whole pass ran. Any exception, including the
        /// NullReferenceException a null behaviour causes in GetObjectType, makes it return false,
        /// which ProcessQueueCoroutine treats as "retry next frame".
        /// </summary>
        internal static bool TryAttachEventProxies(MonoBehaviour behaviour)
        {
            try
            {
                // GetBaseTypes is lazy, so its argument checks and the walk itself run inside the
                // try; the same sequence is enumerated again from its start for every kind.
                var types = GetBaseTypes(GetObjectType(behaviour));
                foreach (var kind in EventKinds)
                {
                    foreach (var type in types)
                    {
                        if (AttachProxy(behaviour, type, kind))
                        {
                            // Only the innermost level that accepts the proxy is used; base
                            // classes above it are not tried for this kind.
                            break;
                        }
                    }
                }
                return true;
            }
            catch
            {
                // Nothing here undoes proxies attached for kinds handled before the exception, so
                // a later retry calls AttachProxy again for those kinds as well.
                return false;
            }
        }

        /// <summary>
        /// Returns true as soon as any kind reports hooks, and false when EventKinds is empty or no
        /// matcher has hooks. Several kinds share one matcher in HasEventHooks, so the same matcher
        /// may be asked more than once before the loop ends.
        /// </summary>
        internal static bool HasSubscribedEvents()
        {
            var kinds = EventKinds;
            var index = 0;
            while (index < kinds.Length)
            {
                if (HasEventHooks(kinds[index]))
                {
                    return true;
                }
                index++;
            }
            return false;
        }

        /// <summary>
        /// Registers a static method as the handler for a Unity message on the type of its first
        /// parameter. Example: static void Update(Enemy self) parses to UnityEventKind.Update and
        /// passes the one-parameter default signature with behaviourType Enemy. If Enemy has no
        /// instance Update of its own, the method is stored as a hook, and every playing Enemy
        /// instance whose concrete type also lacks Update gets an Update proxy. Every failed check
        /// returns silently, without touching hooks or instances.
        /// </summary>
        internal static void RegisterMethodHooks(MethodBase method)
        {
            // The as-cast turns constructors and any other non-MethodInfo into null, which the
            // next check rejects before IsStaticMethod would dereference it.
            var methodInfo = method as MethodInfo;
            if (AreSameMethod(methodInfo, null) || !IsStaticMethod(methodInfo))
            {
                return;
            }
            UnityEventKind kind;
            // The method name must equal a UnityEventKind member name. This TryParse overload is
            // case-sensitive, so a method named "update" is rejected.
            if (!Enum.TryParse<UnityEventKind>(GetMemberName(methodInfo), out kind))
            {
                return;
            }
            Type behaviourType;
            if (!MatchEventSignature(GetParameterInfos(methodInfo), kind, out behaviourType))
            {
                return;
            }
            // A behaviour type that already has an instance method with this name, public or
            // non-public, including non-private inherited ones that GetMethod finds, is left
            // alone. It gets no hook and no proxies.
            if (IsNotSameMethod(GetMethodByName(behaviourType, GetMemberName(methodInfo), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), null))
            {
                return;
            }
            // AddEventHook's result is not checked. PatchConstructors then receives the same type,
            // before the existing instances are scanned.
            AddEventHook(behaviourType, methodInfo, kind);
            PatchConstructors(behaviourType);
            // Caches, for each concrete type, whether that type has its own instance method with
            // the event's name. behaviourType is seeded with false because the check above has
            // already shown it has none.
            var hasOwnMethod = new Dictionary<Type, bool>
            {
                {
                    behaviourType, false
                }
            };
            // FindObjectsOfTypeAll also returns inactive objects and loaded assets such as
            // prefabs, so the IsApplicationPlaying filter below keeps only objects in the running
            // game.
            var objects = FindAllObjectsOfType(behaviourType);
            for (var index = 0; index < objects.Length; index++)
            {
                var obj = objects[index];
                if (!IsApplicationPlaying(obj))
                {
                    continue;
                }
                // Instances are often of subclasses of behaviourType, and each subclass is checked
                // once. Example: if Boss : Enemy declares Update, the first Boss found stores true
                // and every Boss is skipped, while plain Enemy instances hit the seeded false and
                // get a proxy.
                var objType = GetObjectType(obj);
                if (!hasOwnMethod.ContainsKey(objType))
                {
                    var found = IsNotSameMethod(GetMethodByName(objType, GetMemberName(methodInfo), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), null);
                    hasOwnMethod.Add(objType, found);
                }
                if (!hasOwnMethod[objType])
                {
                    // The cast holds because every object found has a type derived from
                    // behaviourType, which MatchEventSignature required to be assignable to
                    // MonoBehaviour. AttachEventProxy's result is not checked.
                    AttachEventProxy((MonoBehaviour)obj, kind);
                }
            }
            // Reached only after a hook was added, and only once every current instance has been
            // handled.
            ReloadCoordinator.EnsureStarted();
        }

        /// <summary>
        /// NoInlining keeps the JIT from folding this method into its callers, so it always runs as
        /// a call of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMethodHooks(MethodBase method)
        {
            // Undoes RegisterMethodHooks for the same static method and repeats its checks in the
            // same order. The difference is that a behaviour type with its own instance method of
            // the event's name logs a warning instead of returning silently. Each playing instance
            // without its own method then has this kind's proxies detached at every level and
            // requested again, so what remains afterward is decided by AttachProxy with the hook
            // gone. Unlike registration, ReloadCoordinator is not called.
            var methodInfo = method as MethodInfo;
            if (AreSameMethod(methodInfo, null) || !IsStaticMethod(methodInfo))
            {
                return;
            }
            UnityEventKind kind;
            if (!Enum.TryParse<UnityEventKind>(GetMemberName(methodInfo), out kind))
            {
                return;
            }
            Type behaviourType;
            if (!MatchEventSignature(GetParameterInfos(methodInfo), kind, out behaviourType))
            {
                return;
            }
            if (IsNotSameMethod(GetMethodByName(behaviourType, GetMemberName(methodInfo), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), null))
            {
                LogWarning(Module1.xb<string>(-598401459));
                return;
            }
            // RemoveEventHook's result is not checked, and the instance pass below runs even if
            // nothing was stored for this type and kind.
            RemoveEventHook(behaviourType, kind);
            // Same per-type cache as in RegisterMethodHooks, with behaviourType seeded false by
            // the check above.
            var hasOwnMethod = new Dictionary<Type, bool>
            {
                {
                    behaviourType, false
                }
            };
            var objects = FindAllObjectsOfType(behaviourType);
            for (var index = 0; index < objects.Length; index++)
            {
                var obj = objects[index];
                if (!IsApplicationPlaying(obj))
                {
                    continue;
                }
                var objType = GetObjectType(obj);
                if (!hasOwnMethod.ContainsKey(objType))
                {
                    var found = IsNotSameMethod(GetMethodByName(objType, GetMemberName(methodInfo), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), null);
                    hasOwnMethod.Add(objType, found);
                }
                if (!hasOwnMethod[objType])
                {
                    // RefreshEventProxy detaches at every level of the chain, so proxies attached
                    // at a base-type level are reached too, not only the innermost one.
                    RefreshEventProxy((MonoBehaviour)obj, kind);
                }
            }
        }

        /// <summary>
        /// Unity coroutine that never finishes by itself; it ends only when it is stopped or its
        /// owning MonoBehaviour is destroyed or disabled. Each iteration waits for the end of the
        /// frame, retries DeferredBehaviours, and then drains PendingBehaviours.
        /// </summary>
        public static IEnumerator ProcessQueueCoroutine()
        {
            // One WaitForEndOfFrame instance is reused for every iteration instead of allocating a
            // new one each frame.
            var endOfFrame = new WaitForEndOfFrame();
            while (true)
            {
                yield return endOfFrame;
                var index = 0;
                // The index only advances when an entry stays, because after RemoveAt the next
                // entry slides into the same index. Example: with [A, B, C] where only B fails, A
                // is removed (index 0 now holds B), B stays (index 1 now holds C), C is removed,
                // leaving [B].
                while (index < DeferredBehaviours.Count)
                {
                    if (TryAttachEventProxies(DeferredBehaviours[index]))
                    {
                        DeferredBehaviours.RemoveAt(index);
                    }
                    else
                    {
                        index++;
                    }
                }
                MonoBehaviour behaviour;
                // Behaviours that fail here are appended after the retry loop above has finished,
                // so their first retry comes in the next frame's pass. Items enqueued while this
                // loop runs are also drained in the same pass.
                while (TryDequeueBehaviour(out behaviour))
                {
                    if (!TryAttachEventProxies(behaviour))
                    {
                        DeferredBehaviours.Add(behaviour);
                    }
                }
            }
        }

        /// <summary>
        /// Checks that a static hook's parameters fit the kind. The first parameter must be
        /// MonoBehaviour or a subclass and becomes behaviourType, and the rest must equal the
        /// event's argument types exactly, by type equality rather than assignability. Example:
        /// OnTriggerEnter(Player p, Collider c) returns true with behaviourType Player, while
        /// OnTriggerEnter(Player p, BoxCollider c) and OnTriggerEnter(Player p) return false. When
        /// the first parameter is not a MonoBehaviour, false comes back with behaviourType still
        /// set to that parameter's type; callers read it only on true.
        /// </summary>
        internal static bool MatchEventSignature(ParameterInfo[] parameters, UnityEventKind kind, out Type behaviourType)
        {
            if (parameters == null || parameters.Length == 0)
            {
                behaviourType = null;
                return false;
            }
            behaviourType = GetParameterType(parameters[0]);
            // MonoBehaviour itself also passes, since a type is assignable to itself.
            if (!IsAssignableTo(GetTypeFromHandle(typeof(MonoBehaviour).TypeHandle), behaviourType))
            {
                return false;
            }
            switch (kind)
            {
                case UnityEventKind.OnApplicationPause:
                case UnityEventKind.OnApplicationFocus:
                    // OnApplicationPause and OnApplicationFocus share the (behaviour, bool) shape.
                    return parameters.Length == 2 && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(bool).TypeHandle));
                case UnityEventKind.OnRenderImage:
                    // OnRenderImage needs exactly three parameters: the behaviour followed by two
                    // RenderTexture parameters.
                    return parameters.Length == 3
                        && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(RenderTexture).TypeHandle))
                        && IsSameType(GetParameterType(parameters[2]), GetTypeFromHandle(typeof(RenderTexture).TypeHandle));
                case UnityEventKind.OnAudioFilterRead:
                    return parameters.Length == 3
                        && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(float[]).TypeHandle))
                        && IsSameType(GetParameterType(parameters[2]), GetTypeFromHandle(typeof(int).TypeHandle));
                case UnityEventKind.OnAnimatorIK:
                    return parameters.Length == 2 && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(int).TypeHandle));
                case UnityEventKind.OnJointBreak:
                    return parameters.Length == 2 && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(float).TypeHandle));
                case UnityEventKind.OnJointBreak2D:
                    return parameters.Length == 2 && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(Joint2D).TypeHandle));
                case UnityEventKind.OnParticleCollision:
                    return parameters.Length == 2 && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(GameObject).TypeHandle));
                case UnityEventKind.OnTriggerEnter:
                case UnityEventKind.OnTriggerExit:
                case UnityEventKind.OnTriggerStay:
                    return parameters.Length == 2 && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(Collider).TypeHandle));
                case UnityEventKind.OnTriggerEnter2D:
                case UnityEventKind.OnTriggerExit2D:
                case UnityEventKind.OnTriggerStay2D:
                    return parameters.Length == 2 && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(Collider2D).TypeHandle));
                case UnityEventKind.OnCollisionEnter:
                case UnityEventKind.OnCollisionExit:
                case UnityEventKind.OnCollisionStay:
                    return parameters.Length == 2 && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(Collision).TypeHandle));
                case UnityEventKind.OnCollisionEnter2D:
                case UnityEventKind.OnCollisionExit2D:
                case UnityEventKind.OnCollisionStay2D:
                    return parameters.Length == 2 && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(Collision2D).TypeHandle));
                case UnityEventKind.OnControllerColliderHit:
                    return parameters.Length == 2 && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(ControllerColliderHit).TypeHandle));
                // Every kind without a case here is accepted only with the single behaviour
                // parameter; for example, Update(Enemy e, int x) has two parameters and is
                // rejected.
                default:
                    return parameters.Length == 1;
            }
        }

        /// <summary>
        /// Stores the method as the hook for a type and kind in a matcher picked by the event's
        /// argument types, using the same grouping as MatchEventSignature. Kinds with the same
        /// argument types, such as the three trigger kinds with Collider, share one generic
        /// instantiation and receive the kind as an argument. A kind that takes arguments needs a
        /// case here, in RemoveEventHook, in HasEventHooks and in MatchEventSignature alike;
        /// otherwise it falls to DefaultEventMatcher.
        /// </summary>
        internal static bool AddEventHook(Type type, MethodInfo method, UnityEventKind kind)
        {
            switch (kind)
            {
                case UnityEventKind.OnApplicationPause:
                case UnityEventKind.OnApplicationFocus:
                    return SingleArgEventMatcher<bool>.AddHook(type, method, kind);
                case UnityEventKind.OnRenderImage:
                    return TwoArgEventMatcher<RenderTexture, RenderTexture>.AddHook(type, method, kind);
                case UnityEventKind.OnAudioFilterRead:
                    return TwoArgEventMatcher<float[], int>.AddHook(type, method, kind);
                case UnityEventKind.OnAnimatorIK:
                    return SingleArgEventMatcher<int>.AddHook(type, method, kind);
                case UnityEventKind.OnJointBreak:
                    return SingleArgEventMatcher<float>.AddHook(type, method, kind);
                case UnityEventKind.OnJointBreak2D:
                    return SingleArgEventMatcher<Joint2D>.AddHook(type, method, kind);
                case UnityEventKind.OnParticleCollision:
                    return SingleArgEventMatcher<GameObject>.AddHook(type, method, kind);
                case UnityEventKind.OnTriggerEnter:
                case UnityEventKind.OnTriggerExit:
                case UnityEventKind.OnTriggerStay:
                    return SingleArgEventMatcher<Collider>.AddHook(type, method, kind);
                case UnityEventKind.OnTriggerEnter2D:
                case UnityEventKind.OnTriggerExit2D:
                case UnityEventKind.OnTriggerStay2D:
                    return SingleArgEventMatcher<Collider2D>.AddHook(type, method, kind);
                case UnityEventKind.OnCollisionEnter:
                case UnityEventKind.OnCollisionExit:
                case UnityEventKind.OnCollisionStay:
                    return SingleArgEventMatcher<Collision>.AddHook(type, method, kind);
                case UnityEventKind.OnCollisionEnter2D:
                case UnityEventKind.OnCollisionExit2D:
                case UnityEventKind.OnCollisionStay2D:
                    return SingleArgEventMatcher<Collision2D>.AddHook(type, method, kind);
                case UnityEventKind.OnControllerColliderHit:
                    return SingleArgEventMatcher<ControllerColliderHit>.AddHook(type, method, kind);
                default:
                    return DefaultEventMatcher.AddHook(type, method, kind);
            }
        }

        /// <summary>
        /// Mirror of AddEventHook with the same grouping. Each kind must map to the same matcher in
        /// both methods, so that removal reaches the store that registration wrote to.
        /// </summary>
        internal static bool RemoveEventHook(Type type, UnityEventKind kind)
        {
            switch (kind)
            {
                case UnityEventKind.OnApplicationPause:
                case UnityEventKind.OnApplicationFocus:
                    return SingleArgEventMatcher<bool>.RemoveHook(type, kind);
                case UnityEventKind.OnRenderImage:
                    return TwoArgEventMatcher<RenderTexture, RenderTexture>.RemoveHook(type, kind);
                case UnityEventKind.OnAudioFilterRead:
                    return TwoArgEventMatcher<float[], int>.RemoveHook(type, kind);
                case UnityEventKind.OnAnimatorIK:
                    return SingleArgEventMatcher<int>.RemoveHook(type, kind);
                case UnityEventKind.OnJointBreak:
                    return SingleArgEventMatcher<float>.RemoveHook(type, kind);
                case UnityEventKind.OnJointBreak2D:
                    return SingleArgEventMatcher<Joint2D>.RemoveHook(type, kind);
                case UnityEventKind.OnParticleCollision:
                    return SingleArgEventMatcher<GameObject>.RemoveHook(type, kind);
                case UnityEventKind.OnTriggerEnter:
                case UnityEventKind.OnTriggerExit:
                case UnityEventKind.OnTriggerStay:
                    return SingleArgEventMatcher<Collider>.RemoveHook(type, kind);
                case UnityEventKind.OnTriggerEnter2D:
                case UnityEventKind.OnTriggerExit2D:
                case UnityEventKind.OnTriggerStay2D:
                    return SingleArgEventMatcher<Collider2D>.RemoveHook(type, kind);
                case UnityEventKind.OnCollisionEnter:
                case UnityEventKind.OnCollisionExit:
                case UnityEventKind.OnCollisionStay:
                    return SingleArgEventMatcher<Collision>.RemoveHook(type, kind);
                case UnityEventKind.OnCollisionEnter2D:
                case UnityEventKind.OnCollisionExit2D:
                case UnityEventKind.OnCollisionStay2D:
                    return SingleArgEventMatcher<Collision2D>.RemoveHook(type, kind);
                case UnityEventKind.OnControllerColliderHit:
                    return SingleArgEventMatcher<ControllerColliderHit>.RemoveHook(type, kind);
                default:
                    return DefaultEventMatcher.RemoveHook(type, kind);
            }
        }

        /// <summary>
        /// The matcher's HasHooks takes neither a type nor a kind, so the answer covers every kind
        /// that shares the matcher. With only an OnCollisionEnter hook stored, asking about
        /// OnCollisionStay also returns true, and every kind without a case here gets the one
        /// answer from DefaultEventMatcher.
        /// </summary>
        internal static bool HasEventHooks(UnityEventKind kind)
        {
            switch (kind)
            {
                case UnityEventKind.OnApplicationPause:
                case UnityEventKind.OnApplicationFocus:
                    return SingleArgEventMatcher<bool>.HasHooks();
                case UnityEventKind.OnRenderImage:
                    return TwoArgEventMatcher<RenderTexture, RenderTexture>.HasHooks();
                case UnityEventKind.OnAudioFilterRead:
                    return TwoArgEventMatcher<float[], int>.HasHooks();
                case UnityEventKind.OnAnimatorIK:
                    return SingleArgEventMatcher<int>.HasHooks();
                case UnityEventKind.OnJointBreak:
                    return SingleArgEventMatcher<float>.HasHooks();
                case UnityEventKind.OnJointBreak2D:
                    return SingleArgEventMatcher<Joint2D>.HasHooks();
                case UnityEventKind.OnParticleCollision:
                    return SingleArgEventMatcher<GameObject>.HasHooks();
                case UnityEventKind.OnTriggerEnter:
                case UnityEventKind.OnTriggerExit:
                case UnityEventKind.OnTriggerStay:
                    return SingleArgEventMatcher<Collider>.HasHooks();
                case UnityEventKind.OnTriggerEnter2D:
                case UnityEventKind.OnTriggerExit2D:
                case UnityEventKind.OnTriggerStay2D:
                    return SingleArgEventMatcher<Collider2D>.HasHooks();
                case UnityEventKind.OnCollisionEnter:
                case UnityEventKind.OnCollisionExit:
                case UnityEventKind.OnCollisionStay:
                    return SingleArgEventMatcher<Collision>.HasHooks();
                case UnityEventKind.OnCollisionEnter2D:
                case UnityEventKind.OnCollisionExit2D:
                case UnityEventKind.OnCollisionStay2D:
                    return SingleArgEventMatcher<Collision2D>.HasHooks();
                case UnityEventKind.OnControllerColliderHit:
                    return SingleArgEventMatcher<ControllerColliderHit>.HasHooks();
                default:
                    return DefaultEventMatcher.HasHooks();
            }
        }

        /// <summary>
        /// Walks the behaviour's type chain from its runtime type upward and stops at the first
        /// level where AttachProxy succeeds. Returns false when no level accepts. Unlike
        /// TryAttachEventProxies, it catches nothing, so a null behaviour or an exception from a
        /// matcher reaches the caller.
        /// </summary>
        internal static bool AttachEventProxy(MonoBehaviour behaviour, UnityEventKind kind)
        {
            foreach (var type in GetBaseTypes(GetObjectType(behaviour)))
            {
                if (AttachProxy(behaviour, type, kind))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Detaches this kind's proxy at every level of the chain, without stopping at any success.
        /// It then attaches once through AttachEventProxy, which stops at the innermost level that
        /// accepts.
        /// </summary>
        internal static void RefreshEventProxy(MonoBehaviour behaviour, UnityEventKind kind)
        {
            foreach (var type in GetBaseTypes(GetObjectType(behaviour)))
            {
                DetachProxy(behaviour, type, kind);
            }
            AttachEventProxy(behaviour, kind);
        }

        /// <summary>
        /// Picks the proxy component type for one kind. Unlike the hook matchers, each kind has its
        /// own proxy type, and the matcher shape follows the argument count: ProxyEventMatcher for
        /// none, ProxyArgEventMatcher for one, ProxyTwoArgEventMatcher for two. The argument types
        /// must agree with MatchEventSignature, for example float for OnJointBreak. Kinds without a
        /// case return false, so the callers move on to the next level and finally give up for that
        /// kind.
        /// </summary>
        internal static bool AttachProxy(MonoBehaviour behaviour, Type type, UnityEventKind kind)
        {
            switch (kind)
            {
                case UnityEventKind.Awake:
                    return ProxyEventMatcher<AwakeEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnEnable:
                    return ProxyEventMatcher<OnEnableEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.Reset:
                    return ProxyEventMatcher<ResetEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.Start:
                    return ProxyEventMatcher<StartEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.FixedUpdate:
                    return ProxyEventMatcher<FixedUpdateEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.Update:
                    return ProxyEventMatcher<UpdateEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.LateUpdate:
                    return ProxyEventMatcher<LateUpdateEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnPreCull:
                    return ProxyEventMatcher<OnPreCullEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnWillRenderObject:
                    return ProxyEventMatcher<OnWillRenderObjectEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnBecameVisible:
                    return ProxyEventMatcher<OnBecameVisibleEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnBecameInvisible:
                    return ProxyEventMatcher<OnBecameInvisibleEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnPreRender:
                    return ProxyEventMatcher<OnPreRenderEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnRenderObject:
                    return ProxyEventMatcher<OnRenderObjectEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnPostRender:
                    return ProxyEventMatcher<OnPostRenderEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnRenderImage:
                    return ProxyTwoArgEventMatcher<OnRenderImageEventProxy, RenderTexture, RenderTexture>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnGUI:
                    return ProxyEventMatcher<OnGUIEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnApplicationPause:
                    return ProxyArgEventMatcher<OnApplicationPauseEventProxy, bool>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnApplicationQuit:
                    return ProxyEventMatcher<OnApplicationQuitEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnDisable:
                    return ProxyEventMatcher<OnDisableEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnDestroy:
                    return ProxyEventMatcher<OnDestroyEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnApplicationFocus:
                    return ProxyArgEventMatcher<OnApplicationFocusEventProxy, bool>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnAnimatorMove:
                    return ProxyEventMatcher<OnAnimatorMoveEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnBeforeTransformParentChanged:
                    return ProxyEventMatcher<OnBeforeTransformParentChangedEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnCanvasGroupChanged:
                    return ProxyEventMatcher<OnCanvasGroupChangedEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnCanvasHierarchyChanged:
                    return ProxyEventMatcher<OnCanvasHierarchyChangedEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnConnectedToServer:
                    return ProxyEventMatcher<OnConnectedToServerEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnDidApplyAnimationProperties:
                    return ProxyEventMatcher<OnDidApplyAnimationPropertiesEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnDrawGizmos:
                    return ProxyEventMatcher<OnDrawGizmosEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnDrawGizmosSelected:
                    return ProxyEventMatcher<OnDrawGizmosSelectedEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseDown:
                    return ProxyEventMatcher<OnMouseDownEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseDrag:
                    return ProxyEventMatcher<OnMouseDragEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseEnter:
                    return ProxyEventMatcher<OnMouseEnterEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseExit:
                    return ProxyEventMatcher<OnMouseExitEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseOver:
                    return ProxyEventMatcher<OnMouseOverEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseUp:
                    return ProxyEventMatcher<OnMouseUpEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseUpAsButton:
                    return ProxyEventMatcher<OnMouseUpAsButtonEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnParticleSystemStopped:
                    return ProxyEventMatcher<OnParticleSystemStoppedEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnParticleTrigger:
                    return ProxyEventMatcher<OnParticleTriggerEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnParticleUpdateJobScheduled:
                    return ProxyEventMatcher<OnParticleUpdateJobScheduledEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnRectTransformDimensionsChange:
                    return ProxyEventMatcher<OnRectTransformDimensionsChangeEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnServerInitialized:
                    return ProxyEventMatcher<OnServerInitializedEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnTransformChildrenChanged:
                    return ProxyEventMatcher<OnTransformChildrenChangedEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnTransformParentChanged:
                    return ProxyEventMatcher<OnTransformParentChangedEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnValidate:
                    return ProxyEventMatcher<OnValidateEventProxy>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnAudioFilterRead:
                    return ProxyTwoArgEventMatcher<OnAudioFilterReadEventProxy, float[], int>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnAnimatorIK:
                    return ProxyArgEventMatcher<OnAnimatorIKEventProxy, int>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnJointBreak:
                    return ProxyArgEventMatcher<OnJointBreakEventProxy, float>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnJointBreak2D:
                    return ProxyArgEventMatcher<OnJointBreak2DEventProxy, Joint2D>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnParticleCollision:
                    return ProxyArgEventMatcher<OnParticleCollisionEventProxy, GameObject>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerEnter:
                    return ProxyArgEventMatcher<OnTriggerEnterEventProxy, Collider>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerEnter2D:
                    return ProxyArgEventMatcher<OnTriggerEnter2DEventProxy, Collider2D>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerExit:
                    return ProxyArgEventMatcher<OnTriggerExitEventProxy, Collider>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerExit2D:
                    return ProxyArgEventMatcher<OnTriggerExit2DEventProxy, Collider2D>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerStay:
                    return ProxyArgEventMatcher<OnTriggerStayEventProxy, Collider>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerStay2D:
                    return ProxyArgEventMatcher<OnTriggerStay2DEventProxy, Collider2D>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionEnter:
                    return ProxyArgEventMatcher<OnCollisionEnterEventProxy, Collision>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionEnter2D:
                    return ProxyArgEventMatcher<OnCollisionEnter2DEventProxy, Collision2D>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionExit:
                    return ProxyArgEventMatcher<OnCollisionExitEventProxy, Collision>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionExit2D:
                    return ProxyArgEventMatcher<OnCollisionExit2DEventProxy, Collision2D>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionStay:
                    return ProxyArgEventMatcher<OnCollisionStayEventProxy, Collision>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionStay2D:
                    return ProxyArgEventMatcher<OnCollisionStay2DEventProxy, Collision2D>.AttachProxy(behaviour, type, kind);
                case UnityEventKind.OnControllerColliderHit:
                    return ProxyArgEventMatcher<OnControllerColliderHitEventProxy, ControllerColliderHit>.AttachProxy(behaviour, type, kind);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Mirror of AttachProxy with the same mapping from kind to proxy type. A kind has to
        /// detach through the same proxy type it attached with for RefreshEventProxy to reach that
        /// proxy. Kinds without a case return false and detach nothing.
        /// </summary>
        internal static bool DetachProxy(MonoBehaviour behaviour, Type type, UnityEventKind kind)
        {
            switch (kind)
            {
                case UnityEventKind.Awake:
                    return ProxyEventMatcher<AwakeEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnEnable:
                    return ProxyEventMatcher<OnEnableEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.Reset:
                    return ProxyEventMatcher<ResetEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.Start:
                    return ProxyEventMatcher<StartEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.FixedUpdate:
                    return ProxyEventMatcher<FixedUpdateEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.Update:
                    return ProxyEventMatcher<UpdateEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.LateUpdate:
                    return ProxyEventMatcher<LateUpdateEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnPreCull:
                    return ProxyEventMatcher<OnPreCullEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnWillRenderObject:
                    return ProxyEventMatcher<OnWillRenderObjectEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnBecameVisible:
                    return ProxyEventMatcher<OnBecameVisibleEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnBecameInvisible:
                    return ProxyEventMatcher<OnBecameInvisibleEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnPreRender:
                    return ProxyEventMatcher<OnPreRenderEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnRenderObject:
                    return ProxyEventMatcher<OnRenderObjectEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnPostRender:
                    return ProxyEventMatcher<OnPostRenderEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnRenderImage:
                    return ProxyTwoArgEventMatcher<OnRenderImageEventProxy, RenderTexture, RenderTexture>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnGUI:
                    return ProxyEventMatcher<OnGUIEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnApplicationPause:
                    return ProxyArgEventMatcher<OnApplicationPauseEventProxy, bool>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnApplicationQuit:
                    return ProxyEventMatcher<OnApplicationQuitEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnDisable:
                    return ProxyEventMatcher<OnDisableEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnDestroy:
                    return ProxyEventMatcher<OnDestroyEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnApplicationFocus:
                    return ProxyArgEventMatcher<OnApplicationFocusEventProxy, bool>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnAnimatorMove:
                    return ProxyEventMatcher<OnAnimatorMoveEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnBeforeTransformParentChanged:
                    return ProxyEventMatcher<OnBeforeTransformParentChangedEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnCanvasGroupChanged:
                    return ProxyEventMatcher<OnCanvasGroupChangedEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnCanvasHierarchyChanged:
                    return ProxyEventMatcher<OnCanvasHierarchyChangedEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnConnectedToServer:
                    return ProxyEventMatcher<OnConnectedToServerEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnDidApplyAnimationProperties:
                    return ProxyEventMatcher<OnDidApplyAnimationPropertiesEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnDrawGizmos:
                    return ProxyEventMatcher<OnDrawGizmosEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnDrawGizmosSelected:
                    return ProxyEventMatcher<OnDrawGizmosSelectedEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseDown:
                    return ProxyEventMatcher<OnMouseDownEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseDrag:
                    return ProxyEventMatcher<OnMouseDragEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseEnter:
                    return ProxyEventMatcher<OnMouseEnterEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseExit:
                    return ProxyEventMatcher<OnMouseExitEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseOver:
                    return ProxyEventMatcher<OnMouseOverEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseUp:
                    return ProxyEventMatcher<OnMouseUpEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnMouseUpAsButton:
                    return ProxyEventMatcher<OnMouseUpAsButtonEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnParticleSystemStopped:
                    return ProxyEventMatcher<OnParticleSystemStoppedEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnParticleTrigger:
                    return ProxyEventMatcher<OnParticleTriggerEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnParticleUpdateJobScheduled:
                    return ProxyEventMatcher<OnParticleUpdateJobScheduledEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnRectTransformDimensionsChange:
                    return ProxyEventMatcher<OnRectTransformDimensionsChangeEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnServerInitialized:
                    return ProxyEventMatcher<OnServerInitializedEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnTransformChildrenChanged:
                    return ProxyEventMatcher<OnTransformChildrenChangedEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnTransformParentChanged:
                    return ProxyEventMatcher<OnTransformParentChangedEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnValidate:
                    return ProxyEventMatcher<OnValidateEventProxy>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnAudioFilterRead:
                    return ProxyTwoArgEventMatcher<OnAudioFilterReadEventProxy, float[], int>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnAnimatorIK:
                    return ProxyArgEventMatcher<OnAnimatorIKEventProxy, int>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnJointBreak:
                    return ProxyArgEventMatcher<OnJointBreakEventProxy, float>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnJointBreak2D:
                    return ProxyArgEventMatcher<OnJointBreak2DEventProxy, Joint2D>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnParticleCollision:
                    return ProxyArgEventMatcher<OnParticleCollisionEventProxy, GameObject>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerEnter:
                    return ProxyArgEventMatcher<OnTriggerEnterEventProxy, Collider>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerEnter2D:
                    return ProxyArgEventMatcher<OnTriggerEnter2DEventProxy, Collider2D>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerExit:
                    return ProxyArgEventMatcher<OnTriggerExitEventProxy, Collider>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerExit2D:
                    return ProxyArgEventMatcher<OnTriggerExit2DEventProxy, Collider2D>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerStay:
                    return ProxyArgEventMatcher<OnTriggerStayEventProxy, Collider>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnTriggerStay2D:
                    return ProxyArgEventMatcher<OnTriggerStay2DEventProxy, Collider2D>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionEnter:
                    return ProxyArgEventMatcher<OnCollisionEnterEventProxy, Collision>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionEnter2D:
                    return ProxyArgEventMatcher<OnCollisionEnter2DEventProxy, Collision2D>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionExit:
                    return ProxyArgEventMatcher<OnCollisionExitEventProxy, Collision>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionExit2D:
                    return ProxyArgEventMatcher<OnCollisionExit2DEventProxy, Collision2D>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionStay:
                    return ProxyArgEventMatcher<OnCollisionStayEventProxy, Collision>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnCollisionStay2D:
                    return ProxyArgEventMatcher<OnCollisionStay2DEventProxy, Collision2D>.DetachProxy(behaviour, type, kind);
                case UnityEventKind.OnControllerColliderHit:
                    return ProxyArgEventMatcher<OnControllerColliderHitEventProxy, ControllerColliderHit>.DetachProxy(behaviour, type, kind);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Extension method that yields the type and then each base type, stopping before
        /// MonoBehaviour, so MonoBehaviour itself and its own bases are never yielded. Example:
        /// Boss : Enemy : MonoBehaviour yields Boss, then Enemy. For a class not derived from
        /// MonoBehaviour, the walk runs on to System.Object and ends when BaseType is null. Because
        /// this is an iterator, the null and non-class checks throw on the first MoveNext, not when
        /// the method is called.
        /// </summary>
        internal static IEnumerable<Type> GetBaseTypes(this Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(Module1.xa<string>(-175885139));
            }
            if (!type.IsClass)
            {
                throw new ArgumentException(Module1.xb<string>(170284001), Module1.xc<string>(984747348));
            }
            for (var current = type; current != null && current != typeof(MonoBehaviour); current = current.BaseType)
            {
                yield return current;
            }
        }

        /// <summary>
        /// Builds all shared state once, before the class is first used. Any of these statements
        /// that throws makes the class unusable for the rest of the process.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static EventDispatcher()
        {
            PendingBehaviours = new ConcurrentQueue<MonoBehaviour>();
            HarmonyInstance = new HotReload.HarmonyLib.Harmony(Module1.wy<string>(-2033148353));
            TrackedTypes = new HashSet<Type>();
            // Enum.GetValues returns an array whose element type is UnityEventKind itself, which
            // is why the cast to UnityEventKind[] succeeds.
            EventKinds = (UnityEventKind[])GetEnumValues(GetTypeFromHandle(typeof(UnityEventKind).TypeHandle));
            DeferredBehaviours = new List<MonoBehaviour>();
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// The target comes first: returns true when a value of source's type can be stored in
        /// target. IsAssignableTo(typeof(MonoBehaviour), typeof(Enemy)) is true, while the reverse
        /// order is false. A null target throws.
        /// </summary>
        internal static bool IsAssignableTo(Type target, Type source)
        {
            return target.IsAssignableFrom(source);
        }

        /// <summary>
        /// string.Format with a single argument throws FormatException when the format refers to
        /// any index other than {0}.
        /// </summary>
        internal static string FormatString(string format, object arg)
        {
            return string.Format(format, arg);
        }

        internal static void LogWarning(object message)
        {
            Debug.LogWarning(message);
        }

        /// <summary>
        /// Type.GetConstructor(Type[]) looks only at public instance constructors and returns null
        /// when no parameter list matches exactly.
        /// </summary>
        internal static ConstructorInfo GetConstructorInfo(Type type, Type[] types)
        {
            return type.GetConstructor(types);
        }

        /// <summary>
        /// Returns the runtime type, not the declared one, so GetBaseTypes starts from the
        /// instance's most derived class. A null obj throws NullReferenceException.
        /// </summary>
        internal static Type GetObjectType(object obj)
        {
            return obj.GetType();
        }

        internal static bool MoveNextEnumerator(IEnumerator enumerator)
        {
            return enumerator.MoveNext();
        }

        internal static void DisposeObject(IDisposable disposable)
        {
            disposable.Dispose();
        }

        /// <summary>
        /// Uses MethodInfo's equality operator; when compared with null, as the callers here do,
        /// this is a plain null test.
        /// </summary>
        internal static bool AreSameMethod(MethodInfo left, MethodInfo right)
        {
            return left == right;
        }

        internal static bool IsStaticMethod(MethodBase method)
        {
            return method.IsStatic;
        }

        internal static string GetMemberName(MemberInfo member)
        {
            return member.Name;
        }

        internal static ParameterInfo[] GetParameterInfos(MethodBase method)
        {
            return method.GetParameters();
        }

        /// <summary>
        /// Type.GetMethod returns null when nothing matches and throws AmbiguousMatchException when
        /// several overloads match the name and flags. Without DeclaredOnly, inherited public and
        /// protected methods are found too.
        /// </summary>
        internal static MethodInfo GetMethodByName(Type type, string name, BindingFlags flags)
        {
            return type.GetMethod(name, flags);
        }

        /// <summary>
        /// Inverse of AreSameMethod; the callers pass null, so true means GetMethodByName found a
        /// method.
        /// </summary>
        internal static bool IsNotSameMethod(MethodInfo left, MethodInfo right)
        {
            return left != right;
        }

        /// <summary>
        /// Resources.FindObjectsOfTypeAll returns every loaded object of the type, including
        /// inactive, hidden and asset objects, not only those in open scenes.
        /// </summary>
        internal static UnityEngine.Object[] FindAllObjectsOfType(Type type)
        {
            return Resources.FindObjectsOfTypeAll(type);
        }

        /// <summary>
        /// Application.IsPlaying(obj) is true only for objects that belong to the playing world. In
        /// the editor outside play mode it is false, and it is also false for prefab assets.
        /// </summary>
        internal static bool IsApplicationPlaying(UnityEngine.Object obj)
        {
            return Application.IsPlaying(obj);
        }

        internal static Type GetParameterType(ParameterInfo parameter)
        {
            return parameter.ParameterType;
        }

        /// <summary>
        /// Exact type equality rather than assignability, so BoxCollider does not count as
        /// Collider.
        /// </summary>
        internal static bool IsSameType(Type left, Type right)
        {
            return left == right;
        }

        /// <summary>
        /// Enum.GetValues returns the values sorted by their underlying value, in an array typed as
        /// the enum itself.
        /// </summary>
        internal static Array GetEnumValues(Type enumType)
        {
            return Enum.GetValues(enumType);
        }
    }
}
