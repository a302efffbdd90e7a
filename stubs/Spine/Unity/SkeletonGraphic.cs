// Stand-in for the Spine runtime for Unity (Spine.Unity.SkeletonGraphic), a skeletal animation renderer for UI: a component the game only switches on and off.
using UnityEngine;

namespace Spine.Unity
{
    /// <summary>A skeleton drawn in the UI; enabled decides whether it is drawn.</summary>
    public class SkeletonGraphic : Behaviour
    {
    }
}
