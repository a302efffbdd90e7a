// Stand-in for an iOS StoreKit review plugin (UnityStoreKitMgr): asks the platform whether the in-app review prompt exists, and logs the review page or prompt it would open.
using System;
using UnityEngine;

public class UnityStoreKitMgr
{
    public static UnityStoreKitMgr Instance = new UnityStoreKitMgr();

    /// <summary>
    /// True when the in-app review prompt can be forced, which needs iOS 10.3 or later. The host
    /// is not iOS, so this is false here and callers take their non-iOS branch.
    /// </summary>
    public bool IOSSystemVersion()
    {
        return OperatingSystem.IsIOS() && Environment.OSVersion.Version >= new Version(10, 3);
    }

    /// <summary>Opens the store's review page for this app (logged: there is no store here).</summary>
    public void GoToCommnet()
    {
        Debug.Log("UnityStoreKitMgr: would open the App Store review page of this app");
    }

    /// <summary>Shows the free "rate this app" alert (logged: there is no native dialog here).</summary>
    public void ShowFreeAlert()
    {
        Debug.Log("UnityStoreKitMgr: would show the native \"rate this app\" alert");
    }
}
