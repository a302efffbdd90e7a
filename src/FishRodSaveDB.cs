/*
 * Stores the owned rod ids as one comma-joined string in PlayerPrefs and reads them back as a list
 * that always starts with rod 1. SaveTime writes the list through GetTxtByList and then returns
 * GetDict's re-read, so callers get the list as it loads: rod 1 first and no zero entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
 


public class FishRodSaveDB {

    public static FishRodSaveDB Instance = new FishRodSaveDB();

    public const string FishRodId = "NewFishRodDataTable";

  public  List<int> SaveTime(List<int> currentDict)
    {
        string fishRodIdSubStr = GetTxtByList(currentDict);

        PlayerPrefs.SetString(FishRodId, fishRodIdSubStr);

      

        return GetDict();
    }

   public string GetTxtByList(List<int> dict)
    {
        StringBuilder sb = new StringBuilder();

        if (dict.Count > 0)
        {


            for (int j = 0; j < dict.Count; j++)
            {


                sb.Append(dict[j]);
                // Every id is followed by a comma, so [1,3,5] becomes "1,3,5," and an empty list
                // becomes "".
                sb.Append(",");

            }
        }

        return sb.ToString();
    }

   public List<int> GetDict()
    {
        List<int> currentDict = GetEmptyDict();

        string value = PlayerPrefs.GetString(FishRodId);

        if (string.IsNullOrEmpty(value))
        {
            return currentDict;
        }
        else
        {
            int id = 0;

            string[] arrs = value.Split(',');

            if (arrs.Length > 0)
            {


                // Length - 1 drops the empty piece after the trailing comma: "1,3,5," splits into
                // four pieces and the last is skipped.
                for (int i = 0; i < arrs.Length - 1; i++)
                {
                    int.TryParse(arrs[i], out id);
                     
                    // Entries that fail to parse or parse as 0 are skipped, and so is rod 1, which
                    // is already first.
                    if (id==0 || id==1)
                    {
                        continue;
                    }
                    // Duplicates are kept, so "3,3," loads as [1,3,3].
                    currentDict.Add(int.Parse(arrs[i]));
                }
            }

        }

        return currentDict;
    }
    private List<int> GetEmptyDict()
    {
        List<int> initDict = new List<int>();
        initDict.Add(1);
        return initDict;
    }

    public void ClearAll()
    {
        // GetDict reads "1," back as [1].
        PlayerPrefs.SetString(FishRodId, "1,");
    }
}
