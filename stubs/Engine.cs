// Stand-in for the Unity engine's player loop and scene loading (UnityEngine, UnityEngine.SceneManagement):
// the host registers the build list, boots, and runs frames; the engine calls Awake, Start, Update, tweens,
// Invoke timers and coroutines, and loads a scene at the end of the frame in which it was asked for.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> timers = new List<Coroutine>();
        internal static readonly List<string> sceneNames = new List<string>();
        static readonly List<Action> builders = new List<Action>();
        internal static int activeScene, pendingScene = -1;
        static bool awakeAtOnce;
        public static bool quit;

        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // host: the next scene of the build list, and the code that builds it
        public static void AddScene(string name, Action build)
        {
            sceneNames.Add(name);
            builders.Add(build);
        }

        // host: a fresh start on a new device: build index 0, then every [RuntimeInitializeOnLoadMethod]
        public static void Boot()
        {
            foreach (var go in objects) go.Kill();
            objects.Clear();
            behaviours.Clear();
            timers.Clear();
            DG.Tweening.Tween.running.Clear();
            AndroidJavaObject.calls.Clear();
            PlayerPrefs.ints.Clear();
            Input.Clear();
            Time.time = 0;
            quit = false;
            Load(0);
            var stubs = typeof(Engine).Assembly.GetName().Name;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (assembly.GetReferencedAssemblies().Any(a => a.Name == stubs))
                    foreach (var type in assembly.GetTypes())
                        foreach (var m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                            if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))) m.Invoke(null, null);
        }

        // host: one frame; false once the application has quit
        public static bool Frame()
        {
            if (quit) return false;
            foreach (var b in behaviours.ToArray())
            {
                if (!Live(b) || b.started) continue;
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in behaviours.ToArray()) if (Live(b) && b.started) Send(b, "Update");
            DG.Tweening.Tween.StepAll(Time.deltaTime);
            foreach (var c in timers.ToArray())
            {
                if (!timers.Contains(c) || c.due > Time.time) continue;
                if (c.owner.destroyed) timers.Remove(c);
                else if (c.routine != null) Step(c);
                else
                {
                    timers.Remove(c);
                    Send(c.owner, c.method);
                }
            }
            Time.time += Time.deltaTime;
            Input.Clear();
            if (pendingScene >= 0) Load(pendingScene);
            return !quit;
        }

        // host: frames for that long, or until the application quits
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && Frame(); i++) { }
        }

        static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        static void Load(int index)
        {
            pendingScene = -1;
            foreach (var go in objects.ToArray()) if (!go.transform.parent && !go.kept) Object.Destroy(go);
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            activeScene = index;
            awakeAtOnce = false;
            builders[index]();
            awakeAtOnce = true;
            foreach (var b in behaviours.ToArray()) Awake(b);
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (!awakeAtOnce || b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        internal static void Forget(GameObject go)
        {
            objects.Remove(go);
            foreach (var c in go.components) if (c is MonoBehaviour b) behaviours.Remove(b);
            foreach (var t in go.transform.children) Forget(t.gameObject);
        }

        // runs a coroutine to its next yield
        internal static void Step(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more) timers.Remove(c);
            else c.due = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        internal static void Send(Component target, string method, object arg = null)
        {
            var m = target.GetType().GetMethod(method, AnyInstance);
            if (m != null) Guard(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }));
        }

        // an exception thrown from a script is logged and the frame goes on, as in the engine
        static void Guard(Action call)
        {
            try
            {
                call();
            }
            catch (Exception e)
            {
                var error = e is TargetInvocationException t ? t.InnerException : e;
                Console.WriteLine("error: " + error.GetType().Name + ": " + error.Message + "\n" + error.StackTrace?.Split('\n')[0]);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) =>
            Engine.pendingScene = sceneBuildIndex < Engine.sceneNames.Count ? sceneBuildIndex : -1;

        public static void LoadScene(string sceneName) => Engine.pendingScene = Engine.sceneNames.IndexOf(sceneName);

        public static Scene GetActiveScene() =>
            new Scene { name = Engine.sceneNames[Engine.activeScene], buildIndex = Engine.activeScene };
    }
}
