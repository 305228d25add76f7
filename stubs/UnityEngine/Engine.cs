// Stand-in for the Unity player loop: loads the host's scenes, wakes objects, sends messages by name and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double wake;
            public int frame;
        }

        const double Tolerance = 1e-4;
        public static float frameTime = 1 / 30f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static double time;
        static int frame;
        static bool loading;

        public static IReadOnlyList<GameObject> all => objects;

        internal static List<GameObject> Live()
        {
            return objects.Where(g => g.activeInHierarchy).ToList();
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = frameTime * Time.timeScale;
            Broadcast("Start");
            if (Time.deltaTime > 0)
            {
                // FixedUpdate runs once per frame here; Unity runs it at its fixed timestep, so
                // zero or several times per frame.
                Broadcast("FixedUpdate");
            }
            Broadcast("Update");
            Broadcast("LateUpdate");
            time += Time.deltaTime;
            foreach (var invoke in invokes.Where(i => i.due <= time + Tolerance).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner)
                {
                    Call(invoke.owner, invoke.method);
                }
            }
            // Coroutines resume after LateUpdate and Invoke calls here, whereas Unity resumes
            // yield null and WaitForSeconds after Update, before LateUpdate.
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frame && routine.wake <= time + Tolerance)
                {
                    Step(routine);
                }
            }
            GUI.drawn.Clear();
            // Called once per frame here; Unity calls OnGUI once per GUI event, so at least for
            // layout and repaint.
            Broadcast("OnGUI");
            foreach (Object o in destroying.ToList())
            {
                if (o is Component c)
                {
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
                else
                {
                    Remove((GameObject)o);
                }
            }
            destroying.Clear();
            if (SceneManager.pending >= 0)
            {
                Load(SceneManager.pending);
            }
            Input.keysDown.Clear();
            Input.mouseButtonsDown.Clear();
        }

        public static void Send(GameObject go, string message, object arg = null)
        {
            object[] args = arg == null ? new object[0] : new[] { arg };
            bool received = false;
            // NavMeshAgent is a MonoBehaviour only in this stub; in Unity it is a built-in
            // Behaviour that SendMessage never reaches.
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>().Where(c => !(c is AI.NavMeshAgent)))
            {
                received |= Call(b, message, args) || args.Length > 0 && Call(b, message);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + message + " has no receiver on " + go.name);
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in Live().SelectMany(g => g.GetComponents<MonoBehaviour>()))
            {
                if (b.enabled && b.awoken && b.gameObject.activeInHierarchy)
                {
                    if (!b.started)
                    {
                        b.started = true;
                        Call(b, "Start");
                    }
                    if (message != "Start")
                    {
                        Call(b, message);
                    }
                }
            }
        }

        static bool Call(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = key.Item1; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                methods[key] = method;
            }
            if (method == null)
            {
                return false;
            }
            try
            {
                ParameterInfo[] parameters = method.GetParameters();
                object[] values = args.Select((a, i) => a == null || parameters[i].ParameterType.IsInstanceOfType(a)
                    ? a : Convert.ChangeType(a, parameters[i].ParameterType)).ToArray();
                if (method.Invoke(b, values) is IEnumerator steps)
                {
                    Routine routine = new Routine { owner = b, steps = steps };
                    routines.Add(routine);
                    Step(routine);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
            }
            return true;
        }

        static void Step(Routine routine)
        {
            try
            {
                if (routine.steps.MoveNext())
                {
                    routine.frame = frame;
                    routine.wake = routine.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
                    return;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            routines.Remove(routine);
        }

        internal static void Activate(GameObject go, bool on)
        {
            if (loading)
            {
                return;
            }
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
            {
                if (on && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.enabled && b.awoken)
                {
                    Call(b, on ? "OnEnable" : "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject, on);
                }
            }
        }

        internal static void Enable(Behaviour b, bool on)
        {
            if (b is AudioSource source && !on)
            {
                source.Stop();
            }
            if (b is MonoBehaviour m && m.awoken && m.gameObject.activeInHierarchy)
            {
                Call(m, on ? "OnEnable" : "OnDisable");
            }
        }

        static void Load(int index)
        {
            SceneManager.pending = -1;
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            Application.loadedLevel = index;
            loading = true;
            SceneManager.scenes[index].build();
            loading = false;
            foreach (GameObject g in objects.ToList())
            {
                foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                {
                    if (!b.awoken && g.activeInHierarchy)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                        if (b.enabled)
                        {
                            Call(b, "OnEnable");
                        }
                    }
                }
            }
        }

        static void Remove(GameObject g)
        {
            objects.Remove(g);
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            g.transform.children.ToList().ForEach(child => Remove(child.gameObject));
            g.transform.parent = null;
        }
    }
}
