/*
 * Handles in-app purchases through Unity IAP. Start initializes the store once, the button
 * handlers start purchases by product ID, and ProcessPurchase handles each purchase the store
 * reports. On the first purchase while the account flag is 0, it records analytics, sets the flag,
 * hides the buy button and destroys the banner. It then posts the receipt payload to Apple's
 * receipt verification service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using static Umeng.GA;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IapVerifyTest : MonoBehaviour, IStoreListener
{
	public Image m_image;

	public Image m_image_not;

	public Sprite En_sprite;

	public Sprite Ch_sprite;

	public GameObject m_BuyBtnObj;

	/// <summary>
	/// Static, so a store initialized by one instance is reused by every other, and Start skips
	/// initializing it again.
	/// </summary>
	private static IStoreController m_StoreController;

	private static IExtensionProvider m_StoreExtensionProvider;

	public Text debText;

	public const string product_1 = "remove_ads";

	public const string product_2 = "package2";

	public const string product_3 = "package3";

	public bool isGooglePlay = true;

	public void butBtnP1()
	{
		BuyProductID(product_1);
		if (VoiceContorller.Instence != null)
		{
			VoiceContorller.Instence.PlayDiJi();
		}
	}

	public void butBtnP2()
	{
		BuyProductID(product_2);
	}

	public void butBtnP3()
	{
		BuyProductID(product_3);
	}

	public void SetImage()
	{
		// The buy button is shown only while GetHaveAds returns 0, and ProcessPurchase hides it
		// when it sets the flag.
		if (PlayerAccountDB.GetHaveAds == 0)
		{
			m_BuyBtnObj.SetActive(true);
		}
		else
		{
			m_BuyBtnObj.SetActive(false);
		}
	}

	public void BuyProductID(string productId)
	{
		// This event is logged for every product ID, not only remove_ads.
		UmengAnalytics.Instence.AnalyticsEvent("Click_NoAds");
		// Before OnInitialized has run, or after initialization failed, this only logs and nothing
		// is bought.
		if (IsInitialized())
		{
			Product product = m_StoreController.products.WithID(productId);
			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);
			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		// The receipt is a JSON string, and if it decodes to null the purchase completes without
		// granting anything.
		Dictionary<string, object> dictionary = (Dictionary<string, object>)MiniJson.JsonDecode(args.purchasedProduct.receipt);
		if (dictionary == null)
		{
			return PurchaseProcessingResult.Complete;
		}
		string store = (string)dictionary["Store"];
		string payload = (string)dictionary["Payload"];
		// Only the first purchase while the flag is 0 reaches this block, so later purchases of
		// any product skip the analytics and the banner call.
		if (PlayerAccountDB.GetHaveAds == 0)
		{
			UmengAnalytics.Instence.AnalyticsEvent("Buy_NoAds");
			UmengAnalytics.Instence.AnalyticsPay(6.0, PaySource.AppStore, 6.0);
			PlayerAccountDB.SetHaveAds();
			m_BuyBtnObj.SetActive(false);
			AdmobModeCeShi.Instence.BannerDestroy();
		}
		ShowTExt("收据 : " + payload);
		// Any exception from building, sending or reading the request is caught, and the method
		// still returns Complete.
		try
		{
			string json = "{\"receipt-data\":\"" + payload + "\"}";
			byte[] bytes = Encoding.UTF8.GetBytes(json);
			WebRequest webRequest = WebRequest.Create("https://buy.itunes.apple.com/verifyReceipt");
			webRequest.Method = "POST";
			webRequest.ContentType = "application/json";
			webRequest.ContentLength = bytes.Length;
			using (Stream stream = webRequest.GetRequestStream())
			{
				stream.Write(bytes, 0, bytes.Length);
				stream.Flush();
			}
			WebResponse response = webRequest.GetResponse();
			string responseBody = string.Empty;
			using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
			{
				responseBody = streamReader.ReadToEnd().Trim();
			}
		}
		catch (Exception)
		{
		}
		// Complete tells Unity IAP the purchase is finished, so it is not delivered to
		// ProcessPurchase again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
	}

	public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
	{
	}

	public void ShowTExt(string str)
	{
		if (debText != null)
		{
			debText.text = str;
		}
	}

	public void InitializePurchasing()
	{
		if (!IsInitialized())
		{
			ConfigurationBuilder configurationBuilder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			configurationBuilder.AddProduct(product_1, ProductType.Consumable);
			configurationBuilder.AddProduct(product_2, ProductType.Consumable);
			configurationBuilder.AddProduct(product_3, ProductType.Consumable);
			UnityPurchasing.Initialize(this, configurationBuilder);
		}
	}

	private bool IsInitialized()
	{
		// OnInitialized sets both fields together, so this is true only after initialization
		// succeeds.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	private void Start()
	{
		if (isGooglePlay && m_StoreController == null)
		{
			InitializePurchasing();
		}
		SetImage();
	}
}
