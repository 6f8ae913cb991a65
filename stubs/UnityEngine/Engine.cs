// Stand-in for the Unity engine's player loop: it wakes objects, sends the script messages,
// runs coroutines, Invoke timers and Destroy, and closes the program as Unity does on quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const int DontDestroy = -1, Asset = -2;
        /// <summary>
        /// Every frame moves the clock on by exactly 0.02 s and FixedUpdate uses the same step,
        /// unlike Unity, where a frame's time is measured.
        /// </summary>
        internal const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building, quitting, closed;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
        static readonly List<(float due, bool scaled, Object owner, Action action, string name)> timers = new List<(float, bool, Object, Action, string)>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;

        internal static void Reset(string prefsPath)
        {
            objects.Clear();
            routines.Clear();
            timers.Clear();
            doomed.Clear();
            SceneManager.buildSettings.Clear();
            SceneManager.loading.Clear();
            building = quitting = closed = false;
            Time.time = Time.unscaledTime = Time.fixedTime = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.touches = new Touch[0];
            Input.keyUp = KeyCode.None;
            Advertisements.Advertisement.Reset();
            PlayerPrefs.Open(prefsPath);
        }

        // Brings each behaviour of the object and its children in line with its active state:
        // Awake once, then OnEnable or OnDisable on each change.
        internal static void Sync(GameObject go)
        {
            if (building || go.scene == Asset)
            {
                return;
            }
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
            {
                if (go.activeInHierarchy && !b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                bool want = go.activeInHierarchy && b.enabled;
                if (want != b.on)
                {
                    b.on = want;
                    Send(b, want ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Sync(child.gameObject);
            }
        }

        // Calls a script's message or named method, private ones too; an exception is logged as
        // Unity's console logs it, and the loop goes on.
        internal static object Send(Behaviour b, string name)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                }
                methods[(b.GetType(), name)] = m;
            }
            return m == null ? null : Call(() => m.Invoke(b, null));
        }

        internal static object Call(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                // Only the exception's type and message are printed; Unity's console also shows
                // the stack trace.
                Console.WriteLine(cause.GetType().Name + ": " + cause.Message);
                return null;
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine != null && (bool)(Call(() => routine.MoveNext()) ?? false))
            {
                routines.Add((owner, routine, frameCount));
            }
        }

        internal static void After(float seconds, bool scaled, Object owner, Action action, string name = null)
        {
            timers.Add(((scaled ? Time.time : Time.unscaledTime) + seconds, scaled, owner, action, name));
        }

        internal static void Cancel(Object owner, string name) => timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && t.name == name);

        // The scripts destroy whole objects only.
        internal static void Destroy(Object obj)
        {
            // A component passed here throws InvalidCastException, unlike Unity's Destroy, which
            // removes just that component.
            doomed.Add((GameObject)obj);
        }

        internal static void Kill(GameObject go)
        {
            // Behaviours get OnDisable through Sync but no OnDestroy, which Unity sends.
            go.destroyed = true;
            Sync(go);
            foreach (GameObject g in Tree(go))
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
            go.transform.SetParent(null);
        }

        static IEnumerable<GameObject> Tree(GameObject go) => new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));

        // A copy of the object with its components, their field values and its children; an
        // active copy is woken at once.
        internal static GameObject Instantiate(GameObject original)
        {
            GameObject copy = Copy(original);
            copy.name = original.name + "(Clone)";
            Sync(copy);
            return copy;
        }

        static GameObject Copy(GameObject original)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = original.transform.position;
            // Components are shallow copies, so a field that points at the original or one of its
            // children still points there, unlike Unity, which redirects such references to the
            // copy; the transform's forward and localScale start at their defaults rather than the
            // original's.
            copy.components.AddRange(original.components.Select(c => c.CopyTo(copy)));
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject).transform.SetParent(copy.transform);
            }
            return copy;
        }

        internal static void MakeAsset(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                g.scene = Asset;
                objects.Remove(g);
            }
        }

        static IEnumerable<Behaviour> Live(bool started = true) =>
            objects.ToArray().SelectMany(g => g.components.OfType<Behaviour>().ToArray()).Where(b => b.on && b.started == started);

        // One frame: Start, FixedUpdate on its own clock, Update, coroutines, timers, LateUpdate,
        // then Destroy, scene loading and quitting.
        internal static void Frame()
        {
            frameCount++;
            foreach (Behaviour b in Live(false))
            {
                if (b.on && !b.started)
                {
                    b.started = true;
                    if (Send(b, "Start") is IEnumerator routine)
                    {
                        Run((MonoBehaviour)b, routine);
                    }
                }
            }
            Time.unscaledTime += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            while (Time.fixedTime + FrameTime <= Time.time + 0.0001f)
            {
                Time.fixedTime += FrameTime;
                Message("FixedUpdate");
            }
            Message("Update");
            foreach (var r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (r.frame != frameCount && !Waiting(r.routine.Current) && !(bool)(Call(() => r.routine.MoveNext()) ?? false))
                {
                    routines.Remove(r);
                }
            }
            foreach (var t in timers.Where(t => t.due <= (t.scaled ? Time.time : Time.unscaledTime)).ToArray())
            {
                timers.Remove(t);
                if (t.owner || ReferenceEquals(t.owner, null))
                {
                    Call(() => { t.action(); return null; });
                }
            }
            Message("LateUpdate");
            foreach (GameObject go in doomed.ToArray())
            {
                Kill(go);
            }
            doomed.Clear();
            SceneManager.Step();
            if (quitting && !closed)
            {
                Close();
            }
        }

        static void Message(string name)
        {
            foreach (Behaviour b in Live())
            {
                if (b.on)
                {
                    Send(b, name);
                }
            }
        }

        static bool Waiting(object current) => current is AsyncOperation op && !op.isDone;

        // Closes the program as Unity does: every loaded object is disabled, PlayerPrefs are saved.
        internal static void Close()
        {
            // No OnApplicationQuit is sent before objects are disabled, unlike Unity.
            closed = quitting = true;
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToArray())
            {
                Kill(go);
            }
            PlayerPrefs.Save();
            Console.WriteLine("Application quit");
        }
    }
}
