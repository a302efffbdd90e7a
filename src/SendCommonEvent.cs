/*
 * Forwards an ad result to the shared UnityEvent, whose listeners run immediately and in order.
 */
using UnityEngine;

/// <summary>
/// 发送全局事件
/// </summary>
public class SendCommonEvent
{
    public static SendCommonEvent Instance = new SendCommonEvent();

    //上报广告播放结果
    public void SendEvent_AD(ShowResult_Ad result)
    {
        SystemCommonEvent.Instance.GameUnityADEvent.Invoke(result);
    }
}
