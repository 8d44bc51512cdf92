/*
 * Checks that EventDispatcher hooks static methods from a reload as Unity messages onto behaviours
 * of the class named by each method's first parameter, so that SendMessage reaches them. Each test
 * spawns game objects, registers or removes methods, sends messages, then checks the calls
 * recorded in ReloadedMethods and the EventProxy components left on the objects. Behaviours
 * created after registration are covered only once Engine.EndFrame has run. Registration, dispatch
 * and the recorded calls all live in static state, so each test clears the record first and the
 * tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using NorlaNix.HotReload.EventDispatch;
using UnityEngine;
using Xunit;

// The tests share the engine's and the dispatcher's static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Behaviour classes as loaded, without the messages that the reload adds; one class a test.
public class Walker : MonoBehaviour { }
public class Sensor : MonoBehaviour { }
public class Speaker : MonoBehaviour { }
public class Leaver : MonoBehaviour { }
public class Spawned : MonoBehaviour { }
public class Rejected : MonoBehaviour { }
public class BaseUnit : MonoBehaviour { }
/// <summary>
/// Soldier derives from BaseUnit, so a hook for BaseUnit can reach it until Soldier gets a hook of
/// its own.
/// </summary>
public class Soldier : BaseUnit { }
/// <summary>
/// Declaring already has its own Update, so a reloaded Update for this class is not added as a
/// message.
/// </summary>
public class Declaring : MonoBehaviour
{
    public void Update() { }
}

// The methods that a reload hands on: each message as a static method taking the behaviour first.
public static class ReloadedMethods
{
    /// <summary>
    /// Every reloaded method appends its arguments here in call order. Some overloads add a leading
    /// tag string so a test can tell which one ran.
    /// </summary>
    public static readonly List<object[]> Calls = new List<object[]>();
    public static void Update(Walker self) => Calls.Add(new object[] { self });
    public static void OnTriggerEnter(Sensor self, Collider other) => Calls.Add(new object[] { self, other });
    public static void OnAudioFilterRead(Speaker self, float[] data, int channels) => Calls.Add(new object[] { self, data, channels });
    public static void Update(Leaver self) => Calls.Add(new object[] { self });
    public static void Update(Spawned self) => Calls.Add(new object[] { self });
    public static void Awake(Spawned self) => Calls.Add(new object[] { "awake", self });
    public static void Update(BaseUnit self) => Calls.Add(new object[] { "base", self });
    public static void Update(Soldier self) => Calls.Add(new object[] { "soldier", self });
    public static void Update(Declaring self) => Calls.Add(new object[] { self });
    /// <summary>
    /// Used by the rejection test: Jump names no message, this OnTriggerEnter takes a Collision
    /// where the hooked one takes a Collider, and the Update below takes a GameObject, which is no
    /// behaviour.
    /// </summary>
    public static void Jump(Rejected self) { }
    public static void OnTriggerEnter(Rejected self, Collision other) { }
    public static void Update(GameObject self) { }

    /// <summary>
    /// Matches exact parameter types, which is what picks one of the several Update overloads.
    /// </summary>
    public static MethodInfo Get(string name, params Type[] parameters) => typeof(ReloadedMethods).GetMethod(name, parameters);
}

public class InstanceMethods
{
    /// <summary>
    /// An instance method, while the hooks take static methods with the behaviour first.
    /// </summary>
    public void Update(Rejected self) { }
}

public class EventDispatcherTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the shared record starts empty in every test.
    /// </summary>
    public EventDispatcherTests() => ReloadedMethods.Calls.Clear();

    /// <summary>
    /// Each call makes a fresh GameObject, so every behaviour under test sits alone on its own
    /// object.
    /// </summary>
    static T Spawn<T>() where T : MonoBehaviour => new GameObject(typeof(T).Name).AddComponent<T>();

    [Fact]
    public void RegisteredMessagesReachExistingBehaviours()
    {
        var walker = Spawn<Walker>();
        var sensor = Spawn<Sensor>();
        var speaker = Spawn<Speaker>();
        // These behaviours exist before registration, so the hooks must reach them without a frame
        // ending.
        EventDispatcher.RegisterMethodHooks(ReloadedMethods.Get("Update", typeof(Walker)));
        EventDispatcher.RegisterMethodHooks(ReloadedMethods.Get("OnTriggerEnter", typeof(Sensor), typeof(Collider)));
        EventDispatcher.RegisterMethodHooks(ReloadedMethods.Get("OnAudioFilterRead", typeof(Speaker), typeof(float[]), typeof(int)));
        var collider = new Collider();
        var data = new float[] { 0.5f };

        walker.gameObject.SendMessage("Update");
        sensor.gameObject.SendMessage("OnTriggerEnter", collider);
        // The arguments arrive unchanged and in order, so the recorded call holds the same array
        // instance and the count 2.
        speaker.gameObject.SendMessage("OnAudioFilterRead", data, 2);

        Assert.Equal(new[] { new object[] { walker }, new object[] { sensor, collider }, new object[] { speaker, data, 2 } }, ReloadedMethods.Calls);
        Assert.True(EventDispatcher.HasSubscribedEvents());
    }

    [Fact]
    public void RemovedMessagesNoLongerReachTheBehaviour()
    {
        var leaver = Spawn<Leaver>();
        var update = ReloadedMethods.Get("Update", typeof(Leaver));
        EventDispatcher.RegisterMethodHooks(update);
        // Removed straight after registering, so the object must end with no EventProxy of any
        // kind.
        EventDispatcher.RemoveMethodHooks(update);

        leaver.gameObject.SendMessage("Update");

        Assert.Empty(ReloadedMethods.Calls);
        Assert.Empty(leaver.gameObject.GetComponents<EventProxy>());
    }

    [Fact]
    public void BehavioursCreatedLaterGetTheMessageOnceAFrameHasEnded()
    {
        EventDispatcher.RegisterMethodHooks(ReloadedMethods.Get("Update", typeof(Spawned)));
        EventDispatcher.RegisterMethodHooks(ReloadedMethods.Get("Awake", typeof(Spawned)));
        var spawned = Spawn<Spawned>();

        // Spawned after registration, so before the frame ends this Update records nothing.
        spawned.gameObject.SendMessage("Update");
        Assert.Empty(ReloadedMethods.Calls);
        // Ending the frame hooks the behaviours created since registration, and Awake is recorded
        // ahead of the Update sent next.
        Engine.EndFrame();
        spawned.gameObject.SendMessage("Update");

        // The Awake proxy's Awake runs inside AddComponent, as soon as the proxy is attached.
        Assert.Equal(new[] { new object[] { "awake", spawned }, new object[] { spawned } }, ReloadedMethods.Calls);
    }

    [Fact]
    public void TheNearestBaseClassHookRuns()
    {
        var soldier = Spawn<Soldier>();
        var unit = Spawn<BaseUnit>();
        EventDispatcher.RegisterMethodHooks(ReloadedMethods.Get("Update", typeof(BaseUnit)));
        // Soldier has no hook of its own yet, so the nearest base class hook, BaseUnit's, runs.
        soldier.gameObject.SendMessage("Update");
        // Soldier's own hook then takes over on Soldier objects without adding a second proxy, as
        // the single UpdateEventProxy asserted below shows, while plain BaseUnit objects keep the
        // base hook.
        EventDispatcher.RegisterMethodHooks(ReloadedMethods.Get("Update", typeof(Soldier)));
        soldier.gameObject.SendMessage("Update");
        unit.gameObject.SendMessage("Update");

        Assert.Equal(new[] { new object[] { "base", soldier }, new object[] { "soldier", soldier }, new object[] { "base", unit } }, ReloadedMethods.Calls);
        Assert.Single(soldier.gameObject.GetComponents<UpdateEventProxy>());
    }

    [Fact]
    public void MethodsThatAreNoAddedMessageLeaveNothingHooked()
    {
        var rejected = Spawn<Rejected>();
        var declaring = Spawn<Declaring>();
        // One method for each way of failing: an instance method, a name that is no message, a
        // wrong parameter type, a first parameter that is no behaviour, and a class that declares
        // the message itself.
        var methods = new[]
        {
            typeof(InstanceMethods).GetMethod("Update"),
            ReloadedMethods.Get("Jump", typeof(Rejected)),
            ReloadedMethods.Get("OnTriggerEnter", typeof(Rejected), typeof(Collision)),
            ReloadedMethods.Get("Update", typeof(GameObject)),
            ReloadedMethods.Get("Update", typeof(Declaring)),
        };
        foreach (var method in methods)
        {
            EventDispatcher.RegisterMethodHooks(method);
        }

        Assert.Empty(rejected.gameObject.GetComponents<EventProxy>());
        Assert.Empty(declaring.gameObject.GetComponents<EventProxy>());
        // RemoveEventHook returns false when no hook exists for that class and message, which
        // confirms that nothing was stored apart from the objects too.
        Assert.False(EventDispatcher.RemoveEventHook(typeof(Rejected), UnityEventKind.Update));
        Assert.False(EventDispatcher.RemoveEventHook(typeof(Rejected), UnityEventKind.OnTriggerEnter));
        Assert.False(EventDispatcher.RemoveEventHook(typeof(Declaring), UnityEventKind.Update));
    }

    [Fact]
    public void RemovingFromAClassThatDeclaresTheMessageWarnsAndKeepsTheHook()
    {
        var update = ReloadedMethods.Get("Update", typeof(Declaring));
        // Added directly through AddEventHook, since RegisterMethodHooks leaves this class
        // unhooked, as the test above shows.
        EventDispatcher.AddEventHook(typeof(Declaring), update, UnityEventKind.Update);
        var console = Console.Out;
        var log = new StringWriter();
        // The warning goes to the console, so output is captured here and restored in finally even
        // if removal throws.
        Console.SetOut(log);
        try
        {
            EventDispatcher.RemoveMethodHooks(update);
        }
        finally
        {
            Console.SetOut(console);
        }

        Assert.Contains("instance method", log.ToString());
        // True means the hook outlived RemoveMethodHooks. This call also removes it, so no hook is
        // left for later tests.
        Assert.True(EventDispatcher.RemoveEventHook(typeof(Declaring), UnityEventKind.Update));
    }

    [Fact]
    public void GetBaseTypesRejectsNullAndTypesThatAreNoClass()
    {
        // ToList forces enumeration, so the exception is caught whether GetBaseTypes checks its
        // argument when called or only when iterated. int is a value type, not a class.
        Assert.Equal("type", Assert.Throws<ArgumentNullException>(() => EventDispatcher.GetBaseTypes(null).ToList()).ParamName);
        Assert.Equal("type", Assert.Throws<ArgumentException>(() => EventDispatcher.GetBaseTypes(typeof(int)).ToList()).ParamName);
    }
}
