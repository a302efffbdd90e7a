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

    /// <summary>Nothing animates; Play records the state asked for.</summary>
    public class Animator : Behaviour
    {
        /// <summary>Stand-in only: the state last passed to Play (null before any).</summary>
        public string CurrentState { get; private set; }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => CurrentState = stateName;
    }

    /// <summary>Nothing sounds; PlayOneShot records the clip.</summary>
    public class AudioSource : Behaviour
    {
        [field: SerializeField] public AudioClip clip { get; set; }
        [field: SerializeField] public float volume { get; set; } = 1;

        /// <summary>Stand-in only: the clip last passed to PlayOneShot.</summary>
        public AudioClip LastClip { get; private set; }
        /// <summary>Stand-in only: how many times PlayOneShot was called.</summary>
        public int PlayCount { get; private set; }

        public void PlayOneShot(AudioClip clip)
        {
            LastClip = clip;
            PlayCount++;
        }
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
        public Vector3 GetPosition(int index) => m_Positions[index];
    }
}
