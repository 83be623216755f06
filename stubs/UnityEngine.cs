// Stands in for Unity's engine (UnityEngine): objects, components, 2D bodies and triggers, and the frame loop.
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float f) => new(a.x * f, a.y * f);
        public static Vector2 operator *(float f, Vector2 a) => a * f;
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public static class Time { public static float deltaTime; }
    public static class Mathf { public static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(max, value)); }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public class GameObject
    {
        public string name;
        public Vector2 position;
        internal List<Component> components = new();

        public GameObject(string name, float x = 0, float y = 0, params Type[] types)
        {
            this.name = name;
            position = new(x, y);
            Scene.Objects.Add(this);
            foreach (var t in types) AddComponent(t);
        }
        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            c.Send("Awake");
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component
    {
        public GameObject gameObject;
        internal bool started;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// The object leaves the scene at once in this stub, whereas Unity destroys it after the
        /// current update loop.
        /// </summary>
        public static void Destroy(GameObject g) => Scene.Objects.Remove(g);
        internal void Send(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class MonoBehaviour : Component { }

    public class Rigidbody2D : Component
    {
        public Vector2 position { get => gameObject.position; set => gameObject.position = value; }
        /// <summary>
        /// The position is set immediately here, whereas Unity applies MovePosition during the next
        /// physics step.
        /// </summary>
        public void MovePosition(Vector2 p) => position = p;
    }

    public class Collider2D : Component
    {
        public Vector2 size = new(1, 1);
        internal HashSet<Collider2D> touching = new();
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    /// <summary>The objects that exist, and Unity's player loop over them.</summary>
    public static class Scene
    {
        public static List<GameObject> Objects = new();

        static IEnumerable<Component> Live()
        {
            foreach (var g in Objects.ToList())
                foreach (var c in g.components.ToList())
                    if (Objects.Contains(g)) yield return c;
        }

        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            foreach (var c in Live()) if (!c.started) { c.started = true; c.Send("Start"); }
            foreach (var c in Live()) c.Send("FixedUpdate");
            var cs = Live().OfType<Collider2D>().ToList();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider2D a = cs[i], b = cs[j];
                    Vector2 p = a.gameObject.position, q = b.gameObject.position;
                    // Any two overlapping boxes get trigger messages in this stub, while Unity
                    // needs a trigger collider and a Rigidbody2D.
                    if (Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y)
                        a.touching.Remove(b);
                    else
                    {
                        if (a.touching.Add(b)) Tell(a, b, "OnTriggerEnter2D");
                        Tell(a, b, "OnTriggerStay2D");
                    }
                }
            foreach (var c in Live()) c.Send("Update");
        }

        static void Tell(Collider2D a, Collider2D b, string message)
        {
            foreach (var (x, y) in new[] { (a, b), (b, a) })
                foreach (var c in x.gameObject.components.ToList())
                    if (Objects.Contains(x.gameObject)) c.Send(message, y);
        }
    }
}
