using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the example's scenes the way a user types commands.
/// </summary>
public static class Play
{
    /// <summary>A fresh install with only the given saved values ("key", value pairs; int or string), then MainScene.</summary>
    public static void Fresh(params object[] prefs)
    {
        FreshIn("MainScene", 7, prefs);
    }

    public static void FreshIn(string scene, int seed, params object[] prefs)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        for (int i = 0; i < prefs.Length; i += 2)
        {
            if (prefs[i + 1] is int n)
            {
                PlayerPrefs.SetInt((string)prefs[i], n);
            }
            else
            {
                PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
            }
        }
        Restart(false, scene, seed);
    }

    /// <summary>The app started again with what is saved: recorders empty, the engine seeded, ad loads failing on both networks when adsFail.</summary>
    public static void Restart(bool adsFail = false, string scene = "MainScene", int seed = 7)
    {
        Engine.Reset();
        Random.InitState(seed);
        Umeng.Analytics.Reported.Clear();
        Facebook.Unity.FB.SharedLinks.Clear();
        CodX.Android.AndroidCommons.Vibrations.Clear();
        AndroidJavaObject.Calls.Clear();
        AndroidJavaObject.NoActivityFound = false;
        AudienceNetwork.AudienceNetworkStandIn.LoadsFail = adsFail;
        GoogleMobileAds.Api.AdMobStandIn.LoadsFail = adsFail;
        // A new process: IapVerifyTest has no store controller in its static fields yet.
        foreach (string field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
        {
            typeof(IapVerifyTest).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        Host.Start(scene);
    }

    /// <summary>Runs typed commands; a command that reports an error fails the test.</summary>
    public static string Do(params string[] lines)
    {
        StringBuilder sb = new StringBuilder();
        foreach (string line in lines)
        {
            string output = Host.Execute(line);
            Assert.DoesNotContain("error:", output);
            sb.Append(output).Append('\n');
        }
        return sb.ToString();
    }

    public static string Show()
    {
        return Host.Execute("show");
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>Holds the power bar for the given seconds and lets go: the cast.</summary>
    public static void Cast(float hold = 0.5f)
    {
        Do("tap UI_GameController ClickEnegy", "wait " + hold, "tap UI_GameController ClickEnegy");
    }
}
