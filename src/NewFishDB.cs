/*
 * Keeps a list of int ids in PlayerPrefs under levelTimeKey as text with a comma after each id.
 * SaveTime writes the list and returns it as read back through GetDict.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
public class NewFishDB  {
    public const string levelTimeKey = "NewFishDataTable";

    public static NewFishDB Instance = new NewFishDB();
 
    public List<int> SaveTime(List<int> currentDict)
    {
        string txt = GetTxtByList(currentDict);

        PlayerPrefs.SetString(levelTimeKey, txt);
        return GetDict();
    }

    public string GetTxtByList(List<int> dict)
    {
        StringBuilder sb = new StringBuilder();
        if (dict.Count > 0)
        {
            for (int i = 0; i < dict.Count; i++)
            {
                sb.Append(dict[i]);
                sb.Append(",");
            }
        }
        return sb.ToString();
    }

    public List<int> GetDict()
    {
        List<int> tempDict = GetEmptyDict();
        string value = PlayerPrefs.GetString(levelTimeKey);
        if (string.IsNullOrEmpty(value))
            return tempDict;


        int id = 0;
        string[] arrs = value.Split(','); //中那个字符分割

        if (arrs.Length > 0)
        {
            // The last split entry is the empty text after the final comma, so it is skipped. Zero
            // and unparsable entries are dropped too, leaving the seeded 0 first. For "3,5," the
            // result is 0, 3, 5.
            for (int i = 0; i < arrs.Length - 1; i++)
            {
                int.TryParse(arrs[i], out id);

                if (id == 0)
                    continue;
                tempDict.Add(int.Parse(arrs[i]));

            }
        }
        else
        {
        }

        return tempDict;
    }

    private List<int> GetEmptyDict()
    {
        List<int> dict = new List<int>();

        dict.Add(0);

        return dict;
    }
    public void ClearAll()
    {
        PlayerPrefs.SetString(levelTimeKey, string.Empty);
    }



}
