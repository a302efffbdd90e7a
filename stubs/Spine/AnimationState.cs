// Stand-in for the Spine runtime (Spine), a skeletal animation renderer: AnimationState keeps the animation set on each track and raises Complete once a non-looping one has played.
using System;
using System.Collections.Generic;

namespace Spine
{
    /// <summary>An animation of the skeleton, known here by its name.</summary>
    public class Animation
    {
        public Animation(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>An animation playing on one track.</summary>
    public class TrackEntry
    {
        internal TrackEntry(Animation animation, bool loop)
        {
            Animation = animation;
            Loop = loop;
        }

        public Animation Animation { get; private set; }

        public bool Loop { get; private set; }

        /// <summary>True once a non-looping entry has played to its end (Complete was raised for it).</summary>
        internal bool Completed;

        public override string ToString()
        {
            return Animation == null ? "<none>" : Animation.Name;
        }
    }

    /// <summary>
    /// The animations playing on a skeleton, one per track. Its owner (SkeletonAnimation) advances
    /// it once per frame with Update; a non-looping animation has played after one such frame.
    /// </summary>
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        /// <summary>Raised once for a non-looping entry when it has played to its end.</summary>
        public event TrackEntryDelegate Complete;

        private readonly SortedDictionary<int, TrackEntry> tracks = new SortedDictionary<int, TrackEntry>();

        /// <summary>
        /// Plays animationName on trackIndex from its start, replacing what that track played. A
        /// missing name (null or empty) is refused, as no skeleton has such an animation.
        /// </summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            if (string.IsNullOrEmpty(animationName))
            {
                throw new ArgumentException("Animation not found: no animation name given", "animationName");
            }
            TrackEntry entry = new TrackEntry(new Animation(animationName), loop);
            tracks[trackIndex] = entry;
            return entry;
        }

        /// <summary>The entry playing on trackIndex, or null when the track is empty.</summary>
        public TrackEntry GetCurrent(int trackIndex)
        {
            TrackEntry entry;
            return tracks.TryGetValue(trackIndex, out entry) ? entry : null;
        }

        /// <summary>Stops the track; the skeleton keeps the pose it was in.</summary>
        public void ClearTrack(int trackIndex)
        {
            tracks.Remove(trackIndex);
        }

        /// <summary>
        /// Advances every track by one frame of delta seconds. A non-looping entry that was set
        /// before this frame has played: Complete is raised for it, once. Handlers may set or
        /// clear tracks.
        /// </summary>
        public void Update(float delta)
        {
            List<TrackEntry> finished = new List<TrackEntry>();
            foreach (TrackEntry entry in tracks.Values)
            {
                if (!entry.Loop && !entry.Completed)
                {
                    entry.Completed = true;
                    finished.Add(entry);
                }
            }
            foreach (TrackEntry entry in finished)
            {
                if (Complete != null)
                {
                    Complete(entry);
                }
            }
        }
    }
}
