using System.Collections.Generic;
using UnityEngine;
using System.Text;
//玩家拥有的鱼竿Id
public class OwnPlayerDB : MonoBehaviour {
    /// <summary>
    /// Player ids owned, saved as comma-terminated text. Id 7 is always present, as
    /// GetEmptyDict's seed and as ClearAll's stored value.
    /// </summary>
    public const string PlayerId = "NewPlayerDataTable";
    public static OwnPlayerDB Instance = new OwnPlayerDB();
    public List<int> SaveTime(List<int> currentDict)
    {
        string txt = GetTxtByList(currentDict);

        PlayerPrefs.SetString(PlayerId, txt);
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
        string value = PlayerPrefs.GetString(PlayerId);
        if (string.IsNullOrEmpty(value))
            return tempDict;


        int id = 0;
        string[] arrs = value.Split(','); //中那个字符分割

        if (arrs.Length > 0)
        {
            for (int i = 0; i < arrs.Length-1; i++)
            {
                int.TryParse(arrs[i], out id);
                // Ids of 7 or below, and unparsable entries, are dropped, so the seeded 7 comes
                // first and is not read in twice.
                if (id <= 7)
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

        dict.Add(7);

        return dict;
    }
    public void ClearAll()
    {
        PlayerPrefs.SetString(PlayerId, "7,");
    }
}
