// Stand-in for the Unity engine, not the engine itself: the objects, components, coroutines, logs and
// message argument types that RuntimeDependencies calls. The engine's own side, for the example and
// the tests: GameObject.SendMessage delivers a message, Engine.EndFrame ends a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // The live objects: every object made and not destroyed.
        internal static readonly List<Object> Live = new List<Object>();

        public Object()
        {
            Live.Add(this);
        }

        public string name { get; set; }

        /// <summary>
        /// Removal is immediate here and leaves a GameObject's components live; Unity defers
        /// destruction to the end of the frame and destroys the components too.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Live.Remove(obj);
            if (obj is Component component)
            {
                component.gameObject.Components.Remove(component);
            }
        }

        // There is one scene here, never unloaded: every object is kept.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the coroutine to its first yield; Engine.EndFrame runs it on at the end of each frame.
        public void StartCoroutine(IEnumerator routine)
        {
            // Here every yielded value, null included, waits for EndFrame. Unity resumes after a
            // null yield in the next frame's update.
            if (routine.MoveNext())
            {
                Engine.Coroutines.Add(routine);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Creates the component, so that its constructor runs, then its Awake and OnEnable, as the engine does
        // on an active object before AddComponent returns.
        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            Components.Add(component);
            Call(component, "Awake");
            Call(component, "OnEnable");
            return component;
        }

        public T[] GetComponents<T>()
        {
            return Components.OfType<T>().ToArray();
        }

        // The engine's side: calls the message on each component whose class declares it.
        public void SendMessage(string methodName, params object[] args)
        {
            // This takes any number of arguments and says nothing when no component has the
            // method. Unity's SendMessage takes one value and by default logs an error when
            // nothing receives it.
            foreach (var component in Components.ToArray())
            {
                Call(component, methodName, args);
            }
        }

        private static void Call(Component component, string methodName, params object[] args)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, args);
        }
    }

    public static class Engine
    {
        internal static readonly List<IEnumerator> Coroutines = new List<IEnumerator>();

        // Ends a frame: steps each coroutine that waits for it.
        public static void EndFrame()
        {
            foreach (var routine in Coroutines.ToArray())
            {
                if (!routine.MoveNext())
                {
                    Coroutines.Remove(routine);
                }
            }
        }
    }

    public static class Resources
    {
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Object.Live.Where(type.IsInstanceOfType).ToArray();
        }
    }

    // The stand-in plays a built player: playing, not in the editor.
    public static class Application
    {
        public static bool isPlaying => true;

        public static bool isEditor => false;

        public static bool IsPlaying(Object obj)
        {
            return isPlaying;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public class Collider
    {
    }

    public class Collider2D
    {
    }

    public class Collision
    {
    }

    public class Collision2D
    {
    }

    public class ControllerColliderHit
    {
    }

    public class Joint2D
    {
    }

    public class RenderTexture
    {
    }
}
