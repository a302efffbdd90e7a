/*
 * Drives a reward-box panel. On enable it reloads the owned rod ids, shows the closed box with the
 * watch-ad and give-up buttons, and subscribes to ad results. Clicking the ad button records
 * OpenBox as the pending ad. A Finished result then opens the box, and 0.5 s later SetChiXu draws
 * a prize and shows it. Closing or cancelling shows the over panel, clears the have-box flag,
 * plays the close animation, and deactivates the panel 0.1 s later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class UI_ControllerBox : MonoBehaviour
{
    public Text m_DepthNumText;
    public Text m_NetNumText;
    public Text m_LosNumText;

    public Text m_AddCoinText;

    public int index;
    public int AddCoin;

    public GameObject m_OpenBox;
    public GameObject CloseBox;
    public GameObject m_ChiXuBox;
    public GameObject m_LookAd;
    public GameObject m_Fangqi;
    public GameObject GongXi;

    public List<GameObject> AwardList = new List<GameObject>();

    public List<int> OwnFishRodIdList = new List<int>();

    public AdEnum adEnum;

    public Animator m_BoxAnimator;

    private void OnEnable()
    {
        OwnFishRodIdList = FishRodSaveDB.Instance.GetDict();
        CloseBox.SetActive(true);
        m_OpenBox.SetActive(false);
        m_ChiXuBox.SetActive(false);
        GongXi.SetActive(false);
        SetNotShow();

        // Added on every enable and removed on disable, so only an open box listens.
        SystemCommonEvent.Instance.GameUnityADEvent.AddListener(OnEvent_ShowAD_Click);
    }
    private void OnDisable()
    {
        SystemCommonEvent.Instance.GameUnityADEvent.RemoveListener(OnEvent_ShowAD_Click);
    }
    void OnEvent_ShowAD_Click(ShowResult_Ad arg0)
    {
        // Only a Finished result opens the box, and only while OpenBox is pending. Any Finished
        // result resets the pending ad, so a later result without a new click reopens nothing.
        if (arg0 == ShowResult_Ad.Finished)
        {
            print("广告成功");
            if (adEnum == AdEnum.OpenBox)
            {
                CloseBox.SetActive(false);
                m_OpenBox.SetActive(true);
                m_LookAd.SetActive(false);
                m_Fangqi.SetActive(false);
                Invoke("SetChiXu", 0.5f);
            }

            adEnum = AdEnum.None;
        }
    }

    void SetNotShow()
    {
        for(int i = 0; i < AwardList.Count; i++)
        {
            AwardList[i].SetActive(false);
        }
        m_LookAd.SetActive(true);
        m_Fangqi.SetActive(true);
    }
    void SetAdd()
    {
        // Depth shows 30 m plus 10 m per level above 1, so level 3 reads 50m.
        m_DepthNumText.text = (30 + (PlayerAccountDB.GetDepthLevel - 1) * 10).ToString() + "m";
        // Net capacity is 3 at level 1 and rises by one per level.
        m_NetNumText.text = (3 + PlayerAccountDB.GetNetLevel - 1).ToString() + "Fish";
        m_LosNumText.text = "+" + (3 + PlayerAccountDB.GetLostLevel - 1).ToString() + "$/Min";
    }


    public void ClickLookAdOpenBox()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        print("标记1+激励视频方法触发");
        AdmobModeCeShi.Instence.Jone();
        adEnum = AdEnum.OpenBox;
        UI_UnityAds.Instance.CurrentAdEnum = AdEnum.OpenBox;
    }
    void SetChiXu()
    {
        ExtractPrize();

        VoiceContorller.Instence.PlayKaiXiang();
        GongXi.SetActive(true);
        CloseBox.SetActive(false);
        m_OpenBox.SetActive(false);
        m_ChiXuBox.SetActive(true);
    }
    void ExtractPrize()
    {
        AddCoin = 0;
        // Random.Range over ints excludes the upper bound, so the roll is 0–99. Rolls 0–9 upgrade
        // the lost level (award 2), 10–19 the depth level (award 1), 20–29 the net level (award
        // 0), 30–34 grant rod 5 and 35–39 rod 6. Rolls 40–99 pay coins (award 3).
        int chance = Random.Range(0, 100);
        if (chance < 10)
        {
            Debug.Log("离线");
            PlayerAccountDB.SetLostLevel();
            index = 2;
            UI_GameController.Instence.SetTextNumber();
        }
        else if (chance < 20)
        {
            Debug.Log("鱼线");
            PlayerAccountDB.SetDepthLevel();
            index = 1;
            UI_GameController.Instence.SetTextNumber();
        }
        else if (chance < 30)
        {
            Debug.Log("渔网");
            PlayerAccountDB.SetNetLevel();
            UI_GameController.Instence.SetTextNumber();
            index = 0;
        }
        else if (chance < 35)
        {
            Debug.Log("传奇");

            // A rod the player already owns turns into 3× LengthNeedMoney coins under award 3. A
            // new rod is saved into the owned list and shown as award 4, or 5 for rod 6.
            if (OwnFishRodIdList.Contains(5))
            {
                AddCoin = UI_GameController.Instence.LengthNeedMoney * 3;
                index = 3;

            }
            else
            {
                OwnFishRodIdList.Add(5);
                FishRodSaveDB.Instance.SaveTime(OwnFishRodIdList);
                index = 4;
            }

        }
        else if (chance < 40)
        {
            Debug.Log("宝石");

            if (OwnFishRodIdList.Contains(6))
            {
                AddCoin = UI_GameController.Instence.LengthNeedMoney * 3;
                index = 3;
            }
            else
            {
                OwnFishRodIdList.Add(6);
                FishRodSaveDB.Instance.SaveTime(OwnFishRodIdList);
                index = 5;
            }
        }
        else
        {
            // The cast truncates: a LengthNeedMoney of 100 pays 220, and 45 pays 99.
            AddCoin = (int)(UI_GameController.Instence.LengthNeedMoney * 2.2f);
            index = 3;
        }
        // This runs for every outcome. AddCoin stays 0 for the level upgrades and for new rods.
        PlayerAccountDB.SetAllCoin(AddCoin);
        // The C0 format writes a currency string with no decimals in the current culture.
        m_AddCoinText.text = "+" + string.Format("{0:C0}", AddCoin);
        ShowAward();
    }
    void ShowAward()
    {
        // Only the entry at index is activated. If index lies beyond the list, every entry is
        // hidden.
        for(int i = 0; i < AwardList.Count; i++)
        {
            if (i == index)
            {
                AwardList[i].SetActive(true);
            }
            else
            {
                AwardList[i].SetActive(false);
            }
        }
    }

    public void ClickToOver()
    {
        LoadOverScene();
    }
    public void LoadOverScene()
    {
        UI_GameController.Instence.m_OverPanel.SetActive(true);
        if (PlayerAccountDB.GetHaveBox == 1)
        {
            PlayerAccountDB.SetHaveBox(0);
        }
        m_BoxAnimator.Play("CloseBox");
        // The short delay lets the close animation start before the panel is deactivated.
        Invoke("ClosePanel", 0.1f);
    }
    void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }
    public void ClickCansle()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        LoadOverScene();
    }
    
}
