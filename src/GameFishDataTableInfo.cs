/*
 * One row of the fish table; LoadGameConfigDB deserializes it from JSON and keys it by Id, filling
 * the four asset fields from Resources on lookup when they are null.
 */
using UnityEngine;

/// <summary>
/// 鱼配置表的一行（GameFishDataTable）
/// </summary>
[System.Serializable]
public class GameFishDataTableInfo
{
    [Tooltip("鱼Id")]
    public int Id;

    [Tooltip("鱼名称")]
    public string ChFishName;

    [Tooltip("鱼类型")]
    public FishEnum m_FishEnum;

    [Tooltip("价值多少钱")]
    public int Valuable;

    [Tooltip("特殊鱼总金币加成比例")]
    public int AdditionProp;

    /// <summary>
    /// A JSON row without GridNum keeps 1, and one without MoveSpeed keeps 60, because the
    /// serializer leaves missing fields at their initial values.
    /// </summary>
    [Tooltip("占几个格子")]
    public int GridNum = 1;

    [Tooltip("移动速度")]
    public float MoveSpeed = 60;

    [Tooltip("鱼的图片")]
    public Sprite m_Sprite;

    [Tooltip("新鱼图鉴图片")]
    public Sprite m_NewFishSprite;

    [Tooltip("钓到后挂在绳上的预制体")]
    public GameObject Fishprefab;

    [Tooltip("场景里游动的预制体")]
    public GameObject SceneFishprefab;
}
