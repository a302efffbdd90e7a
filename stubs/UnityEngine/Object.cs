// Stand-in for Unity's engine (UnityEngine.Object): identity and Unity's null (destroyed objects compare == null), Instantiate (clones a GameObject tree), Destroy, FindObjectsOfType.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal string m_Name;

        public virtual string name { get => m_Name; set => m_Name = value; }

        /// <summary>False once destroyed (a component also needs a live GameObject: one made with `new` is null).</summary>
        internal virtual bool Alive => !destroyed;

        public static bool operator ==(Object a, Object b) => Same(a, b);
        public static bool operator !=(Object a, Object b) => !Same(a, b);
        public static implicit operator bool(Object o) => o is not null && o.Alive;

        public override bool Equals(object other) => (other is null || other is Object) && Same(this, other as Object);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        static bool Same(Object a, Object b)
        {
            if (a is null && b is null) return true;
            if (b is null) return !a.Alive;
            if (a is null) return !b.Alive;
            return ReferenceEquals(a, b);
        }

        /// <summary>Destroys obj at the end of the frame (the next Engine.Step when called between frames), or t seconds later.</summary>
        public static void Destroy(Object obj) => Engine.ScheduleDestroy(obj, 0);
        public static void Destroy(Object obj, float t) => Engine.ScheduleDestroy(obj, t);

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, position, rotation);

        /// <summary>Components of type T (or GameObjects) on active objects, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in Engine.objects)
            {
                if (go.destroyed || !go.activeH) continue;
                if (go is T g) found.Add(g);
                foreach (Component c in go.components)
                    if (!c.destroyed && c is T t) found.Add(t);
            }
            return found.ToArray();
        }

        // Instantiate: the clone of a GameObject tree gets new component instances whose public and
        // [SerializeField] fields are copied; references into the original tree (also inside lists and
        // arrays) point at the clone's parts. The clone has no parent, keeps activeSelf and wakes at once
        // when active.
        static T Clone<T>(T original, Vector3? position, Quaternion rotation) where T : Object
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.go;
            if (source is null)
            {
                var copy = (Object)original.MemberwiseClone();
                copy.m_Name = original.name + "(Clone)";
                return (T)copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<GameObject>();
            GameObject root = CloneTree(source, null, map, made);
            root.m_Name = source.m_Name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            if (position.HasValue)
            {
                root.transform.localPosition = position.Value;
                root.transform.localEulerAngles = rotation.eulerAngles;
            }
            foreach (GameObject go in made)
            {
                Engine.objects.Add(go);
                foreach (Component c in go.components) Engine.Register(c);
            }
            Engine.Sync(root);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, GameObject parent, Dictionary<Object, Object> map, List<GameObject> made)
        {
            var go = new GameObject(source.m_Name, false) { tag = source.tag, m_ActiveSelf = source.m_ActiveSelf };
            made.Add(go);
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent is not null)
            {
                go.transform.parentT = parent.transform;
                parent.transform.children.Add(go.transform);
            }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                if (!child.destroyed) CloneTree(child.gameObject, go, map, made);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(all))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                    // Structs are copied whole here whether or not they are marked [Serializable],
                    // and fields of plain classes are not copied at all, unlike Unity, which
                    // copies only serializable structs and does copy the fields of a
                    // [Serializable] class into the clone.
                    Type type = f.FieldType;
                    object value = f.GetValue(from);
                    if (type.IsValueType || type == typeof(string)) f.SetValue(to, value);
                    else if (typeof(Object).IsAssignableFrom(type)) f.SetValue(to, Remap(value, map));
                    else if (value is Array array)
                    {
                        var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                        for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                        f.SetValue(to, copy);
                    }
                    else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        // A null list stays null in the clone, whereas Unity's serializer gives
                        // the clone an empty list.
                        IList copy = value == null ? null : (IList)Activator.CreateInstance(type);
                        if (copy != null) foreach (object item in (IList)value) copy.Add(Remap(item, map));
                        f.SetValue(to, copy);
                    }
                    // Other references (events, dictionaries, plain classes) keep the clone's own value.
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map) =>
            value is Object o && map.TryGetValue(o, out Object clone) ? clone : value;
    }
}
