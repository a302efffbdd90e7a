/*
 * One row of the spawn table, keyed by Id in LoadGameConfigDB: a main fish Id and count, plus a
 * count of other fish, between two depths.
 */
using UnityEngine;

/// <summary>
/// 鱼群分布表的一行（ShopBuyRoleTable）：一段深度里生成哪些鱼
/// </summary>
[System.Serializable]
public class ShopBuyRoleInfo
{
    [Tooltip("Id")]
    public int Id;

    [Tooltip("主要的鱼Id")]
    public int MainFishId;

    [Tooltip("主要的鱼数量")]
    public int MainFishCount;

    [Tooltip("附近其他鱼的数量")]
    public int OtherFishCount;

    [Tooltip("最深的一行，负数米")]
    public int MaxLine;

    [Tooltip("最浅的一行，负数米")]
    public int MinLine;
}
