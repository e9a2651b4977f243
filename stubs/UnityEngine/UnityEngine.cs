/*
 * Stand-in for the Unity engine: only the members the plug-in calls. MonoBehaviour runs
 * coroutines as the engine does, to the first yield at once and then one step a frame; RunFrame
 * is the host's frame, which steps every kept routine once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
    }

    public class Coroutine
    {
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component
    {
        private static readonly List<IEnumerator> routines = new List<IEnumerator>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add(routine);
            return new Coroutine();
        }

        public static void RunFrame()
        {
            foreach (IEnumerator routine in routines.ToArray())
            {
                if (!routine.MoveNext())
                    routines.Remove(routine);
            }
        }
    }

    public class GameObject : Object
    {
        public GameObject(string name)
        {
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            return component;
        }
    }
}
