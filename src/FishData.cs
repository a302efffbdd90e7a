/*
 * Sets up a fish from a config table keyed by FishId. Start shows the Image and schedules LoadAD
 * for 0.3 seconds later. LoadAD overwrites the inspector values for type, value, sprite, prefab,
 * bonus, grid size and speed with the table entry, then applies the sprite and turns off the
 * Collider2D for every type except BaoXiang.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FishData : MonoBehaviour
{
    public int FishId;
    [Tooltip("价值多少钱")] public int Valuable = 100; //价值多少钱

    [Tooltip("出现区域下限")] public int AreaMin = 10; //出现区域下限
    [Tooltip("出现区域上限")] public int AreaMax = 50; //出现区域上限    

	[Tooltip("完成次数")] public int FinishiCount; //完成次数
	[Tooltip("总的要求")] public int NeedFinishCount; //总的要求
    [Tooltip("是否是直线运动")] public bool IsStraight = true; //是否是直线运动

	[Tooltip("预制体")] public GameObject Fishprefab; //预制体
	[Tooltip("鱼的图片")] public Sprite m_Sprite; //图片

    [Tooltip("特殊鱼总金币加成比例")] public int AdditionProp = 5; //特殊鱼总金币加成比例
    [Tooltip("获得该角色条件类型")] public FishEnum m_FishEnum; //获得奖励条件类型
    [Tooltip("占几个格子")] public int GridNum = 1; //占几个格子
	[Tooltip("占几个格子")] public float MoveSpeed = 60;

    Vector3 screenPoint;
    GameFishDataTableInfo configInfo = new GameFishDataTableInfo();
    List<int> ownFishID = new List<int>();
    Image m_Image;

    public float imageWide = 85;
    public float imageHeigth = 29;
    public float fishWide;
    public float fishHeigth;

    float defaltX = 0.5f;
    float defaltY = 0.1f;

    public RectTransform rectTransform;
    public FishData()
    {
    }

    void Start()
    {
        // 方法1：直接Invoke，无参
        Invoke("LoadAD", 0.3f);

        m_Image = GetComponent<Image>();
        m_Image.enabled = true;
    }
    void Update()
    {
    }

    void LoadAD()
    {
        // The copied fields keep their inspector values only until this runs. Fields not copied
        // here, such as AreaMin, AreaMax and IsStraight, keep their inspector values.
        configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId);

        m_FishEnum = configInfo.m_FishEnum;
        Valuable = configInfo.Valuable;
        m_Sprite = configInfo.m_Sprite;
        Fishprefab = configInfo.Fishprefab;
        AdditionProp = configInfo.AdditionProp;
        GridNum = configInfo.GridNum;
        MoveSpeed = configInfo.MoveSpeed;

        GetComponent<Image>().sprite = m_Sprite;

        // Only BaoXiang fish keep an active collider, so no other fish can register 2D collider
        // hits.
        if (m_FishEnum != FishEnum.BaoXiang)
        {
            GetComponent<Collider2D>().enabled = false;
        }
    }
    void LoadFishData()
    {
        VoiceContorller.Instence.PlayDiJi();
    }

}
