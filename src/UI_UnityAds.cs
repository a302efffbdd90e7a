/*
 * Scene singleton that records which AdEnum purpose the current ad request serves.
 */
using UnityEngine;

/// <summary>
/// 记录当前请求的广告用途
/// </summary>
public class UI_UnityAds : MonoBehaviour
{
    public static UI_UnityAds Instance = null;

    public AdEnum CurrentAdEnum;

    private void Awake()
    {
        Instance = this;
    }
}
