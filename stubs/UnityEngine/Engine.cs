// Stand-in for the Unity engine: the scene and its frame loop, driven by the caller, with time, input,
// random numbers and 2D physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
        internal static int frame;

        /// <summary>An empty scene at time 0, with no key held.</summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            touching.Clear();
            Input.held.Clear();
            Input.mousePosition = default;
            frame = 0;
        }

        internal static List<T> InScene<T>() where T : Component => objects.SelectMany(o => o.components.OfType<T>()).ToList();

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Step); n > 0; n--) Frame();
        }

        /// <summary>
        /// Start for scripts not yet started, FixedUpdate, physics, Update, coroutines that are due, then objects
        /// destroyed this frame leave the scene.
        /// </summary>
        public static void Frame()
        {
            foreach (var script in InScene<MonoBehaviour>().Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            SendAll("FixedUpdate");
            foreach (var body in InScene<Rigidbody2D>()) body.transform.position += (Vector3)(body.velocity * Step);
            Triggers();
            SendAll("Update");
            foreach (var coroutine in coroutines.ToList())
                if (!coroutine.done && coroutine.frame < frame && Time.time >= coroutine.due - 1e-4f) coroutine.Step();
            foreach (var gone in objects.Where(o => o.destroying).ToList())
            {
                gone.removed = true;
                objects.Remove(gone);
            }
            coroutines.RemoveAll(c => c.done || c.owner.Gone);
            touching.RemoveWhere(pair => pair.Item1.Gone || pair.Item2.Gone);
            frame++;
        }

        static void SendAll(string message)
        {
            foreach (var script in InScene<MonoBehaviour>().Where(s => s.started)) Send(script, message);
        }

        static void Send(MonoBehaviour script, string message, params object[] args) =>
            script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);

        /// <summary>Enter when two colliders start to overlap, Stay while they do, Exit when they part; each side is told.</summary>
        static void Triggers()
        {
            var colliders = InScene<CircleCollider2D>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    bool now = (pair.Item1.transform.position - pair.Item2.transform.position).magnitude <= pair.Item1.Reach + pair.Item2.Reach;
                    bool was = now ? !touching.Add(pair) : touching.Remove(pair);
                    string message = now ? (was ? "OnTriggerStay2D" : "OnTriggerEnter2D") : was ? "OnTriggerExit2D" : null;
                    if (message == null) continue;
                    Tell(pair.Item1, message, pair.Item2);
                    Tell(pair.Item2, message, pair.Item1);
                }
        }

        static void Tell(Collider2D to, string message, Collider2D other)
        {
            foreach (var script in to.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, message, other);
        }
    }

    public static class Time
    {
        public static float time => Engine.frame * Engine.Step;
        public static float deltaTime => Engine.Step;
    }

    public enum KeyCode { E }

    /// <summary>The mouse position and held keys are set by the program that runs the frames.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key);
            else held.Remove(key);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct RaycastHit2D
    {
        public Transform transform { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>A hit for every collider in the scene that overlaps the circle; the direction is not followed.</summary>
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction) =>
            Engine.InScene<CircleCollider2D>().Where(c => (c.transform.position - origin).magnitude <= radius + c.Reach)
                .Select(c => new RaycastHit2D { transform = c.transform }).ToArray();
    }
}
