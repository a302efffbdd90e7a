// Stand-in for Unity's engine (UnityEngine): Component, Behaviour (enabled) and MonoBehaviour (Invoke family, print).
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;   // null for a component made with `new`: an orphan that compares == null

        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public string tag { get => go?.tag; set { if (go is not null) go.tag = value; } }
        public override string name { get => go?.name; set { if (go is not null) go.name = value; } }
        internal override bool Alive => !destroyed && go is not null && !go.destroyed;

        public T GetComponent<T>() => go is null ? default : go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] internal bool m_Enabled = true;
        internal Messages msgs;   // set when the component joins a GameObject (registered)
        internal bool awoken, started, startQueued, dying;
        internal bool enState;    // OnEnable has run and OnDisable not since: enabled and active in hierarchy

        /// <summary>Enabling on an active object calls OnEnable (and queues Start once); disabling calls OnDisable.</summary>
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (msgs != null && !destroyed) Engine.SyncBehaviour(this);
            }
        }
    }

    /// <summary>
    /// Invoke / InvokeRepeating call a parameterless method of this behaviour by name after `time`
    /// seconds (then every repeatRate seconds; a rate of Infinity, 0 or less fires once). They keep
    /// running while the object is inactive or the behaviour disabled, and stop when it is destroyed.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }
}
