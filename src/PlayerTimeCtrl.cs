using System;
using UnityEngine;

/// <summary>
/// 评论提醒时间（存 DateTime.Now.Ticks 字符串）和每日任务刷新倒计时
/// </summary>
public class PlayerTimeCtrl
{
    public const string CommentDateKey = "CommentDate";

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
        if ((DateTime.Now - new DateTime(ticks)).TotalSeconds >= 24 * 60 * 60)
        {
            return 1;
        }
        return 0;
    }

    //距离下一次每日刷新（本地零点）还有多少整秒
    public int GetTaskFlashdown()
    {
        DateTime now = DateTime.Now;
        return (int)(now.Date.AddDays(1) - now).TotalSeconds;
    }
}
