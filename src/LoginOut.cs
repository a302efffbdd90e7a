/*
 * Keeps a static reference to the latest instance and initializes the Facebook SDK on Start if
 * needed. It shares a fixed store link through Facebook and logs the callback outcome.
 */
using System;
using Facebook.Unity;
using UnityEngine;

public class LoginOut : MonoBehaviour
{
	public static LoginOut Instance = null;

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		if (!FB.IsInitialized)
		{
			FB.Init();
		}
	}

	public void FacebookShare()
	{
		FB.ShareLink(new Uri("https://play.google.com/store/apps/details?id=com.zalletor.fishingtalent"), string.Empty, string.Empty, null, ShareCallback);
		print("分享——标记");
	}

	private void ShareCallback(IShareResult result)
	{
		// A cancelled share and an error take the same branch, and a missing post ID still counts
		// as success.
		if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
		{
			Debug.Log("ShareLink Error: " + result.Error);
		}
		else if (!string.IsNullOrEmpty(result.PostId))
		{
			Debug.Log(result.PostId);
		}
		else
		{
			Debug.Log("ShareLink success!");
		}
	}
}
