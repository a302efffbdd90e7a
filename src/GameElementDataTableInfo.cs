/*
 * Serializable data record for one game element, either a fishing rod or the player, holding its
 * prefab, sprite, material, price, acquisition condition and stat bonuses so Unity can edit and
 * save it in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class GameElementDataTableInfo
{
    [Tooltip("鱼竿Id")]
    public int Id;


    [Tooltip("元素类型，鱼竿和主角")]
    public GameElementType elementType;


    [Tooltip("元素名称")]
    public string Name = "Player";


    [Tooltip("元素预制体")]
    public GameObject ElementPrefab;

    [Tooltip("鱼竿图片")]
    public Sprite m_RodSprite;


    [Tooltip("鱼竿描述")]
    public string Driction = "比目鱼杀手";


    [Tooltip("鱼竿价格")]
    public int Price = 10;

    [Tooltip("鱼竿获得条件，购买或宝箱")]
    public GetFishRodCondition getCondition;

    [Tooltip("增加深度")]
    public int AddLength;

    [Tooltip("增加鱼数")]
    public int AddStrength;

    [Tooltip("增加金币比例")]
    public int AddCoinRate = 10;

    [Tooltip("对应材质球")]
    public Material m_RoteMaterial;
}
