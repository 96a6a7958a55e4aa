// Stand-in for the Unity engine, not the engine itself: the host's side of it. The host registers
// the build order, loads a level, sets the click and touches of a frame, runs frames and reads
// what the OnGUI pass drew.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static int? pending;

        /// <summary>The objects of the current scene, active or not.</summary>
        public static List<GameObject> objects = new List<GameObject>();
        /// <summary>The click that the next OnGUI pass sees, in GUI points (origin top left).</summary>
        public static Vector2? click;
        /// <summary>The touches of the next frame, in screen points (origin bottom left).</summary>
        public static readonly List<Vector2> touches = new List<Vector2>();
        /// <summary>What the last OnGUI pass drew.</summary>
        public static readonly List<Drawn> drawn = new List<Drawn>();

        /// <summary>Adds the next level of the build order; build creates its objects.</summary>
        public static void AddLevel(string name, Action build) => levels.Add((name, build));

        /// <summary>Replaces the scene with the level at once, dropping its objects and pending invokes.</summary>
        public static void Load(int index)
        {
            objects = new List<GameObject>();
            invokes.Clear();
            pending = null;
            Application.loadedLevel = index;
            Console.WriteLine($"Level {index} {levels[index].name} loaded");
            levels[index].build();
        }

        /// <summary>Runs one frame of dt seconds: Start, Update, due invokes, one OnGUI pass, then a level asked for.</summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt * Time.timeScale;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                Call(behaviour, "Update");
            for (int i = 0; i < invokes.Count; i++)
                invokes[i] = (invokes[i].target, invokes[i].method, invokes[i].time - Time.deltaTime);
            foreach (var due in invokes.Where(i => i.time <= 0).ToList())
            {
                invokes.Remove(due);
                Call(due.target, due.method);
            }
            drawn.Clear();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                GUI.color = new Color(1, 1, 1, 1);
                GUI.skin = null;
                Call(behaviour, "OnGUI");
            }
            click = null;
            touches.Clear();
            if (pending is int level)
                Load(level);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Calls a script's method if it has one; what the script throws is printed and the frame goes on.</summary>
        internal static void Call(MonoBehaviour target, string method, object value = null)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            try
            {
                info?.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (Exception e)
            {
                Exception cause = (e as TargetInvocationException)?.InnerException ?? e;
                Console.WriteLine($"{cause.GetType().Name} in {target.GetType().Name}.{method}: {cause.Message}");
            }
        }
    }
}
