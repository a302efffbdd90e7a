// Stand-in for the Spine runtime for Unity (Spine.Unity.SkeletonAnimation), a skeletal animation renderer: a component that owns an AnimationState and advances it one frame per Update.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        /// <summary>The animation state of this skeleton, one per component (a clone gets its own).</summary>
        public Spine.AnimationState state { get; } = new Spine.AnimationState();

        public virtual void Update()
        {
            state.Update(Time.deltaTime);
        }
    }
}
