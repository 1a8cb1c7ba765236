// Stand-in for the Unity engine, not Unity's code: the player loop that sends the scripts'
// messages, runs their coroutines on game time and loads scenes. The host registers the scenes'
// builders, runs frames and presses keys here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
            public int frame;
        }

        /// <summary>Each scene's builder, by the name that the scripts load.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>Every object of the scene, active or not.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static double now;
        internal static string pendingScene;
        internal static KeyCode? keyDown;
        static KeyCode? keyPressed;
        static int frame;
        static bool loading;

        /// <summary>A fresh start: no objects, no coroutines, game time 0 at scale 1.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            now = frame = 0;
            Time.timeScale = 1;
            pendingScene = null;
            keyPressed = keyDown = null;
            quit = false;
        }

        public static void PressKey(KeyCode key) => keyPressed = key;

        /// <summary>Runs a host command; a scene that it loads is loaded at its end.</summary>
        public static void Do(Action command)
        {
            Safe(command);
            LoadPendingScene();
        }

        /// <summary>Runs the frames of that many seconds, 50 a second.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 50) && !quit; i++)
            {
                frame++;
                now += 0.02 * Time.timeScale;
                keyDown = keyPressed;
                keyPressed = null;
                SendToAll("Start");
                SendToAll("Update");
                SendToAll("FixedUpdate");
                foreach (var routine in routines.ToList())
                    if (routines.Contains(routine) && frame > routine.frame && now + 1e-9 >= routine.resumeAt) Step(routine);
                SendToAll("LateUpdate");
                keyDown = null;
                LoadPendingScene();
            }
        }

        /// <summary>Start goes to the components of active objects that have not started, the other
        /// messages to those that have.</summary>
        static void SendToAll(string message)
        {
            foreach (var component in objects.SelectMany(o => o.components).ToList())
            {
                if (!component.gameObject.activeSelf || !objects.Contains(component.gameObject)) continue;
                if (component.started == (message == "Start")) continue;
                component.started = true;
                Send(component, message);
            }
        }

        static void LoadPendingScene()
        {
            if (pendingScene == null) return;
            var name = pendingScene;
            pendingScene = null;
            foreach (var o in objects.Where(o => !o.kept).ToList()) Object.Destroy(o);
            loading = true;
            Safe(() => scenes[name]());
            loading = false;
            Console.WriteLine("scene: " + name);
            foreach (var o in objects.ToList()) if (o.activeSelf) Awaken(o);
        }

        /// <summary>Awake goes once to each component of an object that is active, after the scene
        /// that is loading has been built.</summary>
        internal static void Awaken(GameObject o)
        {
            if (loading) return;
            foreach (var component in o.components.Where(c => !c.awoken).ToList())
            {
                component.awoken = true;
                Send(component, "Awake");
            }
        }

        internal static void Send(Component component, string message, params object[] args)
        {
            var method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) Safe(() => method.Invoke(component, args));
        }

        /// <summary>Runs a coroutine to its first yield at once.</summary>
        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            bool more = false;
            Safe(() => more = routine.steps.MoveNext());
            if (!more) routines.Remove(routine);
            routine.frame = frame;
            routine.resumeAt = now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
        }

        /// <summary>An exception is printed, as Unity's console does, and the game goes on.</summary>
        static void Safe(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Console.WriteLine($"error: {e.GetType().Name}: {e.Message}");
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the current frame or host command.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
