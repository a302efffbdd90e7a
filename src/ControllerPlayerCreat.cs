/*
 * Creates the player character under this object at Start and on each later CreatPlayer call. Each
 * call replaces the previous instance and passes the new one's transform to UI_GameController.
 */
using UnityEngine;

public class ControllerPlayerCreat : MonoBehaviour
{
   public UI_GameController UI_GameController;

    public GameObject m_NvPlayerPrefab;
    public GameObject m_NanPlayerPrefab;

    public GameObject m_CurrentPlayerPrefab;

    void Start()
    {
        CreatPlayer();
    }
   
    GameObject currentPlayer;
    int count;
    public void CreatPlayer()
    {
        // Player id 7 selects m_NvPlayerPrefab; every other id selects m_NanPlayerPrefab.
        if (PlayerAccountDB.GetCurrentPlayerId == 7)
        {
            m_CurrentPlayerPrefab = m_NvPlayerPrefab;
        }
        else
        {
            m_CurrentPlayerPrefab = m_NanPlayerPrefab;
        }
        count++;
        Destroy(currentPlayer);
            currentPlayer = Instantiate(m_CurrentPlayerPrefab);
            currentPlayer.SetActive(true);
            currentPlayer.transform.SetParent(this.transform);
            currentPlayer.transform.localPosition = Vector3.zero;
            currentPlayer.transform.localScale = Vector3.one;
            // count keeps names unique across calls (the second call gives "nv2") whichever prefab
            // was used.
            currentPlayer.name = "nv"+count;
        UI_GameController.ShowFishRodPlayer(currentPlayer.transform);

    }
}
