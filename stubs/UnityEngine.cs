// A plain stand-in for the Unity engine: the types and members that the scripts in src/ call,
// each doing its plain work. No physics, rendering or scenes.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public Vector2 normalized
        {
            get
            {
                float length = System.MathF.Sqrt(x * x + y * y);
                return length > 0 ? new Vector2(x / length, y / length) : new Vector2(0, 0);
            }
        }

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);

        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public enum KeyCode { Escape }

    public class Object
    {
        /// <summary>A new running GameObject at position, with the original's name, tag and a copy of each component.</summary>
        public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation)
        {
            // Unlike Unity, the rotation is ignored, and components are shallow copies, so fields
            // pointing at the original's objects are not redirected to the copy.
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            foreach (var component in original.components.Where(c => c is not Transform))
                copy.components.Add(component.CopyTo(copy));
            return copy;
        }

        /// <summary>A GameObject stops running and is no longer active; a Component is taken off its GameObject.</summary>
        public static void Destroy(Object obj)
        {
            // Destruction happens at once here; Unity defers it until after the current frame's
            // update loop.
            if (obj is GameObject gameObject)
            {
                gameObject.SetActive(false);
                Engine.objects.Remove(gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Unity raises an error for a tag that is not defined; here any string is simply compared.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector2 position;

        public void Translate(Vector2 translation) =>
            position = new Vector2(position.x + translation.x, position.y + translation.y);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component { }

    public static class Input
    {
        /// <summary>
        /// Returns the set value at once, with no smoothing, and 0 for an unknown axis, where Unity
        /// throws.
        /// </summary>
        public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out var value) ? value : 0f;

        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.scene = sceneName;
    }
}
