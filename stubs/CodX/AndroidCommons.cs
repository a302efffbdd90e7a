// Stand-in for the CodX Android helper plugin (CodX.Android.AndroidCommons), a device bridge: vibration requests are recorded in Vibrations instead of shaking a phone.
using System.Collections.Generic;

namespace CodX.Android
{
    public static class AndroidCommons
    {
        /// <summary>Every Vibrate request in milliseconds, in call order (what the phone would have done).</summary>
        public static List<long> Vibrations = new List<long>();

        /// <summary>Binds the plugin to the device; there is no device here, so there is nothing to bind.</summary>
        public static void Init()
        {
        }

        public static void Vibrate(long milliseconds)
        {
            Vibrations.Add(milliseconds);
        }
    }
}
