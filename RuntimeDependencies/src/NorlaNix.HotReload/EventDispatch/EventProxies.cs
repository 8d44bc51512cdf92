/*
 * Each class is a component that declares one engine message, and the proxy hands its Target, the
 * message's UnityEventKind and any arguments to the hook table of the matching shape. Messages
 * without arguments go to DefaultEventMatcher, those with one argument to SingleArgEventMatcher of
 * that argument's type, and those with two to TwoArgEventMatcher of both types, so a hook is found
 * only in exactly that table. EventHookTable.Invoke then runs the hook of the target's class or of
 * its nearest base class, and does nothing when neither has one. EventProxy.Attach sets Target
 * before any message here runs.
 */
using UnityEngine;

namespace NorlaNix.HotReload.EventDispatch
{
    // One proxy a message: it declares the message, so the engine calls it, and forwards it to the hook
    // of its target behaviour's class.

    internal class AwakeEventProxy : EventProxy
    {
        /// <summary>
        /// This runs inside AddComponent, after the field initializer has copied
        /// EventProxy.attaching into Target, so the hook gets the behaviour that Attach was given.
        /// A proxy added by any other path keeps a null Target, and EventHookTable.Invoke would
        /// then throw on its GetType call.
        /// </summary>
        private void Awake() => DefaultEventMatcher.Invoke(Target, UnityEventKind.Awake);
    }

