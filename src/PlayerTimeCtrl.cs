/*
 * Keeps two PlayerPrefs timestamps as tick strings. One limits the rate prompt to once a day; the
 * other counts down to the local midnight after the day it was first read.
 */
using System;
using UnityEngine;

/// <summary>
/// 评论提醒时间（存 DateTime.Now.Ticks 字符串）和每日任务刷新倒计时
/// </summary>
public class PlayerTimeCtrl
{
    public const string CommentDateKey = "CommentDate";
    public const string TaskFlashDateKey = "TaskFlashDate";

    public static PlayerTimeCtrl Instace = new PlayerTimeCtrl();

    //记录这次提醒评论的时间
    public void SaveConmentDate()
    {
        PlayerPrefs.SetString(CommentDateKey, DateTime.Now.Ticks.ToString());
    }

    //1 可以提醒评论：从没提醒过，或者距离上次已经一天
    public int GetCommentDate()
    {
        long ticks = 0;
        string value = PlayerPrefs.GetString(CommentDateKey);
        if (string.IsNullOrEmpty(value) || !long.TryParse(value, out ticks))
        {
            return 1;
        }
        // 24*60*60 is 86400 seconds. A clock moved backwards makes the span negative, so no prompt
        // is allowed.
        if ((DateTime.Now - new DateTime(ticks)).TotalSeconds >= 24 * 60 * 60)
        {
            return 1;
        }
        return 0;
    }

    //距离存下那天结束（本地零点）还有多少整秒；第一次问时存下现在，到点（0 或更少）后删掉，下次重新开始
    public int GetTaskFlashdown()
    {
        long ticks = 0;
        // A missing key gives an empty string that fails to parse, so the first call stores the
        // current time.
        if (!long.TryParse(PlayerPrefs.GetString(TaskFlashDateKey), out ticks))
        {
            ticks = DateTime.Now.Ticks;
            PlayerPrefs.SetString(TaskFlashDateKey, ticks.ToString());
        }
        // Date drops the time of day and AddDays(1) gives the next midnight. For example, stored
        // at 22:00 and asked at 23:30, the result is 1800. After the key is deleted, the next call
        // starts again from its own current time.
        int seconds = (int)(new DateTime(ticks).Date.AddDays(1) - DateTime.Now).TotalSeconds;
        if (seconds <= 0)
        {
            PlayerPrefs.DeleteKey(TaskFlashDateKey);
        }
        return seconds;
    }
}
