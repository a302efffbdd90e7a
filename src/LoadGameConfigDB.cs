/*
 * Loads four JSON tables from Resources into dictionaries keyed by Id. The constructor does this
 * once, when the static Instance initializer runs, and the getters then return rows by Id. Fish
 * and element lookups fill missing sprites and prefabs from Resources paths built from the Id and
 * store them on the shared row, so later lookups reuse them. An unknown Id gives null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 读取四张配置表（Resources里的json），第一次用到时就加载好，早于任何Awake
/// </summary>
public class LoadGameConfigDB
{
    /// <summary>
    /// This is built when the type is first touched. A missing table leaves its dictionary empty
    /// instead of failing.
    /// </summary>
    public static LoadGameConfigDB Instance = new LoadGameConfigDB();

    private Dictionary<int, GameFishDataTableInfo> FishDict = new Dictionary<int, GameFishDataTableInfo>();
    private Dictionary<int, GameElementDataTableInfo> ElementDict = new Dictionary<int, GameElementDataTableInfo>();
    private Dictionary<int, ShopBuyRoleInfo> ShopBuyRoleDict = new Dictionary<int, ShopBuyRoleInfo>();
    private Dictionary<int, GameTaskDataTableInfo> TaskDict = new Dictionary<int, GameTaskDataTableInfo>();

    public LoadGameConfigDB()
    {
        // Assigning through the indexer means a repeated Id keeps the later row, where Add would
        // throw.
        foreach (GameFishDataTableInfo info in LoadTable<GameFishDataTableInfo>("GameFishDataTable"))
        {
            FishDict[info.Id] = info;
        }
        foreach (GameElementDataTableInfo info in LoadTable<GameElementDataTableInfo>("GameElementDataTable"))
        {
            ElementDict[info.Id] = info;
        }
        foreach (ShopBuyRoleInfo info in LoadTable<ShopBuyRoleInfo>("ShopBuyRoleTable"))
        {
            ShopBuyRoleDict[info.Id] = info;
        }
        foreach (GameTaskDataTableInfo info in LoadTable<GameTaskDataTableInfo>("GameTaskDataTable"))
        {
            TaskDict[info.Id] = info;
        }
    }

    /// <summary>
    /// Loads a TextAsset named without extension from a Resources folder and parses it as a JSON
    /// array of T. A missing asset or a JSON null gives an empty list, so the constructor can
    /// always iterate. Malformed JSON makes DeserializeObject throw.
    /// </summary>
    private List<T> LoadTable<T>(string name)
    {
        TextAsset asset = Resources.Load<TextAsset>(name);
        if (asset == null)
        {
            Debug.Log("配置表没有找到: " + name);
            return new List<T>();
        }
        List<T> rows = JsonConvert.DeserializeObject<List<T>>(asset.text);
        return rows ?? new List<T>();
    }

    /// <summary>
    /// 鱼的图片和预制体在用到时才从Resources加载（预制体是场景创建时才注册的）
    /// </summary>
    public GameFishDataTableInfo GetFishInfo(int id)
    {
        GameFishDataTableInfo info;
        if (!FishDict.TryGetValue(id, out info))
        {
            return null;
        }
        // Each field is loaded only while it is null. A failed Resources.Load leaves it null, so
        // the next lookup tries again. For example, Id 12 loads Prefabs/SceneFish/12,
        // Sprites/Fish/12 and Sprites/NewFish/12.
        if (info.SceneFishprefab == null)
        {
            info.SceneFishprefab = Resources.Load<GameObject>("Prefabs/SceneFish/" + id);
        }
        if (info.Fishprefab == null)
        {
            // Every fish shares this one hanging prefab; the path does not depend on the Id.
            info.Fishprefab = Resources.Load<GameObject>("Prefabs/FishPicture");
        }
        if (info.m_Sprite == null)
        {
            info.m_Sprite = Resources.Load<Sprite>("Sprites/Fish/" + id);
        }
        if (info.m_NewFishSprite == null)
        {
            info.m_NewFishSprite = Resources.Load<Sprite>("Sprites/NewFish/" + id);
        }
        return info;
    }

    public GameElementDataTableInfo GetElementInfo(int id)
    {
        GameElementDataTableInfo info;
        if (!ElementDict.TryGetValue(id, out info))
        {
            return null;
        }
        // Loading works as it does for fish: element 3 loads Prefabs/Element/3 and
        // Sprites/Element/3, each only while its field is null.
        if (info.ElementPrefab == null)
        {
            info.ElementPrefab = Resources.Load<GameObject>("Prefabs/Element/" + id);
        }
        if (info.m_RodSprite == null)
        {
            info.m_RodSprite = Resources.Load<Sprite>("Sprites/Element/" + id);
        }
        return info;
    }

    public ShopBuyRoleInfo GetShopBuyRoleInfo(int id)
    {
        ShopBuyRoleInfo info;
        if (!ShopBuyRoleDict.TryGetValue(id, out info))
        {
            return null;
        }
        return info;
    }

    public GameTaskDataTableInfo GetTaskInfo(int id)
    {
        GameTaskDataTableInfo info;
        if (!TaskDict.TryGetValue(id, out info))
        {
            return null;
        }
        return info;
    }
}
