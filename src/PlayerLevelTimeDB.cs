/*
 * Saves the time of leaving as a tick string and, on return, turns it back into whole elapsed
 * seconds.
 */
using System;
using UnityEngine;

/// <summary>
/// 离线时间：离开时存下 DateTime.Now.Ticks（字符串），回来时算过了多少秒
/// </summary>
public class PlayerLevelTimeDB
{
    public const string UseEnegyDateKey = "UseEnegyDate";

    public static PlayerLevelTimeDB Instance = new PlayerLevelTimeDB();

    public void SaveUseEnegyDate()
    {
        PlayerPrefs.SetString(UseEnegyDateKey, DateTime.Now.Ticks.ToString());
    }

    //离开了多少整秒，没存过返回0
    public int GetAddEnegy()
    {
        long ticks = 0;
        string value = PlayerPrefs.GetString(UseEnegyDateKey);
        if (string.IsNullOrEmpty(value) || !long.TryParse(value, out ticks))
        {
            return 0;
        }
        // A clock set backwards gives a negative span, which is reported as 0. The cast truncates,
        // so 90.7 seconds gives 90.
        double seconds = (DateTime.Now - new DateTime(ticks)).TotalSeconds;
        if (seconds < 0)
        {
            return 0;
        }
        return (int)seconds;
    }
}
