// Stand-in for Unity's player loop and scene loading (the engine is not here). One Frame call runs one
// frame in Unity's order; a scene is made by the builder registered under its name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Stand-in only: what Unity itself runs each frame.</summary>
    public static class PlayerLoop
    {
        internal class Routine
        {
            public IEnumerator body;
            public double wakeAt;
            public int steppedIn;
        }

        internal class Contact
        {
            public GameObject trigger;
            public Collider other;
            public float left;
            public bool entered;
        }

        internal static double clock;
        static int frame;
        internal static readonly List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Action> later = new List<Action>();

        /// <summary>Runs one frame that lasts the seconds given (scaled by Time.timeScale).</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            var answers = later.ToList();
            later.Clear();
            answers.ForEach(a => a());

            var scripts = Scripts();
            foreach (var s in scripts.Where(s => !s.awoken && s.gameObject.activeInHierarchy))
            {
                s.awoken = true;
                s.Call("Awake", new object[0]);
            }
            foreach (var s in scripts.Where(s => !s.started && s.enabled && s.gameObject.activeInHierarchy))
            {
                s.started = true;
                s.Call("Start", new object[0]);
            }
            if (Time.timeScale != 0)
            {
                Call("FixedUpdate");
                Physics.Step();
            }
            Call("Update");

            foreach (var due in invokes.Where(i => i.due <= clock).ToList())
            {
                invokes.Remove(due);
                due.script.Call(due.method, new object[0]);
            }
            foreach (var routine in routines.Where(r => r.steppedIn < frame && r.wakeAt <= clock).ToList())
            {
                Step(routine);
            }
            Input.Release();
            SceneManagement.SceneManager.LoadAsked();
        }

        /// <summary>Runs frames for the seconds given, at the rate given.</summary>
        public static void Run(float seconds, float fps = 60f)
        {
            for (int i = Mathf.RoundToInt(seconds * fps); i > 0 && !Application.quit; i--)
            {
                Frame(1f / fps);
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return GameObject.Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Call(string method)
        {
            foreach (var s in Scripts().Where(s => s.started && s.enabled && s.gameObject.activeInHierarchy))
            {
                s.Call(method, new object[0]);
            }
        }

        internal static void Step(Routine routine)
        {
            routine.steppedIn = frame;
            routines.Remove(routine);
            if (routine.body == null || !routine.body.MoveNext()) return;
            var wait = routine.body.Current as WaitForSeconds;
            routine.wakeAt = wait == null ? 0 : clock + wait.seconds;
            routines.Add(routine);
        }

        /// <summary>An outside service's answer, delivered at the start of the next frame.</summary>
        internal static void Later(Action answer)
        {
            later.Add(answer);
        }

        internal static void Clear()
        {
            invokes.Clear();
            routines.Clear();
            Physics.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Stand-in only: the loaded scene's objects, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string asked;
        static AsyncOperation askedLoad;

        /// <summary>Stand-in only: what makes the scene's objects, as a scene file would.</summary>
        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        /// <summary>Stand-in only: the old scene's objects go and the builder makes the new ones.</summary>
        public static void LoadScene(string sceneName)
        {
            objects.Clear();
            PlayerLoop.Clear();
            Console.WriteLine("scene " + sceneName);
            builders[sceneName]();
        }

        internal static AsyncOperation LoadAsync(string sceneName)
        {
            asked = sceneName;
            return askedLoad = new AsyncOperation();
        }

        internal static void LoadAsked()
        {
            if (asked == null) return;
            LoadScene(asked);
            asked = null;
            askedLoad.isDone = true;
            askedLoad.progress = 1f;
        }
    }
}
