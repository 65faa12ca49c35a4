// A plain stand-in for Unity's engine, not Unity: objects, their components and their hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";

        private readonly List<Component> m_Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Add(this);
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            m_Components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return m_Components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return m_Components.OfType<T>().ToArray();
        }

        /// <summary>
        /// The object's own components first, then its children's, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return GetComponents<T>().Concat(transform.m_Children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> m_Children = new List<Transform>();
        private Transform m_Parent;

        public Vector3 position;

        public Transform parent
        {
            get { return m_Parent; }
            set
            {
                m_Parent?.m_Children.Remove(this);
                m_Parent = value;
                m_Parent?.m_Children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool m_Awoken;
        internal bool m_Started;
        private readonly List<(IEnumerator routine, float resumeAt)> m_Coroutines = new List<(IEnumerator, float)>();

        /// <summary>
        /// Runs the routine to its first yield now; the frame loop resumes it after Update once
        /// what it yielded allows.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                m_Coroutines.Add((routine, Time.time + (wait == null ? 0 : wait.m_Seconds)));
            }
        }

        internal void ResumeCoroutines()
        {
            List<(IEnumerator routine, float resumeAt)> due = m_Coroutines.Where(c => Time.time >= c.resumeAt).ToList();
            m_Coroutines.RemoveAll(due.Contains);
            foreach ((IEnumerator routine, float resumeAt) in due)
            {
                StartCoroutine(routine);
            }
        }

        /// <summary>
        /// Calls the behaviour's message method of that name, public or not, if it has one.
        /// </summary>
        internal void Send(string message, params object[] arguments)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, arguments.Length == 0 ? null : arguments);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds of game time covered by the frames run so far, the current one included.
        /// </summary>
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }
}
