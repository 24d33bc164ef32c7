// Stand-in for the Unity engine (UnityEngine): the frame loop (Engine), Time, Input, coroutines, scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // The root objects of the active scene.
        internal static List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<(Object obj, double due)> delayedDestroy = new List<(Object, double)>();
        internal static int frameCount;
        internal static double preciseTime;

        public static bool QuitRequested { get; set; }

        // Each step of the path names a child; NAME#N names the N-th child of that name (1-based).
        public static GameObject Find(string path)
        {
            Transform found = null;
            foreach (string step in path.Split('/'))
            {
                string name = step;
                int n = 1;
                int hash = step.LastIndexOf('#');
                if (hash > 0 && int.TryParse(step.Substring(hash + 1), out int number))
                {
                    name = step.Substring(0, hash);
                    n = number;
                }
                IEnumerable<Transform> candidates = found == null ? roots.Select(r => r.transform) : found.children;
                found = candidates.Where(t => t.name == name).Skip(n - 1).FirstOrDefault();
                if (found == null) return null;
            }
            return found.gameObject;
        }

        public static void Frame(float deltaTime = 1f / 30f, KeyCode key = KeyCode.None)
        {
            frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            preciseTime += Time.deltaTime;
            Time.time = (float)preciseTime;
            Input.key = key;

            behaviours.RemoveAll(b => b.destroyed);
            Behaviour[] snapshot = behaviours.ToArray();
            foreach (Behaviour b in snapshot)
            {
                if (b is MonoBehaviour && b.live && !b.started)
                {
                    b.started = true;
                    Messages.Call(b, "Start");
                }
            }
            foreach (Behaviour b in snapshot)
            {
                // Only Start and Update are sent in this stub; Unity also calls LateUpdate every
                // frame and FixedUpdate on its fixed timestep.
                if (b is MonoBehaviour && b.live && b.started) Messages.Call(b, "Update");
            }

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && co.Ready()) co.Step();
            }
            coroutines.RemoveAll(co => co.done);

            DG.Tweening.DOTween.Advance(Time.deltaTime);
            Animation.AdvanceAll(Time.deltaTime);
            ProcessDestroys();
            SceneManager.AdvanceLoads();
            Input.key = KeyCode.None;
        }

        public static void Reset()
        {
            DestroyScene();
            pendingDestroy.Clear();
            delayedDestroy.Clear();
            behaviours.Clear();
            coroutines.Clear();
            DG.Tweening.DOTween.Clear();
            Animation.playing.Clear();
            SceneManager.Clear();
            roots = new List<GameObject>();
            frameCount = 0;
            preciseTime = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Input.key = KeyCode.None;
            PlayerPrefs.Unload();
            QuitRequested = false;
        }

        // Runs the lifecycle of go and its children after an activation change.
        internal static void Refresh(GameObject go)
        {
            bool active = go.activeInHierarchy;
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b) b.UpdateState();
                if (!active && c is MonoBehaviour mb) mb.StopAllCoroutines();
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void DestroyScene()
        {
            foreach (GameObject root in roots.ToArray()) DestroyNow(root);
        }

        static void ProcessDestroys()
        {
            foreach ((Object obj, double due) d in delayedDestroy.ToArray())
            {
                if (d.due > preciseTime + 1e-6) continue;
                delayedDestroy.Remove(d);
                pendingDestroy.Add(d.obj);
            }
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.dying) return;
                go.dying = true;
                Refresh(go);
                Transform t = go.transform;
                if (t.parentTransform != null) t.parentTransform.children.Remove(t);
                else roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                if (c is Transform) return;
                if (c is Behaviour b)
                {
                    b.dying = true;
                    b.UpdateState();
                    if (b is MonoBehaviour mb) mb.StopAllCoroutines();
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        None = 0,
        Space = 32,
        Escape = 27,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        internal static KeyCode key;

        public static bool GetKeyDown(KeyCode k) { return k != KeyCode.None && k == key; }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        readonly List<Coroutine> waiters = new List<Coroutine>();
        internal bool done;
        object waitFor;
        int resumeFrame;
        double resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready()
        {
            if (waitFor is Coroutine other) return other.done;
            if (waitFor is AsyncOperation op) return op.isDone;
            return Engine.frameCount >= resumeFrame && Engine.preciseTime + 1e-6 >= resumeTime;
        }

        // Runs the routine (and nested routines) to their next yield.
        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    // As in Unity, the exception is logged and the coroutine ends.
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count > 0) continue;
                    done = true;
                    foreach (Coroutine waiter in waiters)
                    {
                        if (!waiter.done) waiter.Step();
                    }
                    return;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitFor = yielded;
                if (yielded is Coroutine other && !other.done) other.waiters.Add(this);
                resumeFrame = Engine.frameCount + 1;
                resumeTime = yielded is WaitForSeconds w ? Engine.preciseTime + w.seconds : 0;
                return;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        internal int steps;

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
        internal static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
    }

    public static class Application
    {
        public static string dataPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");

        public static string persistentDataPath { get; set; } = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityGame");

        public static void Quit()
        {
            // Only raises QuitRequested and nothing stops running, unlike a Unity player, which
            // shuts down.
            Engine.QuitRequested = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 720 by 1280 in this stub, whereas Unity reports the real screen or window size
        /// in pixels.
        /// </summary>
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

        public static void RegisterScene(string name, Action build)
        {
            builders[name] = build;
        }

        public static void LoadScene(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            // The old scene is destroyed and the new one built at once, inside this call, whereas
            // Unity finishes a LoadScene in the next frame.
            Activate(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation { sceneName = sceneName };
            loads.Add(op);
            return op;
        }

        static void Activate(string sceneName)
        {
            Engine.DestroyScene();
            Engine.roots = new List<GameObject>();
            builders[sceneName]();
        }

        // Called at the end of each frame: loading progresses, then activates once allowed.
        internal static void AdvanceLoads()
        {
            foreach (AsyncOperation op in loads.ToArray())
            {
                // Loading always takes nine frames here, with progress rising 0.1 a frame to 0.9.
                // In Unity the time depends on the scene, though progress there also holds at 0.9
                // until allowSceneActivation is true.
                if (op.steps < 9)
                {
                    op.steps++;
                    op.progress = op.steps == 9 ? 0.9f : op.steps * 0.1f;
                }
                if (op.steps >= 9 && op.allowSceneActivation)
                {
                    loads.Remove(op);
                    Activate(op.sceneName);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        internal static void Clear()
        {
            builders.Clear();
            loads.Clear();
        }
    }
}
