using UnityEngine;

public class GooglePlayComment : MonoBehaviour
{

    /// <summary>
    /// Opens the store page, marks the rating as done once it opened and hides the prompt.
    /// </summary>
    public void Commennt()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        try
        {
            OnRateToHuawei();
            PlayerAccountDB.SetGoComment();
        }
        catch (AndroidJavaException)
        {
            // No store app to open the page: the rating is asked for again later.
        }
        this.gameObject.SetActive(false);
    }
    public void OnRateToHuawei()
    {
        RateToOther("com.example.app", "com.android.vending");
    }
    public static void RateToOther(string appPkg, string marketPkg)
    {
        // In the Editor nothing is opened and no exception occurs, so Commennt still records the
        // rating there.
        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_VIEW"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "market://details?id=" + appPkg);
            intentObject.Call<AndroidJavaObject>("setData", uriObject);
            // 设置你的应用市场包名
            intentObject.Call<AndroidJavaObject>("setPackage", marketPkg);
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            // The intent is started from Unity's current activity, so this runs on an Android
            // player.
            currentActivity.Call("startActivity", intentObject);
        }
    }
    public void ClickNo_Thank()
    {
        VoiceContorller.Instence.PlayDianjiBtn();
        this.gameObject.SetActive(false);
    }
}
