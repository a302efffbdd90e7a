/*
 * Stores the Ids of fish caught so far as one comma-terminated string under a PlayerPrefs key, and
 * parses that string back into a list.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

/// <summary>
/// 钓到过的鱼Id，存成逗号结尾的列表，例如 {3,5} 存为 "3,5,"
/// </summary>
public class OwnFisnIdDB
{
    public const string OwnFishIdKey = "OwnFishIdDataTable";

    public static OwnFisnIdDB Instance = new OwnFisnIdDB();

    /// <summary>
    /// Overwrites the whole stored list, then returns a fresh parse, so any 0 in the input is
    /// dropped from the returned list.
    /// </summary>
    public List<int> SaveTime(List<int> currentDict)
    {
        string txt = GetTxtByList(currentDict);

        PlayerPrefs.SetString(OwnFishIdKey, txt);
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
        string value = PlayerPrefs.GetString(OwnFishIdKey);
        if (string.IsNullOrEmpty(value))
            return tempDict;

        int id = 0;
        string[] arrs = value.Split(',');
        // 最后一段是逗号后的空串，跳过
        for (int i = 0; i < arrs.Length - 1; i++)
        {
            // TryParse writes 0 on failure, so an unparsable piece and a stored 0 are both
            // skipped. Repeated Ids are kept as written; for example "3,5," splits into "3", "5"
            // and an empty tail.
            int.TryParse(arrs[i], out id);
            if (id == 0)
                continue;
            tempDict.Add(id);
        }
        return tempDict;
    }
}
