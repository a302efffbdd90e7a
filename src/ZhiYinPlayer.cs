/*
 * Steps through a tutorial: OpenPage activates only the ZhiYinList entry at Index, shows BtnPanel
 * and m_Player for Index 1 to 4, and always hides jiantoushouzhi. Each ClickPanelBtn advances
 * Index by one and refreshes; after the click that takes Index past 4, AddFirstGetNewFish is
 * called, jiantoushouzhi is shown and the guide hides itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 选择人物指引
/// </summary>
public class ZhiYinPlayer : MonoBehaviour
{
    public GameObject BtnPanel;//按钮提示
    public int Index;
    public List<GameObject> ZhiYinList = new List<GameObject>();
    public GameObject m_Player;
    public GameObject jiantoushouzhi;
    // Use this for initialization
    void Start()
    {
        OpenPage();
    }
    /// <summary>
    /// 分页指引界面
    /// </summary>
    public void OpenPage()
    {
        for (int i = 0; i < ZhiYinList.Count; i++)
        {
            if (i == Index)
            {
                ZhiYinList[i].SetActive(true);
            }
            else
            {
                ZhiYinList[i].SetActive(false);
            }
        }
        if (Index > 0 && Index < 5)
        {
            BtnPanel.SetActive(true);
            m_Player.SetActive(true);
        }
        else
        {
            BtnPanel.SetActive(false);
            m_Player.SetActive(false);
        }
        jiantoushouzhi.SetActive(false);
    }
    public void ClickPanelBtn()
    {
        Index++;
        VoiceContorller.Instence.PlayDianjiBtn();
        OpenPage();
        // e.g. a click at Index 4 makes it 5: OpenPage hides the panel and player, then this
        // branch runs, so jiantoushouzhi ends up shown.
        if (Index > 4)
        {
            //如果点击指引超过4次，就删除，如果没达到，等再次点击来触发，直到+4
            PlayerAccountDB.AddFirstGetNewFish();
            jiantoushouzhi.SetActive(true);
            this.gameObject.SetActive(false);
        }
    }
}
