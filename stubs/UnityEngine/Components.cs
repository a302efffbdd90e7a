// Stand-in for Unity's engine (UnityEngine): built-in components the game uses: Camera, Animator, AudioSource, LineRenderer.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>A plain linear map for a 1080 x 1920 screen, one unit a pixel, centred: (x - 540, y - 960, z).</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            new Vector3(position.x - 540, position.y - 960, position.z);
    }

    /// <summary>Nothing animates.</summary>
    public class Animator : Behaviour
    {
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { }
    }

    /// <summary>Nothing sounds.</summary>
    public class AudioSource : Behaviour
    {
        [field: SerializeField] public float volume { get; set; } = 1;

        public void PlayOneShot(AudioClip clip) { }
    }

    public class LineRenderer : Component
    {
        [SerializeField] Vector3[] m_Positions = { Vector3.zero, Vector3.forward };   // Unity's default: two points

        public int positionCount
        {
            get => m_Positions.Length;
            set => Array.Resize(ref m_Positions, Math.Max(0, value));
        }

        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;
    }
}
