/*
 * Handles what the hook catches and keeps nearby fish in order. While enabled it repeats
 * updateFish, which, while BgMove.Instence.isBack is true, turns each listed fish collider on only
 * near the hook's height and destroys fish left far below. OnTriggerEnter2D copies a caught
 * object's FishData into shared fields (FishValue, isNew, m_spr, m_imagePrefab), and CreatCoin and
 * CreatPict read them, so those fields must be set before either call. It adds coins and ids to
 * UI_GameController, shows a coin label and a hanging picture, and advances the current task. It
 * stops the catch once a box is caught or count reaches BgMove.canNetFish.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public enum FishEnum
{
    ShoppingCart,//购物车
    FishingNet,//渔网
    RareFish,//稀有鱼
    SpecailFish,//石头鱼
    BaoXiang,  //宝箱
    Obstacle,  //垃圾
}
public class Gou : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awoken hook.
    /// </summary>
    public static Gou Instence = null;
    public int count;
    public BoxCollider2D m_GouBoxCollider;
    /// <summary>
    /// 预制体
    /// </summary>
    public GameObject m_CoinPrefab;
    public GameObject m_SpecialFishCoinPrefab;
    public GameObject m_BestFishCoinPrefab;
    public GameObject currentCoinPrefab;
    /// <summary>
    /// 画布
    /// </summary>
    public Transform m_uiPanel;
    public GameObject m_imagePrefab;

    public bool isNotBox;

    public Sprite m_spr;
    private int FishValue;
    int FishRate;
    private bool isNew;
    Vector3 fishPosition;
    public List<Transform> PicturePstList = new List<Transform>();
    public Transform m_Point;
    /// <summary>
    /// Replaced in Start by GameConTask.Instence; CheckTask reads the task type and counters from
    /// whichever object this holds.
    /// </summary>
    private GameConTask m_GameConTask =new GameConTask();
    public RopePointBase m_firstRp1;
    public Transform pointPansent;
    public SpRopePoint m_PointPrefab;
    public List<Collider2D> m_ControllerCreatFishAllFishList = new List<Collider2D>();
    public List<GameObject> TX_TuoWeiList = new List<GameObject>();
    /// <summary>
    /// Number of special fish caught this cast, capped at 8; SetSpecailTxShow shows that many
    /// TX_TuoWeiList entries.
    /// </summary>
    private int SpecailCount;
    private void Awake()
    {
        Instence = this;
    }
    private void OnEnable()
    {
        // Resets per-cast state each time the hook is enabled: catch count, the current coin
        // total, leftover rope points and the special-fish effects.
        count = 0;
        UI_GameController.Instence.CurrentCoinNumber = 0;
        DeatoryPoint();
        SpecailCount = 0;
        SetSpecailTxShow();
        // Cancelling first keeps re-enabling from stacking a second repeat of updateFish; the
        // repeat starts after 0.5 s and is asked for every 0.01 s.
        CancelInvoke("updateFish");
        InvokeRepeating("updateFish", 0.5f, 0.01f);

    }
    // Use this for initialization
    void Start () {
        m_GouBoxCollider = GetComponent<BoxCollider2D>();
        m_GameConTask = GameConTask.Instence;
        CodX.Android.AndroidCommons.Init();

    }
    public List<Transform> FishTransformList =new List<Transform>();
    private void DeatoryPoint()
    {
        // Destroys the rope points that CreatPict added on the previous cast, then empties the
        // list so none is destroyed twice.
        for(int i=0;i< PointTransformList.Count; i++)
        {
            Destroy(PointTransformList[i].gameObject);
        }
        PointTransformList.Clear();
    }
    private void updateFish()
    {
        if ((BgMove.Instence!=null && BgMove.Instence.isBack) )
        {
            // The first pass drops destroyed colliders, which compare equal to null in Unity,
            // before the main pass reads their transforms.
            for(int i=0;i< m_ControllerCreatFishAllFishList.Count; i++)
            {
                if (m_ControllerCreatFishAllFishList[i] == null)
                {
                    m_ControllerCreatFishAllFishList.Remove(m_ControllerCreatFishAllFishList[i]);
                }
            }
            for (int i = 0; i < m_ControllerCreatFishAllFishList.Count; i++)
            {

                // A collider destroyed since the first pass still ends this call early, and the
                // remaining fish wait for the next repeat.
                if (m_ControllerCreatFishAllFishList[i] == null)
                {
                    m_ControllerCreatFishAllFishList.Remove(m_ControllerCreatFishAllFishList[i]);
                    return;
                }
                Collider2D currenCollider2D = m_ControllerCreatFishAllFishList[i];
                fishPosition = currenCollider2D.transform.position;
              
                // Only fish within 1 unit above or below the hook can trigger. With the hook at y
                // 3, a fish at 3.5 is enabled and one at 5 is not.
                if (Mathf.Abs(fishPosition.y - transform.position.y) < 1)
                {
                    currenCollider2D.enabled = true;
                }
                else
                {
                    currenCollider2D.enabled = false;
                }
                // A fish more than 8 units below the hook is removed and destroyed. Hook at -1 and
                // fish at -10 gives -9, so it goes.
                if (fishPosition.y - transform.position.y < -8)
                {

                    m_ControllerCreatFishAllFishList.Remove(currenCollider2D);
                    Destroy(currenCollider2D.gameObject);
                }
            }
          
        }
    }
    // Update is called once per frame
    void Update () {
 
        // Points every listed picture along the line from m_Point to the hook.
        Vector3 vec= transform.position - m_Point.position;
        vec.Normalize();
        for (int i=0;i< FishTransformList.Count; i++)
        {
            FishTransformList[i].up = vec;
        }
    }

    /// <summary>
    /// 打开盒子碰撞
    /// </summary>
    public void SetBoxCollider(bool isTrue)
    {
        if(isTrue)
        {
            m_GouBoxCollider.enabled = true;
        }
        else
        {
            m_GouBoxCollider.enabled = false;
        }
    }
    /// <summary>
    /// Spawns the floating label for a catch at the fish's position, under m_uiPanel. RareFish and
    /// SpecailFish have their own prefabs, and every other type uses the common one. ShoppingCart
    /// and SpecailFish labels read +$ and FishValue and take isNew once before it is cleared.
    /// RareFish reads +15%, and other types get no text set here.
    /// </summary>
    public void CreatCoin(Transform tra,FishEnum fishEnum)
    {
        currentCoinPrefab = m_CoinPrefab;
        if (fishEnum == FishEnum.RareFish)
        {
            currentCoinPrefab = m_BestFishCoinPrefab;
        }
        else if (fishEnum == FishEnum.SpecailFish)
        {
            currentCoinPrefab = m_SpecialFishCoinPrefab;
        }
        else
        {
            currentCoinPrefab = m_CoinPrefab;
        }
        GameObject CoinGenObj = Instantiate(currentCoinPrefab, tra.position, Quaternion.identity);
        if(fishEnum == FishEnum.ShoppingCart || fishEnum == FishEnum.SpecailFish)
        {
            CoinGenObj.GetComponent<ChangeImageToNum>().damage = "+$" + FishValue.ToString();
            CoinGenObj.GetComponent<ChangeImageToNum>().isNew = isNew;
            isNew = false;
        }
       else if (fishEnum == FishEnum.RareFish)
        {
            CoinGenObj.GetComponent<ChangeImageToNum>().damage = "+15%";
        }

        CoinGenObj.transform.SetParent(m_uiPanel);
        CoinGenObj.transform.localScale = Vector3.one;
        // The label keeps the fish's local x but sits at local y 0 and z 0 inside the panel.
        Vector3 vec = new Vector3(tra.localPosition.x, 0, 0);
        CoinGenObj.transform.localPosition = vec;

    }
    /// <summary>
    /// Hangs a picture of the catch from the hook, using m_imagePrefab and m_spr from the latest
    /// trigger and a random slot in PicturePstList. A new rope point is placed under pointPansent
    /// at a random height and linked to m_firstRp1. FishPictureSet gets the hook and that point,
    /// and the point is kept in PointTransformList for DeatoryPoint.
    /// </summary>
    void CreatPict(FishEnum fishEnum)
    {
        // Integer Range excludes the upper bound, so slot is a valid index; PicturePstList must
        // not be empty.
        int slot = UnityEngine.Random.Range(0, PicturePstList.Count);
        GameObject obj= Instantiate(m_imagePrefab, transform.position, Quaternion.identity);
        obj.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = m_spr;
        obj.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().SetNativeSize();
        obj.transform.SetParent(PicturePstList[slot]);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        // Height is a whole number from 0 to 9.
        int hight = UnityEngine.Random.Range(0, 10);
        SpRopePoint spRopePoint = Instantiate(m_PointPrefab);
        spRopePoint.transform.SetParent(pointPansent);
        spRopePoint.transform.localPosition = new Vector3(0, hight, 0);
        spRopePoint.transform.localScale = Vector3.one;
        spRopePoint.gameObject.SetActive(true);
        spRopePoint.m_firstRp1 = m_firstRp1;
        obj.GetComponent<FishPictureSet>().SetTran(transform, spRopePoint.transform);
        PointTransformList.Add(spRopePoint.transform);
        UI_GameController.Instence.FishPicListObj.Add(obj);
        if (fishEnum == FishEnum.SpecailFish)
        {
            SpecailCount++;
            // The count stops at 8 however many special fish are caught.
            if (SpecailCount >= 8)
            {
                SpecailCount = 8;
            }
            SetSpecailTxShow();
        }
    }
    public List<Transform> PointTransformList = new List<Transform>();

    void SetSpecailTxShow()
    {
        // Shows the first SpecailCount effects and hides the rest; with 3 caught, entries 0 to 2
        // are on.
        for(int i=0;i< TX_TuoWeiList.Count; i++)
        {
            if (i < SpecailCount)
            {
                TX_TuoWeiList[i].SetActive(true);
            }

            else
            {
                TX_TuoWeiList[i].SetActive(false);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Objects tagged MainCamera are ignored outright, and objects without FishData do nothing.
        if (coll.tag == "MainCamera")
        {
            return;
        }
        if (coll.gameObject.GetComponent<FishData>() != null)
        {
            CodX.Android.AndroidCommons.Vibrate(30);
            FishData fishData = coll.gameObject.GetComponent<FishData>();

            // GridNum adds to count, which is compared with BgMove.canNetFish below to end the
            // catch.
            count += fishData.GridNum;
            // These fields feed CreatCoin and CreatPict, so they are written before either call.
            m_spr = fishData.m_Sprite;
            FishValue = fishData.Valuable;
            FishRate = fishData.AdditionProp;
            m_imagePrefab = fishData.Fishprefab;
            if (fishData.m_FishEnum == FishEnum.RareFish)
            {
                // RareFish raises the add rate by 15 and is listed in RateFishList instead of
                // adding coins.
                VoiceContorller.Instence.PlayXiYouYu();
                UI_GameController.Instence.CurrentAddRate += 15;
                UI_GameController.Instence.RateFishList.Add(fishData.FishId);
                CreatCoin(coll.transform, fishData.m_FishEnum);
            }
            else  if (fishData.m_FishEnum == FishEnum.SpecailFish)
            {
                VoiceContorller.Instence.PlayTeShuYu();
                CreatCoin(coll.transform, fishData.m_FishEnum);
                UI_GameController.Instence.CurrentCoinNumber += FishValue;
                UI_GameController.Instence.FishList.Add(fishData.FishId);
            }
            else if (fishData.m_FishEnum == FishEnum.ShoppingCart)
            {
                UI_GameController.Instence.CurrentCoinNumber += FishValue;
                VoiceContorller.Instence.PlayPuTongYu();
                UI_GameController.Instence.FishList.Add(fishData.FishId);
                // isNew is set before CreatCoin, which hands it to the label and clears it.
                isNew= UI_GameController.Instence.CheckIsNewFish(fishData.FishId);
                CreatCoin(coll.transform, fishData.m_FishEnum);
            }
            else if (fishData.m_FishEnum == FishEnum.BaoXiang)
            {
                VoiceContorller.Instence.PlayXiYouYu();
            }
            else if (fishData.m_FishEnum == FishEnum.Obstacle)
            {
                VoiceContorller.Instence.PlayLaJi();
            }

            UI_GameController.Instence.ShowFishTest(count);
            CreatPict(fishData.m_FishEnum);
            // A box ends the catch: the hook collider goes off, BgMove is stopped, dragging is
            // disabled and the box is recorded through PlayerAccountDB.
            if (fishData.m_FishEnum == FishEnum.BaoXiang)
            {
                SetBoxCollider(false);
                BgMove.Instence.IsAddSpeed = true;
                BgMove.Instence.SetStopBgMove();
                BgMove.Instence.IsCanControllerDrag = false;
                PlayerAccountDB.SetHaveBox(1);
            }
            // Reaching the capacity does the same stop without recording a box; a box that also
            // fills capacity runs both blocks.
            if (count >= BgMove.Instence.canNetFish)
            {
                SetBoxCollider(false);
                BgMove.Instence.IsAddSpeed = true;
                BgMove.Instence.SetStopBgMove();
                BgMove.Instence.IsCanControllerDrag = false;
            }
            CheckTask(fishData);
            // Box objects are only deactivated, and every other catch is destroyed.
            if (fishData.m_FishEnum == FishEnum.BaoXiang)
            {
                coll.gameObject.SetActive(false);
            }
            else
            {
                Destroy(coll.gameObject);
            }
        }
       

    }
    /// <summary>
    /// Advances the active task by the caught FishData, then always calls CheckTaskRate. Catch
    /// count leaves out Obstacle, and rubbish count counts only Obstacle. The single and double
    /// fish tasks match ids, and the second id is counted only when the first does not match.
    /// </summary>
    private void CheckTask(FishData fishData)
    {
        if (m_GameConTask.m_TaskEnum == TaskEnum.CaughtFishCount)
        {
            

            if (fishData.m_FishEnum != FishEnum.Obstacle)
            {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        }
        else if (m_GameConTask.m_TaskEnum == TaskEnum.SingleFishAllCount)
        {
            if (fishData.FishId == m_GameConTask.FristNeedFinishTaskID)
            {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        }
        else if (m_GameConTask.m_TaskEnum == TaskEnum.DoubleFishAllCount)
        {
            if (fishData.FishId == m_GameConTask.FristNeedFinishTaskID)
            {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
            else if (fishData.FishId == m_GameConTask.SecondNeedFinishTaskID)
            {
                m_GameConTask.CurrentSecondTaskFinishCount++;
            }
        }
        else if (m_GameConTask.m_TaskEnum == TaskEnum.FishTypeDifferentCount)
        {
            // Only distinct ids are added, so a repeat catch leaves the list unchanged.
            if (!m_GameConTask.AllFishIdDiffice.Contains(fishData.FishId))
            {
                m_GameConTask.AllFishIdDiffice.Add(fishData.FishId);
            }
        }
        else if (m_GameConTask.m_TaskEnum == TaskEnum.RubbishCount)
        {
            if (fishData.m_FishEnum == FishEnum.Obstacle)
            {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        }
        else if (m_GameConTask.m_TaskEnum == TaskEnum.SpecailFishCount)
        {
            if (fishData.m_FishEnum == FishEnum.SpecailFish)
            {
                m_GameConTask.CurrentFirstTaskFinishCount += 1;
            }
        }
        else if (m_GameConTask.m_TaskEnum == TaskEnum.xTimerNotFish)
        {
            // For the timer task, a non-Obstacle catch after BgMove.timer has passed the required
            // count completes the task at once and sets the timer to -1.
            if (fishData.m_FishEnum != FishEnum.Obstacle)
            {
                if (BgMove.Instence.timer > m_GameConTask.FristNeedFinishTaskCount)
                {
                    Debug.Log(BgMove.Instence.timer + "/////");
                    m_GameConTask.CurrentFirstTaskFinishCount = m_GameConTask.FristNeedFinishTaskCount;
                    BgMove.Instence.timer = -1;
                }

            }
        }

        m_GameConTask.CheckTaskRate();
    }
}
