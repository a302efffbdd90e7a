// Stand-in for Unity's engine (UnityEngine): 2D physics as the game uses it: Bounds, Collider2D, BoxCollider2D and the per-frame trigger enter/exit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 extents => size * 0.5f;
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;
    }

    public class Collider2D : Behaviour
    {
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider2D : Collider2D
    {
        [field: SerializeField] public Vector2 size { get; set; } = Vector2.one;
        [field: SerializeField] public Vector2 offset { get; set; }

        /// <summary>World position + offset x lossyScale, size x |lossyScale| (z size 0).</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 c = transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0);
                return new Bounds(c, new Vector3(size.x * Mathf.Abs(s.x), size.y * Mathf.Abs(s.y), 0));
            }
        }
    }

    /// <summary>
    /// Each frame after Update: every pair of enabled colliders on active objects (two different
    /// objects; no Rigidbody2D or isTrigger needed) whose bounds start to overlap in x and y gets
    /// OnTriggerEnter2D(other) on the MonoBehaviours of both objects; a pair that stops
    /// overlapping, or whose collider was disabled, deactivated or destroyed, gets OnTriggerExit2D
    /// on the side(s) still active.
    /// </summary>
    internal static class Triggers
    {
        internal static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly List<(Collider2D a, Collider2D b)> pairs = new List<(Collider2D, Collider2D)>();
        static readonly HashSet<(Collider2D, Collider2D)> paired = new HashSet<(Collider2D, Collider2D)>();

        internal static void Clear()
        {
            pairs.Clear();
            paired.Clear();
        }

        static bool Live(Collider2D c) => !c.destroyed && c.enState;

        static bool Overlap(Bounds p, Bounds q) =>
            p.min.x < q.max.x && p.max.x > q.min.x && p.min.y < q.max.y && p.max.y > q.min.y;

        internal static void Step()
        {
            foreach ((Collider2D a, Collider2D b) pair in pairs.ToArray())
            {
                if (Live(pair.a) && Live(pair.b) && Overlap(pair.a.bounds, pair.b.bounds)) continue;
                pairs.Remove(pair);
                paired.Remove(pair);
                Send(pair.a, pair.b, false);
                Send(pair.b, pair.a, false);
            }
            // Sweep and prune along the axis the colliders spread most on; pairs keep collider-list order.
            Collider2D[] live = colliders.Where(Live).ToArray();
            Bounds[] bounds = live.Select(c => c.bounds).ToArray();
            float[] minX = bounds.Select(b => b.min.x).ToArray(), maxX = bounds.Select(b => b.max.x).ToArray();
            float[] minY = bounds.Select(b => b.min.y).ToArray(), maxY = bounds.Select(b => b.max.y).ToArray();
            bool alongY = live.Length > 0 && maxY.Max() - minY.Min() > maxX.Max() - minX.Min();
            float[] lo = alongY ? minY : minX, hi = alongY ? maxY : maxX;
            int[] order = Enumerable.Range(0, live.Length).ToArray();
            Array.Sort(lo.ToArray(), order);
            for (int oi = 0; oi < order.Length; oi++)
                for (int oj = oi + 1; oj < order.Length && lo[order[oj]] < hi[order[oi]]; oj++)
                {
                    int i = Math.Min(order[oi], order[oj]), j = Math.Max(order[oi], order[oj]);
                    if (!(minX[i] < maxX[j] && maxX[i] > minX[j] && minY[i] < maxY[j] && maxY[i] > minY[j])) continue;
                    Collider2D a = live[i], b = live[j];
                    if (ReferenceEquals(a.go, b.go) || paired.Contains((a, b))) continue;
                    if (!Live(a) || !Live(b)) continue;   // an earlier message turned one off
                    pairs.Add((a, b));
                    paired.Add((a, b));
                    Send(a, b, true);
                    Send(b, a, true);
                }
        }

        static void Send(Collider2D self, Collider2D other, bool enter)
        {
            GameObject go = self.go;
            if (go is null || go.destroyed || !go.activeH) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed)
                    Engine.Send(m, enter ? m.msgs.OnTriggerEnter2D : m.msgs.OnTriggerExit2D, other);
        }
    }
}
