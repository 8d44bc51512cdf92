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
        internal static readonly ConcurrentQueue<MonoBehaviour> PendingBehaviours;
        private static readonly HotReload.HarmonyLib.Harmony HarmonyInstance;
        private static readonly HashSet<Type> TrackedTypes;
        internal static UnityEventKind[] EventKinds;
        internal static readonly List<MonoBehaviour> DeferredBehaviours;

        internal static bool TryDequeueBehaviour(out MonoBehaviour behaviour)
        {
            return PendingBehaviours.TryDequeue(out behaviour);
        }

        internal static bool HasOverriddenEvents(MonoBehaviour behaviour)
        {
            var result = false;
            try
            {
                var types = GetBaseTypes(GetObjectType(behaviour));
                foreach (var kind in EventKinds)
                {
                    foreach (var type in types)
                    {
                        if (ResolveEventProxy(behaviour, type, kind))
                        {
                            break;
                        }
                    }
                }
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        internal static bool HasSubscribedEvents()
        {
            var kinds = EventKinds;
            var index = 0;
            while (index < kinds.Length)
            {
                if (IsEventDispatchable(kinds[index]))
                {
                    return true;
                }
                index++;
            }
            return false;
        }

        internal static void RegisterMethodHooks(MethodBase method)
        {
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
                return;
            }
            PatchEvent(behaviourType, methodInfo, kind);
            gya(behaviourType);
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
                    HasEventOverride((MonoBehaviour)obj, kind);
                }
            }
            ReloadCoordinator.guo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveMethodHooks(MethodBase method)
        {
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
            HasEventHook(behaviourType, kind);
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
                    InvokeEvent((MonoBehaviour)obj, kind);
                }
            }
        }

        public static IEnumerator ProcessQueueCoroutine()
        {
            var endOfFrame = new WaitForEndOfFrame();
            while (true)
            {
                yield return endOfFrame;
                var index = 0;
                while (index < DeferredBehaviours.Count)
                {
                    if (HasOverriddenEvents(DeferredBehaviours[index]))
                    {
                        DeferredBehaviours.RemoveAt(index);
                    }
                    else
                    {
                        index++;
                    }
                }
                MonoBehaviour behaviour;
                while (TryDequeueBehaviour(out behaviour))
                {
                    if (!HasOverriddenEvents(behaviour))
                    {
                        DeferredBehaviours.Add(behaviour);
                    }
                }
            }
        }

        internal static bool MatchEventSignature(ParameterInfo[] parameters, UnityEventKind kind, out Type behaviourType)
        {
            if (parameters == null || parameters.Length == 0)
            {
                behaviourType = null;
                return false;
            }
            behaviourType = GetParameterType(parameters[0]);
            if (!IsAssignableTo(GetTypeFromHandle(typeof(MonoBehaviour).TypeHandle), behaviourType))
            {
                return false;
            }
            switch (kind)
            {
                case UnityEventKind.OnApplicationPause:
                case UnityEventKind.OnApplicationFocus:
                    return parameters.Length == 2 && IsSameType(GetParameterType(parameters[1]), GetTypeFromHandle(typeof(bool).TypeHandle));
                case UnityEventKind.OnRenderImage:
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
                default:
                    return parameters.Length == 1;
            }
        }

        internal static bool PatchEvent(Type type, MethodInfo method, UnityEventKind kind)
        {
            switch (kind)
            {
                case UnityEventKind.OnApplicationPause:
                case UnityEventKind.OnApplicationFocus:
                    return SingleArgEventMatcher<bool>.gxg(type, method, kind);
                case UnityEventKind.OnRenderImage:
                    return TwoArgEventMatcher<RenderTexture, RenderTexture>.gxp(type, method, kind);
                case UnityEventKind.OnAudioFilterRead:
                    return TwoArgEventMatcher<float[], int>.gxp(type, method, kind);
                case UnityEventKind.OnAnimatorIK:
                    return SingleArgEventMatcher<int>.gxg(type, method, kind);
                case UnityEventKind.OnJointBreak:
                    return SingleArgEventMatcher<float>.gxg(type, method, kind);
                case UnityEventKind.OnJointBreak2D:
                    return SingleArgEventMatcher<Joint2D>.gxg(type, method, kind);
                case UnityEventKind.OnParticleCollision:
                    return SingleArgEventMatcher<GameObject>.gxg(type, method, kind);
                case UnityEventKind.OnTriggerEnter:
                case UnityEventKind.OnTriggerExit:
                case UnityEventKind.OnTriggerStay:
                    return SingleArgEventMatcher<Collider>.gxg(type, method, kind);
                case UnityEventKind.OnTriggerEnter2D:
                case UnityEventKind.OnTriggerExit2D:
                case UnityEventKind.OnTriggerStay2D:
                    return SingleArgEventMatcher<Collider2D>.gxg(type, method, kind);
                case UnityEventKind.OnCollisionEnter:
                case UnityEventKind.OnCollisionExit:
                case UnityEventKind.OnCollisionStay:
                    return SingleArgEventMatcher<Collision>.gxg(type, method, kind);
                case UnityEventKind.OnCollisionEnter2D:
                case UnityEventKind.OnCollisionExit2D:
                case UnityEventKind.OnCollisionStay2D:
                    return SingleArgEventMatcher<Collision2D>.gxg(type, method, kind);
                case UnityEventKind.OnControllerColliderHit:
                    return SingleArgEventMatcher<ControllerColliderHit>.gxg(type, method, kind);
                default:
                    return DefaultEventMatcher.gwx(type, method, kind);
            }
        }

        internal static bool HasEventHook(Type type, UnityEventKind kind)
        {
            switch (kind)
            {
                case UnityEventKind.OnApplicationPause:
                case UnityEventKind.OnApplicationFocus:
                    return SingleArgEventMatcher<bool>.gxh(type, kind);
                case UnityEventKind.OnRenderImage:
                    return TwoArgEventMatcher<RenderTexture, RenderTexture>.gxq(type, kind);
                case UnityEventKind.OnAudioFilterRead:
                    return TwoArgEventMatcher<float[], int>.gxq(type, kind);
                case UnityEventKind.OnAnimatorIK:
                    return SingleArgEventMatcher<int>.gxh(type, kind);
                case UnityEventKind.OnJointBreak:
                    return SingleArgEventMatcher<float>.gxh(type, kind);
                case UnityEventKind.OnJointBreak2D:
                    return SingleArgEventMatcher<Joint2D>.gxh(type, kind);
                case UnityEventKind.OnParticleCollision:
                    return SingleArgEventMatcher<GameObject>.gxh(type, kind);
                case UnityEventKind.OnTriggerEnter:
                case UnityEventKind.OnTriggerExit:
                case UnityEventKind.OnTriggerStay:
                    return SingleArgEventMatcher<Collider>.gxh(type, kind);
                case UnityEventKind.OnTriggerEnter2D:
                case UnityEventKind.OnTriggerExit2D:
                case UnityEventKind.OnTriggerStay2D:
                    return SingleArgEventMatcher<Collider2D>.gxh(type, kind);
                case UnityEventKind.OnCollisionEnter:
                case UnityEventKind.OnCollisionExit:
                case UnityEventKind.OnCollisionStay:
                    return SingleArgEventMatcher<Collision>.gxh(type, kind);
                case UnityEventKind.OnCollisionEnter2D:
                case UnityEventKind.OnCollisionExit2D:
                case UnityEventKind.OnCollisionStay2D:
                    return SingleArgEventMatcher<Collision2D>.gxh(type, kind);
                case UnityEventKind.OnControllerColliderHit:
                    return SingleArgEventMatcher<ControllerColliderHit>.gxh(type, kind);
                default:
                    return DefaultEventMatcher.gwy(type, kind);
            }
        }

        internal static bool IsEventDispatchable(UnityEventKind kind)
        {
            switch (kind)
            {
                case UnityEventKind.OnApplicationPause:
                case UnityEventKind.OnApplicationFocus:
                    return SingleArgEventMatcher<bool>.gxe();
                case UnityEventKind.OnRenderImage:
                    return TwoArgEventMatcher<RenderTexture, RenderTexture>.gxn();
                case UnityEventKind.OnAudioFilterRead:
                    return TwoArgEventMatcher<float[], int>.gxn();
                case UnityEventKind.OnAnimatorIK:
                    return SingleArgEventMatcher<int>.gxe();
                case UnityEventKind.OnJointBreak:
                    return SingleArgEventMatcher<float>.gxe();
                case UnityEventKind.OnJointBreak2D:
                    return SingleArgEventMatcher<Joint2D>.gxe();
                case UnityEventKind.OnParticleCollision:
                    return SingleArgEventMatcher<GameObject>.gxe();
                case UnityEventKind.OnTriggerEnter:
                case UnityEventKind.OnTriggerExit:
                case UnityEventKind.OnTriggerStay:
                    return SingleArgEventMatcher<Collider>.gxe();
                case UnityEventKind.OnTriggerEnter2D:
                case UnityEventKind.OnTriggerExit2D:
                case UnityEventKind.OnTriggerStay2D:
                    return SingleArgEventMatcher<Collider2D>.gxe();
                case UnityEventKind.OnCollisionEnter:
                case UnityEventKind.OnCollisionExit:
                case UnityEventKind.OnCollisionStay:
                    return SingleArgEventMatcher<Collision>.gxe();
                case UnityEventKind.OnCollisionEnter2D:
                case UnityEventKind.OnCollisionExit2D:
                case UnityEventKind.OnCollisionStay2D:
                    return SingleArgEventMatcher<Collision2D>.gxe();
                case UnityEventKind.OnControllerColliderHit:
                    return SingleArgEventMatcher<ControllerColliderHit>.gxe();
                default:
                    return DefaultEventMatcher.gwv();
            }
        }

        internal static bool HasEventOverride(MonoBehaviour behaviour, UnityEventKind kind)
        {
            foreach (var type in GetBaseTypes(GetObjectType(behaviour)))
            {
                if (ResolveEventProxy(behaviour, type, kind))
                {
                    return true;
                }
            }
            return false;
        }

        internal static void InvokeEvent(MonoBehaviour behaviour, UnityEventKind kind)
        {
            foreach (var type in GetBaseTypes(GetObjectType(behaviour)))
            {
                ResolveEventInvoker(behaviour, type, kind);
            }
            HasEventOverride(behaviour, kind);
        }

        internal static bool ResolveEventProxy(MonoBehaviour behaviour, Type type, UnityEventKind kind)
        {
            switch (kind)
            {
                case UnityEventKind.Awake:
                    return ProxyEventMatcher<AwakeEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnEnable:
                    return ProxyEventMatcher<OnEnableEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.Reset:
                    return ProxyEventMatcher<ResetEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.Start:
                    return ProxyEventMatcher<StartEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.FixedUpdate:
                    return ProxyEventMatcher<FixedUpdateEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.Update:
                    return ProxyEventMatcher<UpdateEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.LateUpdate:
                    return ProxyEventMatcher<LateUpdateEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnPreCull:
                    return ProxyEventMatcher<OnPreCullEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnWillRenderObject:
                    return ProxyEventMatcher<OnWillRenderObjectEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnBecameVisible:
                    return ProxyEventMatcher<OnBecameVisibleEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnBecameInvisible:
                    return ProxyEventMatcher<OnBecameInvisibleEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnPreRender:
                    return ProxyEventMatcher<OnPreRenderEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnRenderObject:
                    return ProxyEventMatcher<OnRenderObjectEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnPostRender:
                    return ProxyEventMatcher<OnPostRenderEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnRenderImage:
                    return ProxyTwoArgEventMatcher<OnRenderImageEventProxy, RenderTexture, RenderTexture>.hbk(behaviour, type, kind);
                case UnityEventKind.OnGUI:
                    return ProxyEventMatcher<OnGUIEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnApplicationPause:
                    return ProxyArgEventMatcher<OnApplicationPauseEventProxy, bool>.hax(behaviour, type, kind);
                case UnityEventKind.OnApplicationQuit:
                    return ProxyEventMatcher<OnApplicationQuitEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnDisable:
                    return ProxyEventMatcher<OnDisableEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnDestroy:
                    return ProxyEventMatcher<OnDestroyEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnApplicationFocus:
                    return ProxyArgEventMatcher<OnApplicationFocusEventProxy, bool>.hax(behaviour, type, kind);
                case UnityEventKind.OnAnimatorMove:
                    return ProxyEventMatcher<OnAnimatorMoveEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnBeforeTransformParentChanged:
                    return ProxyEventMatcher<OnBeforeTransformParentChangedEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnCanvasGroupChanged:
                    return ProxyEventMatcher<OnCanvasGroupChangedEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnCanvasHierarchyChanged:
                    return ProxyEventMatcher<OnCanvasHierarchyChangedEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnConnectedToServer:
                    return ProxyEventMatcher<OnConnectedToServerEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnDidApplyAnimationProperties:
                    return ProxyEventMatcher<OnDidApplyAnimationPropertiesEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnDrawGizmos:
                    return ProxyEventMatcher<OnDrawGizmosEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnDrawGizmosSelected:
                    return ProxyEventMatcher<OnDrawGizmosSelectedEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnMouseDown:
                    return ProxyEventMatcher<OnMouseDownEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnMouseDrag:
                    return ProxyEventMatcher<OnMouseDragEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnMouseEnter:
                    return ProxyEventMatcher<OnMouseEnterEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnMouseExit:
                    return ProxyEventMatcher<OnMouseExitEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnMouseOver:
                    return ProxyEventMatcher<OnMouseOverEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnMouseUp:
                    return ProxyEventMatcher<OnMouseUpEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnMouseUpAsButton:
                    return ProxyEventMatcher<OnMouseUpAsButtonEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnParticleSystemStopped:
                    return ProxyEventMatcher<OnParticleSystemStoppedEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnParticleTrigger:
                    return ProxyEventMatcher<OnParticleTriggerEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnParticleUpdateJobScheduled:
                    return ProxyEventMatcher<OnParticleUpdateJobScheduledEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnRectTransformDimensionsChange:
                    return ProxyEventMatcher<OnRectTransformDimensionsChangeEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnServerInitialized:
                    return ProxyEventMatcher<OnServerInitializedEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnTransformChildrenChanged:
                    return ProxyEventMatcher<OnTransformChildrenChangedEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnTransformParentChanged:
                    return ProxyEventMatcher<OnTransformParentChangedEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnValidate:
                    return ProxyEventMatcher<OnValidateEventProxy>.hak(behaviour, type, kind);
                case UnityEventKind.OnAudioFilterRead:
                    return ProxyTwoArgEventMatcher<OnAudioFilterReadEventProxy, float[], int>.hbk(behaviour, type, kind);
                case UnityEventKind.OnAnimatorIK:
                    return ProxyArgEventMatcher<OnAnimatorIKEventProxy, int>.hax(behaviour, type, kind);
                case UnityEventKind.OnJointBreak:
                    return ProxyArgEventMatcher<OnJointBreakEventProxy, float>.hax(behaviour, type, kind);
                case UnityEventKind.OnJointBreak2D:
                    return ProxyArgEventMatcher<OnJointBreak2DEventProxy, Joint2D>.hax(behaviour, type, kind);
                case UnityEventKind.OnParticleCollision:
                    return ProxyArgEventMatcher<OnParticleCollisionEventProxy, GameObject>.hax(behaviour, type, kind);
                case UnityEventKind.OnTriggerEnter:
                    return ProxyArgEventMatcher<OnTriggerEnterEventProxy, Collider>.hax(behaviour, type, kind);
                case UnityEventKind.OnTriggerEnter2D:
                    return ProxyArgEventMatcher<OnTriggerEnter2DEventProxy, Collider2D>.hax(behaviour, type, kind);
                case UnityEventKind.OnTriggerExit:
                    return ProxyArgEventMatcher<OnTriggerExitEventProxy, Collider>.hax(behaviour, type, kind);
                case UnityEventKind.OnTriggerExit2D:
                    return ProxyArgEventMatcher<OnTriggerExit2DEventProxy, Collider2D>.hax(behaviour, type, kind);
                case UnityEventKind.OnTriggerStay:
                    return ProxyArgEventMatcher<OnTriggerStayEventProxy, Collider>.hax(behaviour, type, kind);
                case UnityEventKind.OnTriggerStay2D:
                    return ProxyArgEventMatcher<OnTriggerStay2DEventProxy, Collider2D>.hax(behaviour, type, kind);
                case UnityEventKind.OnCollisionEnter:
                    return ProxyArgEventMatcher<OnCollisionEnterEventProxy, Collision>.hax(behaviour, type, kind);
                case UnityEventKind.OnCollisionEnter2D:
                    return ProxyArgEventMatcher<OnCollisionEnter2DEventProxy, Collision2D>.hax(behaviour, type, kind);
                case UnityEventKind.OnCollisionExit:
                    return ProxyArgEventMatcher<OnCollisionExitEventProxy, Collision>.hax(behaviour, type, kind);
                case UnityEventKind.OnCollisionExit2D:
                    return ProxyArgEventMatcher<OnCollisionExit2DEventProxy, Collision2D>.hax(behaviour, type, kind);
                case UnityEventKind.OnCollisionStay:
                    return ProxyArgEventMatcher<OnCollisionStayEventProxy, Collision>.hax(behaviour, type, kind);
                case UnityEventKind.OnCollisionStay2D:
                    return ProxyArgEventMatcher<OnCollisionStay2DEventProxy, Collision2D>.hax(behaviour, type, kind);
                case UnityEventKind.OnControllerColliderHit:
                    return ProxyArgEventMatcher<OnControllerColliderHitEventProxy, ControllerColliderHit>.hax(behaviour, type, kind);
                default:
                    return false;
            }
        }

        internal static bool ResolveEventInvoker(MonoBehaviour behaviour, Type type, UnityEventKind kind)
        {
            switch (kind)
            {
                case UnityEventKind.Awake:
                    return ProxyEventMatcher<AwakeEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnEnable:
                    return ProxyEventMatcher<OnEnableEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.Reset:
                    return ProxyEventMatcher<ResetEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.Start:
                    return ProxyEventMatcher<StartEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.FixedUpdate:
                    return ProxyEventMatcher<FixedUpdateEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.Update:
                    return ProxyEventMatcher<UpdateEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.LateUpdate:
                    return ProxyEventMatcher<LateUpdateEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnPreCull:
                    return ProxyEventMatcher<OnPreCullEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnWillRenderObject:
                    return ProxyEventMatcher<OnWillRenderObjectEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnBecameVisible:
                    return ProxyEventMatcher<OnBecameVisibleEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnBecameInvisible:
                    return ProxyEventMatcher<OnBecameInvisibleEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnPreRender:
                    return ProxyEventMatcher<OnPreRenderEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnRenderObject:
                    return ProxyEventMatcher<OnRenderObjectEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnPostRender:
                    return ProxyEventMatcher<OnPostRenderEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnRenderImage:
                    return ProxyTwoArgEventMatcher<OnRenderImageEventProxy, RenderTexture, RenderTexture>.hbm(behaviour, type, kind);
                case UnityEventKind.OnGUI:
                    return ProxyEventMatcher<OnGUIEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnApplicationPause:
                    return ProxyArgEventMatcher<OnApplicationPauseEventProxy, bool>.haz(behaviour, type, kind);
                case UnityEventKind.OnApplicationQuit:
                    return ProxyEventMatcher<OnApplicationQuitEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnDisable:
                    return ProxyEventMatcher<OnDisableEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnDestroy:
                    return ProxyEventMatcher<OnDestroyEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnApplicationFocus:
                    return ProxyArgEventMatcher<OnApplicationFocusEventProxy, bool>.haz(behaviour, type, kind);
                case UnityEventKind.OnAnimatorMove:
                    return ProxyEventMatcher<OnAnimatorMoveEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnBeforeTransformParentChanged:
                    return ProxyEventMatcher<OnBeforeTransformParentChangedEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnCanvasGroupChanged:
                    return ProxyEventMatcher<OnCanvasGroupChangedEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnCanvasHierarchyChanged:
                    return ProxyEventMatcher<OnCanvasHierarchyChangedEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnConnectedToServer:
                    return ProxyEventMatcher<OnConnectedToServerEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnDidApplyAnimationProperties:
                    return ProxyEventMatcher<OnDidApplyAnimationPropertiesEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnDrawGizmos:
                    return ProxyEventMatcher<OnDrawGizmosEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnDrawGizmosSelected:
                    return ProxyEventMatcher<OnDrawGizmosSelectedEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnMouseDown:
                    return ProxyEventMatcher<OnMouseDownEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnMouseDrag:
                    return ProxyEventMatcher<OnMouseDragEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnMouseEnter:
                    return ProxyEventMatcher<OnMouseEnterEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnMouseExit:
                    return ProxyEventMatcher<OnMouseExitEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnMouseOver:
                    return ProxyEventMatcher<OnMouseOverEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnMouseUp:
                    return ProxyEventMatcher<OnMouseUpEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnMouseUpAsButton:
                    return ProxyEventMatcher<OnMouseUpAsButtonEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnParticleSystemStopped:
                    return ProxyEventMatcher<OnParticleSystemStoppedEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnParticleTrigger:
                    return ProxyEventMatcher<OnParticleTriggerEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnParticleUpdateJobScheduled:
                    return ProxyEventMatcher<OnParticleUpdateJobScheduledEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnRectTransformDimensionsChange:
                    return ProxyEventMatcher<OnRectTransformDimensionsChangeEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnServerInitialized:
                    return ProxyEventMatcher<OnServerInitializedEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnTransformChildrenChanged:
                    return ProxyEventMatcher<OnTransformChildrenChangedEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnTransformParentChanged:
                    return ProxyEventMatcher<OnTransformParentChangedEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnValidate:
                    return ProxyEventMatcher<OnValidateEventProxy>.ham(behaviour, type, kind);
                case UnityEventKind.OnAudioFilterRead:
                    return ProxyTwoArgEventMatcher<OnAudioFilterReadEventProxy, float[], int>.hbm(behaviour, type, kind);
                case UnityEventKind.OnAnimatorIK:
                    return ProxyArgEventMatcher<OnAnimatorIKEventProxy, int>.haz(behaviour, type, kind);
                case UnityEventKind.OnJointBreak:
                    return ProxyArgEventMatcher<OnJointBreakEventProxy, float>.haz(behaviour, type, kind);
                case UnityEventKind.OnJointBreak2D:
                    return ProxyArgEventMatcher<OnJointBreak2DEventProxy, Joint2D>.haz(behaviour, type, kind);
                case UnityEventKind.OnParticleCollision:
                    return ProxyArgEventMatcher<OnParticleCollisionEventProxy, GameObject>.haz(behaviour, type, kind);
                case UnityEventKind.OnTriggerEnter:
                    return ProxyArgEventMatcher<OnTriggerEnterEventProxy, Collider>.haz(behaviour, type, kind);
                case UnityEventKind.OnTriggerEnter2D:
                    return ProxyArgEventMatcher<OnTriggerEnter2DEventProxy, Collider2D>.haz(behaviour, type, kind);
                case UnityEventKind.OnTriggerExit:
                    return ProxyArgEventMatcher<OnTriggerExitEventProxy, Collider>.haz(behaviour, type, kind);
                case UnityEventKind.OnTriggerExit2D:
                    return ProxyArgEventMatcher<OnTriggerExit2DEventProxy, Collider2D>.haz(behaviour, type, kind);
                case UnityEventKind.OnTriggerStay:
                    return ProxyArgEventMatcher<OnTriggerStayEventProxy, Collider>.haz(behaviour, type, kind);
                case UnityEventKind.OnTriggerStay2D:
                    return ProxyArgEventMatcher<OnTriggerStay2DEventProxy, Collider2D>.haz(behaviour, type, kind);
                case UnityEventKind.OnCollisionEnter:
                    return ProxyArgEventMatcher<OnCollisionEnterEventProxy, Collision>.haz(behaviour, type, kind);
                case UnityEventKind.OnCollisionEnter2D:
                    return ProxyArgEventMatcher<OnCollisionEnter2DEventProxy, Collision2D>.haz(behaviour, type, kind);
                case UnityEventKind.OnCollisionExit:
                    return ProxyArgEventMatcher<OnCollisionExitEventProxy, Collision>.haz(behaviour, type, kind);
                case UnityEventKind.OnCollisionExit2D:
                    return ProxyArgEventMatcher<OnCollisionExit2DEventProxy, Collision2D>.haz(behaviour, type, kind);
                case UnityEventKind.OnCollisionStay:
                    return ProxyArgEventMatcher<OnCollisionStayEventProxy, Collision>.haz(behaviour, type, kind);
                case UnityEventKind.OnCollisionStay2D:
                    return ProxyArgEventMatcher<OnCollisionStay2DEventProxy, Collision2D>.haz(behaviour, type, kind);
                case UnityEventKind.OnControllerColliderHit:
                    return ProxyArgEventMatcher<OnControllerColliderHitEventProxy, ControllerColliderHit>.haz(behaviour, type, kind);
                default:
                    return false;
            }
        }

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

        [MethodImpl(MethodImplOptions.NoInlining)]
        static EventDispatcher()
        {
            PendingBehaviours = new ConcurrentQueue<MonoBehaviour>();
            HarmonyInstance = new HotReload.HarmonyLib.Harmony(Module1.wy<string>(-2033148353));
            TrackedTypes = new HashSet<Type>();
            EventKinds = (UnityEventKind[])GetEnumValues(GetTypeFromHandle(typeof(UnityEventKind).TypeHandle));
            DeferredBehaviours = new List<MonoBehaviour>();
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        internal static bool IsAssignableTo(Type target, Type source)
        {
            return target.IsAssignableFrom(source);
        }

        internal static string FormatString(string format, object arg)
        {
            return string.Format(format, arg);
        }

        internal static void LogWarning(object message)
        {
            Debug.LogWarning(message);
        }

        internal static ConstructorInfo GetConstructorInfo(Type type, Type[] types)
        {
            return type.GetConstructor(types);
        }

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

        internal static MethodInfo GetMethodByName(Type type, string name, BindingFlags flags)
        {
            return type.GetMethod(name, flags);
        }

        internal static bool IsNotSameMethod(MethodInfo left, MethodInfo right)
        {
            return left != right;
        }

        internal static UnityEngine.Object[] FindAllObjectsOfType(Type type)
        {
            return Resources.FindObjectsOfTypeAll(type);
        }

        internal static bool IsApplicationPlaying(UnityEngine.Object obj)
        {
            return Application.IsPlaying(obj);
        }

        internal static Type GetParameterType(ParameterInfo parameter)
        {
            return parameter.ParameterType;
        }

        internal static bool IsSameType(Type left, Type right)
        {
            return left == right;
        }

        internal static Array GetEnumValues(Type enumType)
        {
            return Enum.GetValues(enumType);
        }
    }
}
