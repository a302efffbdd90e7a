/*
 * Holds the single shared ad-result UnityEvent, which SendCommonEvent invokes and listeners
 * subscribe to.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 全局事件
/// </summary>
public class SystemCommonEvent
{
    public static SystemCommonEvent Instance = new SystemCommonEvent();

    //广告播放结果事件
    public UnityEvent<ShowResult_Ad> GameUnityADEvent = new UnityEvent<ShowResult_Ad>();
}
