// Stand-in for the Spine runtime for Unity (Spine.Unity.SpineAnimationAttribute), a skeletal animation renderer: marks a string field as an animation name for the editor's picker.
using System;

namespace Spine.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SpineAnimationAttribute : Attribute
    {
        /// <summary>startsWith filters the picker to animation names that begin with it.</summary>
        public SpineAnimationAttribute(string startsWith = "")
        {
            this.startsWith = startsWith;
        }

        public string startsWith;
    }
}