    internal class OnEnableEventProxy : EventProxy
    {
        /// <summary>
        /// This also runs inside AddComponent on an active object, so the hook fires as soon as
        /// Attach adds the proxy. After that it fires each time the engine enables the proxy again.
        /// </summary>
        private void OnEnable() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnEnable);
    }

    internal class ResetEventProxy : EventProxy
    {
        /// <summary>
        /// The engine sends Reset only in the editor, when a component is added or reset there, so
        /// in a player this hook does not run.
        /// </summary>
        private void Reset() => DefaultEventMatcher.Invoke(Target, UnityEventKind.Reset);
    }

    internal class StartEventProxy : EventProxy
    {
        /// <summary>
        /// The engine sends Start once per proxy. Replacing the Start hook later overwrites the
        /// table entry but does not run Start again for proxies that have already started.
        /// </summary>
        private void Start() => DefaultEventMatcher.Invoke(Target, UnityEventKind.Start);
    }

    internal class FixedUpdateEventProxy : EventProxy
    {
        /// <summary>
        /// This is sent once per physics step, which can be zero or several times in a frame. Each
        /// call walks the base types again and allocates a new argument array of length one.
        /// </summary>
        private void FixedUpdate() => DefaultEventMatcher.Invoke(Target, UnityEventKind.FixedUpdate);
    }

    internal class UpdateEventProxy : EventProxy
    {
        /// <summary>
        /// The hook receives only the behaviour, and it is called with a null instance, so it must
        /// be a static method.
        /// </summary>
        private void Update() => DefaultEventMatcher.Invoke(Target, UnityEventKind.Update);
    }

    internal class LateUpdateEventProxy : EventProxy
    {
        private void LateUpdate() => DefaultEventMatcher.Invoke(Target, UnityEventKind.LateUpdate);
    }

    internal class OnPreCullEventProxy : EventProxy
    {
        /// <summary>
        /// OnPreCull, OnPreRender and OnPostRender are camera messages of the built-in render
        /// pipeline: the engine sends them only to components on a camera's object.
        /// </summary>
        private void OnPreCull() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnPreCull);
    }

    internal class OnWillRenderObjectEventProxy : EventProxy
    {
        /// <summary>
        /// This can arrive several times in a frame, once for each camera that will render the
        /// object.
        /// </summary>
        private void OnWillRenderObject() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnWillRenderObject);
    }

    internal class OnBecameVisibleEventProxy : EventProxy
    {
        /// <summary>
        /// OnBecameVisible and OnBecameInvisible are sent only when the object has a renderer.
        /// </summary>
        private void OnBecameVisible() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnBecameVisible);
    }

    internal class OnBecameInvisibleEventProxy : EventProxy
    {
        private void OnBecameInvisible() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnBecameInvisible);
    }

    internal class OnPreRenderEventProxy : EventProxy
    {
        private void OnPreRender() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnPreRender);
    }

    internal class OnRenderObjectEventProxy : EventProxy
    {
        private void OnRenderObject() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnRenderObject);
    }

    internal class OnPostRenderEventProxy : EventProxy
    {
        private void OnPostRender() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnPostRender);
    }

    internal class OnRenderImageEventProxy : EventProxy
    {
        /// <summary>
        /// The hook is looked up in TwoArgEventMatcher&lt;RenderTexture, RenderTexture&gt;, so it
        /// must take the behaviour, then source, then destination. Declaring this message makes the
        /// proxy an image effect on a camera, so the camera image passes through it and writing
        /// destination falls to the hook.
        /// </summary>
        private void OnRenderImage(RenderTexture source, RenderTexture destination) => TwoArgEventMatcher<RenderTexture, RenderTexture>.Invoke(Target, UnityEventKind.OnRenderImage, source, destination);
    }

    internal class OnGUIEventProxy : EventProxy
    {
        /// <summary>
        /// This can be sent several times in a frame, once for each GUI event.
        /// </summary>
        private void OnGUI() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnGUI);
    }

    internal class OnApplicationPauseEventProxy : EventProxy
    {
        /// <summary>
        /// The bool is boxed into the argument array and reaches the hook as its second parameter.
        /// The table, SingleArgEventMatcher&lt;bool&gt;, is shared with OnApplicationFocus, and
        /// only the kind tells their hooks apart.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus) => SingleArgEventMatcher<bool>.Invoke(Target, UnityEventKind.OnApplicationPause, pauseStatus);
    }

    internal class OnApplicationQuitEventProxy : EventProxy
    {
        private void OnApplicationQuit() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnApplicationQuit);
    }

    internal class OnDisableEventProxy : EventProxy
    {
        /// <summary>
        /// As with OnDestroy below, destroying the proxy also sends this message to it.
        /// </summary>
        private void OnDisable() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnDisable);
    }

    internal class OnDestroyEventProxy : EventProxy
    {
        /// <summary>
        /// Destroy in EventProxy.Detach also makes the engine send this message to the proxy. The
        /// hook then runs only if one is still found for the target's class or a base class.
        /// </summary>
        private void OnDestroy() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnDestroy);
    }

    internal class OnApplicationFocusEventProxy : EventProxy
    {
        private void OnApplicationFocus(bool hasFocus) => SingleArgEventMatcher<bool>.Invoke(Target, UnityEventKind.OnApplicationFocus, hasFocus);
    }

    internal class OnAnimatorMoveEventProxy : EventProxy
    {
        /// <summary>
        /// Because this message is declared, the engine no longer applies root motion by itself on
        /// this object; moving it is left to the hook.
        /// </summary>
        private void OnAnimatorMove() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnAnimatorMove);
    }

    internal class OnBeforeTransformParentChangedEventProxy : EventProxy
    {
        private void OnBeforeTransformParentChanged() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnBeforeTransformParentChanged);
    }

    internal class OnCanvasGroupChangedEventProxy : EventProxy
    {
        private void OnCanvasGroupChanged() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnCanvasGroupChanged);
    }

    internal class OnCanvasHierarchyChangedEventProxy : EventProxy
    {
        private void OnCanvasHierarchyChanged() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnCanvasHierarchyChanged);
    }

    internal class OnConnectedToServerEventProxy : EventProxy
    {
        private void OnConnectedToServer() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnConnectedToServer);
    }

    internal class OnDidApplyAnimationPropertiesEventProxy : EventProxy
    {
        private void OnDidApplyAnimationProperties() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnDidApplyAnimationProperties);
    }

    internal class OnDrawGizmosEventProxy : EventProxy
    {
        /// <summary>
        /// OnDrawGizmos and OnDrawGizmosSelected are editor messages and are never sent in a
        /// player.
        /// </summary>
        private void OnDrawGizmos() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnDrawGizmos);
    }

    internal class OnDrawGizmosSelectedEventProxy : EventProxy
    {
        private void OnDrawGizmosSelected() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnDrawGizmosSelected);
    }

    internal class OnMouseDownEventProxy : EventProxy
    {
        /// <summary>
        /// The mouse messages are sent only when the object has a collider that the pointer hits.
        /// </summary>
        private void OnMouseDown() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnMouseDown);
    }

    internal class OnMouseDragEventProxy : EventProxy
    {
        private void OnMouseDrag() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnMouseDrag);
    }

    internal class OnMouseEnterEventProxy : EventProxy
    {
        private void OnMouseEnter() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnMouseEnter);
    }

    internal class OnMouseExitEventProxy : EventProxy
    {
        private void OnMouseExit() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnMouseExit);
    }

    internal class OnMouseOverEventProxy : EventProxy
    {
        private void OnMouseOver() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnMouseOver);
    }

    internal class OnMouseUpEventProxy : EventProxy
    {
        private void OnMouseUp() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnMouseUp);
    }

    internal class OnMouseUpAsButtonEventProxy : EventProxy
    {
        private void OnMouseUpAsButton() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnMouseUpAsButton);
    }

    internal class OnParticleSystemStoppedEventProxy : EventProxy
    {
        private void OnParticleSystemStopped() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnParticleSystemStopped);
    }

    internal class OnParticleTriggerEventProxy : EventProxy
    {
        private void OnParticleTrigger() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnParticleTrigger);
    }

    internal class OnParticleUpdateJobScheduledEventProxy : EventProxy
    {
        private void OnParticleUpdateJobScheduled() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnParticleUpdateJobScheduled);
    }

    internal class OnRectTransformDimensionsChangeEventProxy : EventProxy
    {
        private void OnRectTransformDimensionsChange() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnRectTransformDimensionsChange);
    }

    internal class OnServerInitializedEventProxy : EventProxy
    {
        private void OnServerInitialized() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnServerInitialized);
    }

    internal class OnTransformChildrenChangedEventProxy : EventProxy
    {
        private void OnTransformChildrenChanged() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnTransformChildrenChanged);
    }

    internal class OnTransformParentChangedEventProxy : EventProxy
    {
        private void OnTransformParentChanged() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnTransformParentChanged);
    }

    internal class OnValidateEventProxy : EventProxy
    {
        /// <summary>
        /// OnValidate is editor-only, and it reports changes to this proxy, not to its target.
        /// </summary>
        private void OnValidate() => DefaultEventMatcher.Invoke(Target, UnityEventKind.OnValidate);
    }

    internal class OnAudioFilterReadEventProxy : EventProxy
    {
        /// <summary>
        /// The engine calls this on the audio thread with the interleaved sample buffer, so the
        /// hook runs on that thread too, and what it writes into data is what is heard.
        /// </summary>
        private void OnAudioFilterRead(float[] data, int channels) => TwoArgEventMatcher<float[], int>.Invoke(Target, UnityEventKind.OnAudioFilterRead, data, channels);
    }

    internal class OnAnimatorIKEventProxy : EventProxy
    {
        /// <summary>
        /// This is sent once for each layer that has IK enabled, with that layer's index boxed as
        /// the hook's second parameter.
        /// </summary>
        private void OnAnimatorIK(int layerIndex) => SingleArgEventMatcher<int>.Invoke(Target, UnityEventKind.OnAnimatorIK, layerIndex);
    }

    internal class OnJointBreakEventProxy : EventProxy
    {
        /// <summary>
        /// Each one-argument message keys its hook by the engine's parameter type, so a hook for
        /// OnJointBreak registered under any type other than float is never found.
        /// </summary>
        private void OnJointBreak(float breakForce) => SingleArgEventMatcher<float>.Invoke(Target, UnityEventKind.OnJointBreak, breakForce);
    }

    internal class OnJointBreak2DEventProxy : EventProxy
    {
        private void OnJointBreak2D(Joint2D brokenJoint) => SingleArgEventMatcher<Joint2D>.Invoke(Target, UnityEventKind.OnJointBreak2D, brokenJoint);
    }

    internal class OnParticleCollisionEventProxy : EventProxy
    {
        private void OnParticleCollision(GameObject other) => SingleArgEventMatcher<GameObject>.Invoke(Target, UnityEventKind.OnParticleCollision, other);
    }

    internal class OnTriggerEnterEventProxy : EventProxy
    {
        /// <summary>
        /// The three 3D trigger messages share SingleArgEventMatcher&lt;Collider&gt;, and the three
        /// 2D ones share SingleArgEventMatcher&lt;Collider2D&gt;; the kind keeps their hooks apart.
        /// </summary>
        private void OnTriggerEnter(Collider other) => SingleArgEventMatcher<Collider>.Invoke(Target, UnityEventKind.OnTriggerEnter, other);
    }

    internal class OnTriggerEnter2DEventProxy : EventProxy
    {
        private void OnTriggerEnter2D(Collider2D other) => SingleArgEventMatcher<Collider2D>.Invoke(Target, UnityEventKind.OnTriggerEnter2D, other);
    }

    internal class OnTriggerExitEventProxy : EventProxy
    {
        private void OnTriggerExit(Collider other) => SingleArgEventMatcher<Collider>.Invoke(Target, UnityEventKind.OnTriggerExit, other);
    }

    internal class OnTriggerExit2DEventProxy : EventProxy
    {
        private void OnTriggerExit2D(Collider2D other) => SingleArgEventMatcher<Collider2D>.Invoke(Target, UnityEventKind.OnTriggerExit2D, other);
    }

    internal class OnTriggerStayEventProxy : EventProxy
    {
        private void OnTriggerStay(Collider other) => SingleArgEventMatcher<Collider>.Invoke(Target, UnityEventKind.OnTriggerStay, other);
    }

    internal class OnTriggerStay2DEventProxy : EventProxy
    {
        private void OnTriggerStay2D(Collider2D other) => SingleArgEventMatcher<Collider2D>.Invoke(Target, UnityEventKind.OnTriggerStay2D, other);
    }

    internal class OnCollisionEnterEventProxy : EventProxy
    {
        /// <summary>
        /// Because the Collision parameter is declared, the engine builds contact data for every
        /// call, even when the hook ignores it.
        /// </summary>
        private void OnCollisionEnter(Collision collision) => SingleArgEventMatcher<Collision>.Invoke(Target, UnityEventKind.OnCollisionEnter, collision);
    }

    internal class OnCollisionEnter2DEventProxy : EventProxy
    {
        private void OnCollisionEnter2D(Collision2D collision) => SingleArgEventMatcher<Collision2D>.Invoke(Target, UnityEventKind.OnCollisionEnter2D, collision);
    }

    internal class OnCollisionExitEventProxy : EventProxy
    {
        private void OnCollisionExit(Collision collision) => SingleArgEventMatcher<Collision>.Invoke(Target, UnityEventKind.OnCollisionExit, collision);
    }

    internal class OnCollisionExit2DEventProxy : EventProxy
    {
        private void OnCollisionExit2D(Collision2D collision) => SingleArgEventMatcher<Collision2D>.Invoke(Target, UnityEventKind.OnCollisionExit2D, collision);
    }

    internal class OnCollisionStayEventProxy : EventProxy
    {
        private void OnCollisionStay(Collision collision) => SingleArgEventMatcher<Collision>.Invoke(Target, UnityEventKind.OnCollisionStay, collision);
    }

    internal class OnCollisionStay2DEventProxy : EventProxy
    {
        private void OnCollisionStay2D(Collision2D collision) => SingleArgEventMatcher<Collision2D>.Invoke(Target, UnityEventKind.OnCollisionStay2D, collision);
    }

    internal class OnControllerColliderHitEventProxy : EventProxy
    {
        /// <summary>
        /// This is sent when a CharacterController on this object hits a collider during Move.
        /// </summary>
        private void OnControllerColliderHit(ControllerColliderHit hit) => SingleArgEventMatcher<ControllerColliderHit>.Invoke(Target, UnityEventKind.OnControllerColliderHit, hit);
    }
}
