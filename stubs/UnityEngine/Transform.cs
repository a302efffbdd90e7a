// Stand-in for Unity's engine (UnityEngine.Transform, RectTransform): hierarchy, positions, scale, angles. Every transform is a RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// World position = parent's world position + localPosition times the parent's lossyScale
    /// (component-wise); rotations are stored but do not turn positions. Children keep insertion order.
    /// </summary>
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;
        [SerializeField] Vector3 m_LocalEulerAngles;
        [SerializeField] Vector3 m_Up;
        [SerializeField] bool m_HasUp;

        public Transform parent { get => parentT; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
        public Vector3 localEulerAngles { get => m_LocalEulerAngles; set => m_LocalEulerAngles = value; }
        public Vector3 lossyScale => parentT is null ? m_LocalScale : Vector3.Scale(parentT.lossyScale, m_LocalScale);

        public Vector3 position
        {
            get => parentT is null ? m_LocalPosition : parentT.position + Vector3.Scale(m_LocalPosition, parentT.lossyScale);
            set => m_LocalPosition = parentT is null ? value : Divide(value - parentT.position, parentT.lossyScale);
        }

        /// <summary>World angles: the sum of the local angles up the chain.</summary>
        public Vector3 eulerAngles
        {
            get => parentT is null ? m_LocalEulerAngles : parentT.eulerAngles + m_LocalEulerAngles;
            set => m_LocalEulerAngles = parentT is null ? value : value - parentT.eulerAngles;
        }

        /// <summary>What was last assigned, else (0, 1, 0).</summary>
        public Vector3 up { get => m_HasUp ? m_Up : Vector3.up; set { m_Up = value; m_HasUp = true; } }

        /// <summary>(1, 0, 0), or (-1, 0, 0) while the world Y angle is 180 (a sprite flipped round Y).</summary>
        public Vector3 right
        {
            get
            {
                float y = (eulerAngles.y % 360 + 360) % 360;
                return Mathf.Abs(y - 180) < 0.01f ? new Vector3(-1, 0, 0) : Vector3.right;
            }
        }

        public void SetParent(Transform p) => SetParent(p, true);

        /// <summary>
        /// Appends this transform to p's children (null: a root). worldPositionStays keeps the world
        /// position, scale and angles. Moving under an inactive parent deactivates in the hierarchy
        /// (OnDisable), under an active one activates (Awake/OnEnable the first time).
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (destroyed || go is null || go.destroyed || (p is not null && p.destroyed) || ReferenceEquals(p, parentT)) return;
            for (Transform t = p; t is not null; t = t.parentT)
                if (ReferenceEquals(t, this)) return;
            Vector3 worldPosition = position, worldScale = lossyScale, worldAngles = eulerAngles;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                m_LocalScale = p is null ? worldScale : Divide(worldScale, p.lossyScale);
                eulerAngles = worldAngles;
            }
            Engine.Sync(go);
        }

        static Vector3 Divide(Vector3 a, Vector3 b) =>
            new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
    }

    public class RectTransform : Transform
    {
        public enum Edge { Left, Right, Top, Bottom }

        [field: SerializeField] public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        [field: SerializeField] public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        [field: SerializeField] public Vector2 anchoredPosition { get; set; }
        [field: SerializeField] public Vector2 sizeDelta { get; set; }

        /// <summary>As Unity (pivot at the centre): anchors both ends to that edge, sets the size and the inset along its axis.</summary>
        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            bool vertical = edge == Edge.Top || edge == Edge.Bottom;
            bool far = edge == Edge.Top || edge == Edge.Right;
            float anchor = far ? 1 : 0;
            float offset = far ? -inset - size * 0.5f : inset + size * 0.5f;
            if (vertical)
            {
                anchorMin = new Vector2(anchorMin.x, anchor);
                anchorMax = new Vector2(anchorMax.x, anchor);
                sizeDelta = new Vector2(sizeDelta.x, size);
                anchoredPosition = new Vector2(anchoredPosition.x, offset);
            }
            else
            {
                anchorMin = new Vector2(anchor, anchorMin.y);
                anchorMax = new Vector2(anchor, anchorMax.y);
                sizeDelta = new Vector2(size, sizeDelta.y);
                anchoredPosition = new Vector2(offset, anchoredPosition.y);
            }
        }
    }
}
