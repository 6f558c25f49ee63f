// A plain stand-in for the Unity engine's own part: it runs frames and trigger overlaps, holds the
// input state and records scene and quit requests. Used by example/ and tests/, never by src/.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        public static string scene;
        public static bool quit;

        /// <summary>One frame: Start once before a behaviour's first frame, then FixedUpdate and Update.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            var running = objects.ToList();
            foreach (var behaviour in Behaviours(running).Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours(running))
                Call(behaviour, "FixedUpdate");
            foreach (var behaviour in Behaviours(running))
                Call(behaviour, "Update");
            keysDown = new HashSet<KeyCode>();
        }

        /// <summary>A trigger overlap begins between a and b, as 2D physics reports it.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            var colliderA = a.GetComponent<Collider2D>();
            var colliderB = b.GetComponent<Collider2D>();
            if (!a.activeSelf || !b.activeSelf || colliderA == null || colliderB == null)
                return;
            foreach (var behaviour in Behaviours(new[] { a }))
                Call(behaviour, "OnTriggerEnter2D", colliderB);
            foreach (var behaviour in Behaviours(new[] { b }))
                Call(behaviour, "OnTriggerEnter2D", colliderA);
        }

        public static void Axis(string name, float value) => axes[name] = value;

        public static void Press(KeyCode key) => keysPressed.Add(key);

        public static void Reset()
        {
            objects.Clear();
            axes.Clear();
            keysDown.Clear();
            keysPressed.Clear();
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            scene = null;
            quit = false;
        }

        static IEnumerable<MonoBehaviour> Behaviours(IEnumerable<GameObject> gameObjects) =>
            gameObjects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList())
                .Where(b => b.gameObject.activeSelf && b.gameObject.components.Contains(b));

        static void Call(MonoBehaviour behaviour, string method, params Collider2D[] args) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                args.Select(a => typeof(Collider2D)).ToArray())?.Invoke(behaviour, args);
    }
}
