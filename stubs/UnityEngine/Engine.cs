// A plain stand-in for Unity's engine, not Unity: the scene's objects and the frame loop that the
// engine runs over them. The host loads a scene by building its objects, then calls Load and Frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> s_Objects = new List<GameObject>();

        internal static IEnumerable<GameObject> objects
        {
            get { return s_Objects; }
        }

        internal static void Add(GameObject gameObject)
        {
            s_Objects.Add(gameObject);
        }

        /// <summary>
        /// Empties the scene and sets the clock back to 0, so that the next scene starts afresh.
        /// </summary>
        public static void Clear()
        {
            s_Objects.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
        }

        /// <summary>
        /// Calls Awake on every behaviour that has not had it yet, as the engine does once a scene
        /// is loaded.
        /// </summary>
        public static void Load()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.m_Awoken))
            {
                behaviour.m_Awoken = true;
                behaviour.Send("Awake");
            }
        }

        /// <summary>
        /// Runs one frame of deltaTime seconds: Awake where still owed, Start once before a
        /// behaviour's first Update, then every Update, then the coroutines that are due.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Load();
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.m_Started))
            {
                behaviour.m_Started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Send("Update");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.ResumeCoroutines();
            }
        }

        /// <summary>
        /// Delivers OnCollisionEnter to the behaviours of the touched object, told of the other
        /// body, as the engine does when it detects that the two touch.
        /// </summary>
        public static void Collide(GameObject touched, GameObject other)
        {
            foreach (MonoBehaviour behaviour in touched.GetComponents<MonoBehaviour>())
            {
                behaviour.Send("OnCollisionEnter", new Collision(other.transform));
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return s_Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }
    }
}
