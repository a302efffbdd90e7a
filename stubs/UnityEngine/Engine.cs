// Stand-in for Unity's engine (UnityEngine): the player loop (Engine, the host's handle; not a Unity type), Time, and the lifecycle messages, Invoke and Destroy scheduling behind them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the game in 10 ms frames. Engine.Step runs one frame: pending Starts, due Invokes (in
    /// due-time order), Update on enabled behaviours of active objects, 2D trigger enter/exit, due
    /// Destroys, then a scene load asked for during the frame. Messages (Awake, OnEnable, Start,
    /// Update, OnDisable, OnDestroy, OnApplicationPause, OnTriggerEnter2D/Exit2D) are found by name
    /// on the runtime type or a base, any visibility, with or without their one parameter; an
    /// exception thrown inside one is printed and the loop goes on, as Unity logs it.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly 10 ms of game time, however long it takes to run, unlike
        /// Unity, where Time.deltaTime measures the real frame time.
        /// </summary>
        internal const float FrameTime = 0.01f;
        const double Eps = 1e-4;
        internal static long frame;
        internal static double now;
        static bool inStep;
        static Action sceneLoad;
        static long lastSeq;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Behaviour> starts = new List<Behaviour>();
        static readonly List<Call> invokes = new List<Call>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<Action> later = new List<Action>();

        /// <summary>For the SDK stand-ins: runs the action at the start of the next frame (an ad that plays, then closes).</summary>
        internal static void Later(Action action)
        {
            later.Add(action);
        }

        sealed class Call
        {
            public MonoBehaviour target;
            public string name;
            public double due, rate;
            public long seq;
            public bool gone;
        }

        /// <summary>Runs ceil(seconds / 0.01) frames.</summary>
        public static void Run(float seconds)
        {
            long frames = (long)Math.Ceiling(Math.Round(seconds / (double)FrameTime, 3));
            for (long i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            if (inStep) return;
            inStep = true;
            try
            {
                frame++;
                now = frame * 0.01;
                RunStarts();
                Action[] due = later.ToArray();
                later.Clear();
                foreach (Action a in due)
                {
                    try { a(); }
                    catch (Exception e) { Debug.LogException(e); }
                }
                RunInvokes();
                foreach (Behaviour b in behaviours.ToArray())
                    if (b.started && b.enState && !b.destroyed) Send(b, b.msgs.Update);
                Triggers.Step();
                RunDestroys();
            }
            finally
            {
                inStep = false;
            }
            if (sceneLoad != null)
            {
                Action build = sceneLoad;
                sceneLoad = null;
                DestroyAll();
                build();
            }
        }

        /// <summary>Destroys every object at once (OnDisable/OnDestroy run), drops pending invokes, Time.time back to 0, input released. PlayerPrefs stay.</summary>
        public static void Reset()
        {
            sceneLoad = null;
            DestroyAll();
            invokes.Clear();
            destroys.Clear();
            starts.Clear();
            later.Clear();
            Triggers.Clear();
            frame = 0;
            now = 0;
            Input.Release();
        }

        /// <summary>OnApplicationPause(paused) on every enabled behaviour of every active object.</summary>
        public static void SendApplicationPause(bool paused)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (b.enState && !b.destroyed) Send(b, b.msgs.OnApplicationPause, paused);
        }

        // ---- scenes

        internal static void LoadScene(Action build)
        {
            if (inStep)
            {
                sceneLoad = build;
                return;
            }
            DestroyAll();
            build();
        }

        static void DestroyAll()
        {
            for (int pass = 0; pass < 10 && objects.Count > 0; pass++)
                foreach (GameObject go in objects.ToArray())
                    if (!go.destroyed && go.transform.parentT is null) DestroyNow(go);
        }

        // ---- lifecycle

        internal static void Register(Component c)
        {
            if (c is Behaviour b)
            {
                b.msgs = Messages.For(b.GetType());
                behaviours.Add(b);
            }
            if (c is Collider2D collider) Triggers.colliders.Add(collider);
        }

        /// <summary>Brings go's subtree in line with its active state: Awake/OnEnable for what became active, OnDisable for what became inactive.</summary>
        internal static void Sync(GameObject go) => Sync(go, true);

        static void Sync(GameObject go, bool root)
        {
            if (go.destroyed) return;
            Transform p = go.transform.parentT;
            bool active = go.m_ActiveSelf && !go.dying && (p is null || p.go.activeH);
            if (active == go.activeH && !root) return;
            go.activeH = active;
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour b) SyncBehaviour(b);
            foreach (Transform child in go.transform.children.ToArray())
                Sync(child.go, false);
        }

        internal static void SyncBehaviour(Behaviour b)
        {
            GameObject go = b.go;
            if (b.destroyed || b.msgs == null || go is null) return;
            bool woke = false;
            if (go.activeH && !b.awoken)
            {
                b.awoken = woke = true;
                Send(b, b.msgs.Awake);
                if (b.destroyed) return;
            }
            bool want = go.activeH && b.m_Enabled && !b.dying;
            if (want && !b.enState)
            {
                b.enState = true;
                Send(b, b.msgs.OnEnable);
                if (!b.startQueued)
                {
                    b.startQueued = true;
                    starts.Add(b);
                }
            }
            else if (!want && b.enState)
            {
                b.enState = false;
                Send(b, b.msgs.OnDisable);
            }
            if (woke && b.enState) Send(b, b.msgs.OnApplicationPause, false);
        }

        static void RunStarts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (Behaviour b in starts.ToArray())
                {
                    if (b.destroyed) starts.Remove(b);
                    if (b.destroyed || !b.enState) continue;
                    starts.Remove(b);
                    b.started = again = true;
                    Send(b, b.msgs.Start);
                }
            }
        }

        internal static void Send(Behaviour b, Messages.Msg msg, object arg = null)
        {
            if (msg == null) return;
            try
            {
                msg.method.Invoke(b, msg.hasArg ? new[] { arg } : null);
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            }
        }

        // ---- Invoke

        internal static void AddInvoke(MonoBehaviour b, string name, float delay, float rate)
        {
            if (b.destroyed || b.go is null) return;
            invokes.Add(new Call { target = b, name = name, due = now + Math.Max(0f, delay), rate = rate, seq = ++lastSeq });
        }

        internal static void CancelInvoke(MonoBehaviour b, string name)
        {
            foreach (Call c in invokes)
                if (ReferenceEquals(c.target, b) && c.name == name) c.gone = true;
            invokes.RemoveAll(c => c.gone);
        }

        static readonly Dictionary<(Type, string), MethodInfo> invokeMethods = new Dictionary<(Type, string), MethodInfo>();

        static void RunInvokes()
        {
            List<Call> due = invokes.Where(c => c.due <= now + Eps).OrderBy(c => c.due).ThenBy(c => c.seq).ToList();
            foreach (Call c in due)
            {
                if (c.gone) continue;
                bool repeat = c.rate > 0 && !double.IsInfinity(c.rate) && !c.target.destroyed;
                if (repeat) c.due += c.rate;
                else
                {
                    c.gone = true;
                    invokes.Remove(c);
                }
                if (c.target.destroyed) continue;
                Type type = c.target.GetType();
                if (!invokeMethods.TryGetValue((type, c.name), out MethodInfo method))
                    invokeMethods[(type, c.name)] = method = Messages.Find(type, c.name, false)?.method;
                if (method == null) Debug.LogError("Trying to Invoke method: " + type.Name + "." + c.name + " couldn't be called.");
                else Send(c.target, new Messages.Msg(method, false));
            }
        }

        // ---- Destroy

        internal static void ScheduleDestroy(Object o, float t)
        {
            if (o is null || o.destroyed) return;
            destroys.Add(new KeyValuePair<Object, double>(o, now + Math.Max(0f, t)));
        }

        static void RunDestroys()
        {
            for (int i; (i = destroys.FindIndex(d => d.Value <= now + Eps)) >= 0;)
            {
                Object o = destroys[i].Key;
                destroys.RemoveAt(i);
                DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                go.dying = true;
                Sync(go);   // OnDisable through the tree
                var tree = new List<GameObject>();
                Collect(go, tree);
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour b && b.awoken && !b.destroyed) Send(b, b.msgs.OnDestroy);
                go.transform.parentT?.children.Remove(go.transform);
                go.transform.parentT = null;
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                }
            }
            else if (o is Transform t)
            {
                Debug.LogError("Can't destroy Transform component of '" + t.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
                return;
            }
            else if (o is Component c)
            {
                if (c is Behaviour b && b.msgs != null)
                {
                    b.dying = true;
                    SyncBehaviour(b);
                    if (b.awoken) Send(b, b.msgs.OnDestroy);
                }
                c.go?.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                o.destroyed = true;
                return;
            }
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            Triggers.colliders.RemoveAll(c => c.destroyed);
            starts.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(c => c.target.destroyed);
        }

        static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.go, into);
        }
    }

    /// <summary>The message methods of one behaviour type, looked up once.</summary>
    internal sealed class Messages
    {
        internal sealed class Msg
        {
            public readonly MethodInfo method;
            public readonly bool hasArg;
            public Msg(MethodInfo method, bool hasArg) { this.method = method; this.hasArg = hasArg; }
        }

        static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();
        public Msg Awake, OnEnable, Start, Update, OnDisable, OnDestroy, OnApplicationPause, OnTriggerEnter2D, OnTriggerExit2D;

        public static Messages For(Type type)
        {
            if (cache.TryGetValue(type, out Messages m)) return m;
            return cache[type] = new Messages
            {
                Awake = Find(type, "Awake", false),
                OnEnable = Find(type, "OnEnable", false),
                Start = Find(type, "Start", false),
                Update = Find(type, "Update", false),
                OnDisable = Find(type, "OnDisable", false),
                OnDestroy = Find(type, "OnDestroy", false),
                OnApplicationPause = Find(type, "OnApplicationPause", true),
                OnTriggerEnter2D = Find(type, "OnTriggerEnter2D", true),
                OnTriggerExit2D = Find(type, "OnTriggerExit2D", true),
            };
        }

        /// <summary>The most derived instance method of that name (any visibility) with no parameter, or one when allowed.</summary>
        public static Msg Find(Type type, string name, bool oneParameterAllowed)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    int n = m.GetParameters().Length;
                    if (n == 0 || (n == 1 && oneParameterAllowed)) return new Msg(m, n == 1);
                }
            return null;
        }
    }

    /// <summary>The Engine clock: 10 ms frames; time is the current frame's time.</summary>
    public static class Time
    {
        public static float time => (float)Engine.now;
        /// <summary>
        /// Always 0.01 here, since nothing is measured; in Unity Time.deltaTime changes from frame
        /// to frame and is scaled by Time.timeScale.
        /// </summary>
        public static float deltaTime => Engine.FrameTime;
        /// <summary>
        /// Also fixed at 0.01, the same value as deltaTime; in Unity it is the real frame time,
        /// unaffected by the time scale.
        /// </summary>
        public static float unscaledDeltaTime => Engine.FrameTime;
    }
}
