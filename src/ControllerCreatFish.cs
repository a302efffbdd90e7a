/*
 * Spawns a session's fish from shop config rows, keeps every spawned fish in AllFishList and hands
 * their 2D colliders to the hook component m_gou. LoadDB destroys the previous fish and schedules
 * Creat40Fish, which walks config ids 1 to 147 and spawns each row whose depth fits within
 * m_bgMove.canDepth plus 40. CreatSceneFish reads the shared info field, so each loop sets info
 * before calling it. m_bgMove is set only in Start, so Creat40Fish needs Start to have run. After
 * every spawn call, SetBox rebuilds the hook's collider list from the whole list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControllerCreatFish : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the most recently awakened instance is the one reached through this
    /// field.
    /// </summary>
    public static ControllerCreatFish Instence =null;
   public Transform m_SceneFishTransform;
    /// <summary>
    /// Every fish and neighbour fish spawned so far; LoadDB and DeleteAll destroy them and empty
    /// the list.
    /// </summary>
    public List<GameObject> AllFishList=new List<GameObject>();
    public GameObject m_TX_x;
    public GameObject m_TX_z;
    public GameObject m_TX_d;
    /// <summary>
    /// The effect prefab picked for the last special fish; it is overwritten on each pick.
    /// </summary>
    public GameObject m_currentTx;

    /// <summary>
    /// MainFishIds in TX_xiaoId get m_TX_x and ids in TX_daId get m_TX_d. A special fish in neither
    /// list gets m_TX_z.
    /// </summary>
    public List<int> TX_xiaoId = new List<int>();
    public List<int> TX_daId = new List<int>();

    public GameObject m_Panel;
    private BgMove m_bgMove;
    private int Fishcount;
    /// <summary>
    /// The config row CreatSceneFish works on. The caller must assign it before each CreatSceneFish
    /// call, because that method takes only the index, which it uses for names.
    /// </summary>
    public ShopBuyRoleInfo info = new ShopBuyRoleInfo();
    public Gou m_gou;
    void Awake()
    {
        Instence = this;
        m_Panel.SetActive(true);
    }
    void Start()
    {
        // Cached here rather than in Awake, so the depth check in Creat40Fish depends on Start
        // having run.
        m_bgMove = BgMove.Instence;
    }
      
    public void LoadDB()
    {
        Fishcount = 0;
        for (int i = 0; i < AllFishList.Count; i++)
        {
            // Destroy only takes effect at the end of the frame, but the list is cleared at once,
            // so nothing here touches the old fish again.
            Destroy(AllFishList[i]);
        }
        AllFishList.Clear();
        // Invoke finds the method by its name string, so renaming Creat40Fish silently stops
        // spawning.
        Invoke("Creat40Fish", 0);
    }
    private void Creat40Fish()
    {

        // Covers ids 1 through 147.
        for (int i = 1; i < 148; i++)
        {

            info = LoadGameConfigDB.Instance.GetShopBuyRoleInfo(i);
            // -MaxLine is compared as a depth. With canDepth 30 the limit is 70, so MaxLine -60
            // spawns (60 <= 70) and MaxLine -80 is skipped.
            if (-info.MaxLine <= (m_bgMove.canDepth + 40))
            {
                CreatSceneFish(i);
            }

        }

    }
    private void Creat40_80Fish()
    {

        // Unlike Creat40Fish, this applies no depth check and spawns ids 40 to 79.
        for (int i = 40; i < 80; i++)
        {

            info = LoadGameConfigDB.Instance.GetShopBuyRoleInfo(i);
            CreatSceneFish(i);

        }

    }
    private void Creat80_120Fish()
    {

        for (int i = 80; i < 120; i++)
        {

            info = LoadGameConfigDB.Instance.GetShopBuyRoleInfo(i);
            CreatSceneFish(i);

        }

    }
    private void Creat120_1380Fish()
    {

        // Covers ids 120 through 145, with no depth check.
        for (int i = 120; i < 146; i++)
        {
            info = LoadGameConfigDB.Instance.GetShopBuyRoleInfo(i);
            CreatSceneFish(i);
        }

    }
    void CreatSceneFish(int index)
    {
        // The prefab comes from the row's MainFishId, not from index.
        GameFishDataTableInfo otherFishInfo = LoadGameConfigDB.Instance.GetFishInfo(info.MainFishId);

        // Ids strictly between 100 and 200 are special fish. Exactly 100 and 200 fall through to
        // the last branch.
        if (info.MainFishId < 200 && info.MainFishId > 100)
        {
            // The integer Random.Range excludes its maximum, so chance is 0 to 99 and a special
            // fish appears 60 times in 100.
            int chance = Random.Range(0, 100);
            if (chance < 60)
            {
                GameObject GoFish = Instantiate(otherFishInfo.SceneFishprefab, this.transform.position, Quaternion.identity);
                GoFish.transform.SetParent(m_SceneFishTransform);
                // The maximum is exclusive: MaxLine -5 and MinLine -2 give rows -5 to -3, so y is
                // -500 to -300. If the two are equal, MaxLine itself is used.
                int row = Random.Range(info.MaxLine, info.MinLine);
                // x runs from -200 to 199 in the parent's local space.
                int weizhi = Random.Range(-200, 200);
                GoFish.transform.localPosition = new Vector3(weizhi, row * 100, 0);
                GoFish.transform.localScale = Vector3.one;
                Fishcount++;
                GoFish.name = "specailfish" + index;
                AllFishList.Add(GoFish);
                if (TX_xiaoId.Contains(info.MainFishId))
                {
                    m_currentTx = m_TX_x;
                }
                else if (TX_daId.Contains(info.MainFishId))
                {
                    m_currentTx = m_TX_d;
                }
                else
                {
                    m_currentTx = m_TX_z;
                }
                GameObject TX = Instantiate(m_currentTx, this.transform.position, Quaternion.identity);
                // Parented to the fish, so the effect is destroyed along with it.
                TX.transform.SetParent(GoFish.transform);
                TX.transform.localPosition = Vector3.zero;
                TX.transform.localScale = Vector3.one;
            }
        }
        else if (info.MainFishId < 300 && info.MainFishId > 200)
        {

            // Ids strictly between 200 and 300 spawn MainFishCount copies and get no effect.
            for (int j = 0; j < info.MainFishCount; j++)
            {
                GameObject GoFish = Instantiate(otherFishInfo.SceneFishprefab, this.transform.position, Quaternion.identity);
                GoFish.transform.SetParent(m_SceneFishTransform);
                int row = Random.Range(info.MaxLine,info.MinLine);
                int weizhi = Random.Range(-200, 200);
                GoFish.transform.localPosition = new Vector3(weizhi, row * 100, 0);
                GoFish.transform.localScale = Vector3.one;
                Fishcount++;
                GoFish.name = "xiyouyu" + index;
                AllFishList.Add(GoFish);
            }

        }
        else
        {
            // Every other id, including 100, 200 and 300 exactly, spawns MainFishCount main fish
            // and then OtherFishCount neighbours.
            for (int i = 0; i < info.MainFishCount; i++)
            {
                GameObject GoFish = Instantiate(otherFishInfo.SceneFishprefab, this.transform.position, Quaternion.identity);
                GoFish.transform.SetParent(m_SceneFishTransform);
                int row = Random.Range(info.MaxLine,info.MinLine);
                    int weizhi = Random.Range(-200, 200);
                GoFish.transform.localPosition = new Vector3(weizhi,row*100,0);
                GoFish.transform.localScale = Vector3.one;
                Fishcount++;
                GoFish.name = "fish" + index;
                AllFishList.Add(GoFish);

            }
            for (int i = 0; i < info.OtherFishCount; i++)
            {
                // Picks MainFishId + 1 or + 2. Results above 47 become 47, and 19, 23 and 29 each
                // drop by one. For example, MainFishId 17 gives 18 or 19, and 19 becomes 18.
                int nextFishId = Random.Range(info.MainFishId + 1, info.MainFishId + 3);
                if (nextFishId > 47)
                {
                    nextFishId = 47;
                }
                else if (nextFishId == 19)
                {
                    nextFishId = 18;
                }
                else if (nextFishId == 23)
                {
                    nextFishId = 22;
                }
                else if (nextFishId == 29)
                {
                    nextFishId = 28;
                }
                GameFishDataTableInfo nextFish = LoadGameConfigDB.Instance.GetFishInfo(nextFishId);
                GameObject GoFish = Instantiate(nextFish.SceneFishprefab, this.transform.position, Quaternion.identity);
                GoFish.transform.SetParent(m_SceneFishTransform);
                int row = Random.Range(info.MaxLine,info.MinLine);
                int weizhi = Random.Range(-200, 200);
                GoFish.transform.localPosition = new Vector3(weizhi, row * 100,0);
                GoFish.transform.localScale = Vector3.one;
                Fishcount++;
                GoFish.name = "suijifish" + index;
                AllFishList.Add(GoFish);
            }
        }

        // Rebuilt after every call, so the hook's list always matches AllFishList in the same
        // order.
        SetBox();
    }
    private void SetBox() { 
        m_gou.m_ControllerCreatFishAllFishList.Clear();
        for (int i = 0; i < AllFishList.Count; i++)
        {
            m_gou.m_ControllerCreatFishAllFishList.Add(AllFishList[i].GetComponent<Collider2D>());
        }
    }
    /// <summary>
    /// Destroys the fish without spawning new ones. Fishcount and the hook's collider list are left
    /// as they are.
    /// </summary>
    public void DeleteAll()
    {
        for (int i = 0; i < AllFishList.Count; i++)
        {
            Destroy(AllFishList[i]);
        }
        AllFishList.Clear();

    }
}
