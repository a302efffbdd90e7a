// Stand-in for the Umeng analytics SDK (Umeng.Analytics and Umeng.GA), an analytics service: every report is recorded in Analytics.Reported and logged while logging is on.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Umeng
{
    public static class Analytics
    {
        /// <summary>
        /// What was reported, in order: "Event:ID", "StartLevel:LEVEL", "Pay:CASH:SOURCE:COIN"
        /// (numbers in invariant culture, e.g. "Pay:6:AppStore:6").
        /// </summary>
        public static List<string> Reported = new List<string>();

        /// <summary>Whether reports are also written to the log (SetLogEnabled).</summary>
        private static bool logEnabled;

        public static void Start()
        {
            if (logEnabled)
            {
                Debug.Log("Umeng: started");
            }
        }

        public static void SetLogEnabled(bool value)
        {
            logEnabled = value;
        }

        public static void Event(string eventId)
        {
            Report("Event:" + eventId);
        }

        internal static void Report(string entry)
        {
            Reported.Add(entry);
            if (logEnabled)
            {
                Debug.Log("Umeng: " + entry);
            }
        }
    }

    /// <summary>The game-analytics part: levels and payments.</summary>
    public static class GA
    {
        /// <summary>Where a payment was made.</summary>
        public enum PaySource
        {
            AppStore
        }

        public static void StartLevel(string level)
        {
            Analytics.Report("StartLevel:" + level);
        }

        /// <summary>A payment of cash (real money) through source that bought coin (game currency).</summary>
        public static void Pay(double cash, PaySource source, double coin)
        {
            Analytics.Report("Pay:" + cash.ToString(CultureInfo.InvariantCulture) + ":" + source + ":" + coin.ToString(CultureInfo.InvariantCulture));
        }
    }
}
