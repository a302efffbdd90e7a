// Stand-in for Unity's engine (UnityEngine.Events): UnityEvent<T0> with runtime listeners (added and removed).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Invoke calls the listeners added so far, in order; as in Unity, one whose target is a destroyed Object is skipped.</summary>
    [Serializable]
    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
                if (Listener.Live(call)) call(arg0);
        }
    }

    static class Listener
    {
        internal static bool Live(Delegate call) => !(call.Target is Object o) || o;
    }
}
