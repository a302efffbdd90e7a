/*
 * Stores task progress under two PlayerPrefs keys: an int count, and a comma-terminated string of
 * fish Ids that is written and parsed the same way as in OwnFisnIdDB.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

/// <summary>
/// 需要保存的任务进度：完成数量和已钓到的不同鱼Id（逗号结尾的列表）
/// </summary>
public class TaskBarDB
{
    public const string TaskFishIdKey = "TaskBarDataTable";
    public const string NeedAddKey = "TaskBarNeedAdd";

    public static TaskBarDB Instence = new TaskBarDB();

    //保存的进度；-10 表示没有保存的进度，读出来是0
    public static int GetNeedAdd
    {
        get
        {
            // A missing key gives 0, and any negative stored value, not only -10, also reads as 0.
            int value = PlayerPrefs.GetInt(NeedAddKey, 0);
            if (value < 0)
            {
                value = 0;
            }
            return value;
        }
    }
    public static void SetNeedAdd(int value)
    {
        // Stores the value as given, negatives included, so -10 can be written here and later
        // reads back as 0.
        PlayerPrefs.SetInt(NeedAddKey, value);
    }

    /// <summary>
    /// Replaces the whole saved list and returns it reparsed, with any 0 removed.
    /// </summary>
    public List<int> SaveId(List<int> currentDict)
    {
        string txt = GetTxtByList(currentDict);

        PlayerPrefs.SetString(TaskFishIdKey, txt);
        return GetDict();
    }

    public string GetTxtByList(List<int> dict)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < dict.Count; i++)
        {
            sb.Append(dict[i]);
            sb.Append(",");
        }
        return sb.ToString();
    }

    public List<int> GetDict()
    {
        List<int> tempDict = new List<int>();
        string value = PlayerPrefs.GetString(TaskFishIdKey);
        if (string.IsNullOrEmpty(value))
            return tempDict;

        int id = 0;
        string[] arrs = value.Split(',');
        // 最后一段是逗号后的空串，跳过
        for (int i = 0; i < arrs.Length - 1; i++)
        {
            // A failed parse leaves 0, and such pieces are skipped along with stored 0s.
            // Duplicates are kept as written.
            int.TryParse(arrs[i], out id);
            if (id == 0)
                continue;
            tempDict.Add(id);
        }
        return tempDict;
    }
}
