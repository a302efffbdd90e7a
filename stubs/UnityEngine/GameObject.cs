// Stand-in for Unity's engine (UnityEngine.GameObject): active state, components, tag, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool activeH;   // active in hierarchy, kept up to date by Engine.Sync
        internal bool dying;     // being destroyed: counts as inactive

        /// <summary>A new object is active, has no parent and is in the scene at once.</summary>
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            m_Name = name;
            m_Transform = new RectTransform { go = this };
            components.Add(m_Transform);
            if (live)
            {
                Engine.objects.Add(this);
                Engine.Sync(this);
            }
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => activeH && !destroyed;

        /// <summary>Activating wakes the newly active part of the tree (Awake, OnEnable); deactivating calls OnDisable. A no-op once destroyed.</summary>
        public void SetActive(bool value)
        {
            if (destroyed || m_ActiveSelf == value) return;
            m_ActiveSelf = value;
            Engine.Sync(this);
        }

        public T GetComponent<T>()
        {
            if (destroyed) return default;
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>On an object active in the hierarchy the new behaviour gets Awake and OnEnable at once (Start on the next frame).</summary>
        public Component AddComponent(Type type)
        {
            if (destroyed) return null;
            if (typeof(Transform).IsAssignableFrom(type)) return m_Transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            Engine.Register(c);
            if (c is Behaviour b) Engine.SyncBehaviour(b);
            return c;
        }

        /// <summary>The first active GameObject with that name (in creation order), or null.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy && go.m_Name == name) return go;
            return null;
        }
    }
}
