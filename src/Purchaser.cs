using UnityEngine;
using UnityEngine.UI;
using System;  
using UnityEngine.Purchasing;
using CustomCode;
using AMEvents;
 
[AddComponentMenu("Unity IAP/Demo")]
public class Purchaser : MonoBehaviour, IStoreListener
{
	public MarketType marketType;
	/// <summary>
	/// Never assigned here, so it stays 0, the "Remove Ads" entry.
	/// </summary>
	int removeAdsID;

	// IAP Expansion
	ProductType[] purchaseTypes = new ProductType[]
	{ProductType.NonConsumable, ProductType.NonConsumable, ProductType.NonConsumable};
	
	// Android googleplay product identifiers
	string[] googleStoreIds = new string[]
	{"no_ads", "bike1", "bike2"};
	
	// IOS product identifiers
	string[] iosStoreIds = new string[]
	{"com.evlavio.ExtremeBikeRacer3D.noads", "com.evlavio.ExtremeBikeRacer3D.bike1", 
		"com.evlavio.ExtremeBikeRacer3D.bike2"};
	
	// Mac AppStore product identifiers
	string[] macStoreIds = new string[]
	{string.Empty, string.Empty, string.Empty, string.Empty}; // iap expansion
	
	// Windows Store product identifiers
	string[] windowsStoreIds = new string[]
	{string.Empty, string.Empty, string.Empty, string.Empty}; // iap expansion
	
	// Amazon Apps product identifiers
	string[] amazonStoreIds = new string[]
	{string.Empty, string.Empty, string.Empty, string.Empty}; // iap expansion
	
	// iOS part for China Store product ids:
	string[] iosStoreIdsCHINA = new string[]
	{string.Empty, string.Empty, string.Empty, string.Empty}; // iap expansion
	
	// Windows Store part for China product  product identifiers
	string[] windowsStoreIdsCHINA = new string[]
	{string.Empty, string.Empty, string.Empty, string.Empty}; // iap expansion

	// :NAMES
	private static readonly string[] purchaseNames = new string[]
	{"Remove Ads", "Super Bike", "Ultra Bike"};
	private static readonly string[] purchaseNamesCHINA = new string[]
	{string.Empty, string.Empty, string.Empty, string.Empty}; // iap expansion
	
	public static Purchaser instance;
	
	// IAP Expansion
	private ConfigurationBuilder builder;
	
	public static IStoreController m_Controller;
	public static IAppleExtensions m_AppleExtensions; // iap expansion
	public static Action<string> buy;
	public static Action restorePurchases;
	public static Action crossPurchase;
	
	public static bool isInitialized = false;
	
	static private bool m_PurchaseInProgress;
	
	public static bool isRestorePurchases = false;
	
	private UnityEngine.UI.Selectable m_InteractableSelectable;
	
	private bool isShowMessage;
	
	private bool isInternet;
	
	public delegate void Alert();
	
	public static event PurchaseComplete purchaseComplete = delegate{};
	public delegate void PurchaseComplete(string idPurchase);
	
	public static event PurchaseInProgress purchaseInProgress = delegate{};
	public delegate void PurchaseInProgress(bool isProgress);
	
	public static event Alert showNoInternet;
	public static event Alert showWait;
	public static event Alert closeWait;
	public static event Alert updateData;
	
	/// <summary>
	/// Every store id array is indexed in step with purchaseNames, so each needs at least three
	/// entries; purchaseNames entries double as product ids.
	/// </summary>
	public void Awake()
	{
		instance = this;

		StandardPurchasingModule module = StandardPurchasingModule.Instance();
		// Only affects the fake store Unity IAP uses in the editor.
		module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;
		
		// IAP Expansion
		builder = ConfigurationBuilder.Instance(module);
		
		builder.Configure<IGooglePlayConfiguration>().SetPublicKey("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		
		string[] ids = new string[10];
		string[] idsForWindowsStore = new string[10];
		// China and Standart choose the iOS and Windows id sets; Google, Mac and Amazon ids are
		// shared.
		switch (marketType) 
		{
		case MarketType.China:
			
			ids = iosStoreIdsCHINA;
			idsForWindowsStore = windowsStoreIdsCHINA;
			break;
		case MarketType.Standart:
			ids = iosStoreIds;
			idsForWindowsStore = windowsStoreIds;
			break;
		}
	

		// IAP Expanssion
		// configure products using the builder
		for (int i = 0; i < purchaseNames.Length; ++i)
		{
			builder.AddProduct(purchaseNames[i], purchaseTypes[i], new IDs()
			                   {
				{googleStoreIds[i], GooglePlay.Name},
				
				{ids[i], AppleAppStore.Name},
				{macStoreIds[i], MacAppStore.Name},
				
				{idsForWindowsStore[i], WindowsStore.Name},
				
				{amazonStoreIds[i], AmazonApps.Name}
			});
		}
		// Now we're ready to initialize Unity IAP.
		Initialize();
	}

	void Start()
	{
		// With ads still on, waits for the CustomResourcesManager plugin; otherwise turns ads off
		// now.
		if (AppInfo.GetNoAds () == 0)
		{
			CustomResourcesManager.isInitPlugin (CrossUpdate);
		}
		else
		{
			DisableAd ();
		}

	}

	void CrossUpdate()
	{
		Ad.EnableCross (false);
	}

	public void Initialize()
	{
		UnityPurchasing.Initialize(this, builder);
	}

	void OnEnable()
	{
		Ad.CrossClicked += CrossPurchase;
		
		InternetChecker.intReach += InternetStatus;
		
		PurchaseClick.buyClick += Buy;
		ShopManager.buyClick += Buy;
		RestorePurchasesClick.restoreClick += RestorePurchases;
	}

	void OnDisable()
	{
		Ad.CrossClicked -= CrossPurchase;
		
		InternetChecker.intReach -= InternetStatus;
		
		PurchaseClick.buyClick -= Buy;
		ShopManager.buyClick -= Buy;
		RestorePurchasesClick.restoreClick -= RestorePurchases;
	}
	
	void InternetStatus (bool internet)
	{
		isInternet = internet;
	}
	
	public void Buy (int id)
	{
		// Both checks must pass: the static InternetChecker.internetOn and the last intReach
		// value.
		if (InternetChecker.internetOn) 
		{
			// An id outside 0 to 2 throws here.
			string idProduct = purchaseNames[id];

			if (isInternet)
			{
				// The wait popup shows even when a purchase is already running; no second purchase
				// starts.
				ShowWait ();
				
				if (m_PurchaseInProgress == true)
				{
					return;
				}
				
				// IAP Expansion
				m_Controller.InitiatePurchase(m_Controller.products.WithID(idProduct));
				
				// Cleared again in ProcessPurchase and OnPurchaseFailed.
				m_PurchaseInProgress = true;
				if (purchaseInProgress != null)
					purchaseInProgress (m_PurchaseInProgress);
			}
			else
			{
				// No connection: close any wait popup, then show the no-internet alert.
				CloseWait ();
				if (showNoInternet != null)
					showNoInternet ();
			}
		} 
		else 
		{
			if (showNoInternet != null)
				showNoInternet ();
		}
	}
	
	void ShowWait ()
	{
		if (showWait != null)
			showWait ();
	}
	
	static void CloseWait ()
	{
		if (closeWait != null)
			closeWait ();
	}
	
	/// <summary>
	/// Called when Unity IAP is ready to make purchases.
	/// </summary>
	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		// Buy and restore rely on these statics, which stay null until initialization succeeds.
		m_Controller = controller;
		
		// IAP Expansion
		m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
		m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
		
		isInitialized = true;

		Debug.Log("Initialized OK");
	}

	/// <summary>
	/// Called when a purchase completes.
	/// May be called at any time after OnInitialized().
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		Debug.Log("Purchase OK: " + e.purchasedProduct.definition.id);
		Debug.Log("Receipt: " + e.purchasedProduct.receipt);

		// Cleared before the product effects so listeners see the purchase as finished.
		m_PurchaseInProgress = false;
		if (purchaseInProgress != null)
			purchaseInProgress (m_PurchaseInProgress);

		// REMOVE ADS
		string idProduct = e.purchasedProduct.definition.id;

		// Product ids are the purchaseNames entries, so names are compared here.
		if (idProduct == purchaseNames [0])
		{
			AppInfo.SetNoAds ();
			Ad.Banner.DisableAd ();

		}
		else if (idProduct == purchaseNames [1])
		{
			// Super Bike unlocks and selects bike 2; Ultra Bike, bike 3.
			SetBike (2);
			SendUpdateData ();
		}
		else if (idProduct == purchaseNames [2])
		{
			SetBike (3);
			SendUpdateData ();
		}
		else if (idProduct == purchaseNames [3])
		{
		}
		else if (idProduct == purchaseNames [4])
		{
		}
		
		// No null check needed: the event starts with an empty handler.
		purchaseComplete (e.purchasedProduct.definition.id);
		CloseWait ();

		// SHOW now BANNER on the next click on cat
		GameEventManager.SendBuyCat ();
		
		// Return a flag indicating whether this product has completely been received, or if the application needs 
		// to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
		// saving purchased products to the cloud, and when that save is delayed. 
		return PurchaseProcessingResult.Complete;
	}

	void SetBike (int id)
	{
		AppInfo.SetBuyBike (id);
		AppInfo.SetSelectedBike (id);
	}
	
	void SendUpdateData ()
	{
		if (updateData != null)
			updateData ();
	}

	public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
	{
		// Purchase failed, based on product information determine the cause
		// and prompt user accordingly
		Debug.Log("Purchase failed: " + item.definition.id);
		Debug.Log(r);

		// Only a failed Remove Ads purchase cancels the cat window and asks for the fullscreen
		// banner.
		if (item.definition.id == purchaseNames [removeAdsID])
		{
			GameEventManager.SendCancelCat ();
			GameEventManager.SendShowFSBanner ();
		}

		m_PurchaseInProgress = false;
		if (purchaseInProgress != null)
			purchaseInProgress (m_PurchaseInProgress);

		CloseWait ();
	}
	
	// IAP Expansion
	public void OnInitializeFailed(InitializationFailureReason error)
	{
		isInitialized = false;
		
		Debug.Log ("Billing failed to initialize!");
		switch (error)
		{
		case InitializationFailureReason.AppNotKnown:
			Debug.LogError("Is your App correctly uploaded on the relevant publisher console?");
			break;
		case InitializationFailureReason.PurchasingUnavailable:
			// Ask the user if billing is disabled in device settings.
			Debug.Log("Billing disabled!");
			break;
		case InitializationFailureReason.NoProductsAvailable:
			// Developer configuration error; check product metadata.
			Debug.Log("No products available for purchase!");
			break;
		}
	}

	/// <summary>
	/// Force-resets the ad cooldown, then buys product 0, Remove Ads.
	/// </summary>
	public void CrossPurchase ()
	{
		GameEventManager.SendResetCounter ();
		Buy (removeAdsID);
	}

	/// <summary>
	/// Static so it can run without an instance; clears the banner and stores no-ads.
	/// </summary>
	public static void DisableAd ()
	{
		Ad.Banner.DisableAd ();
		AppInfo.SetNoAds ();
	}

	private void RestorePurchases ()
	{
		// Restore uses the Apple extension and checks only isInternet, not
		// InternetChecker.internetOn.
		if (isInternet) 
		{
			isRestorePurchases = true;
			
			m_AppleExtensions.RestoreTransactions(OnTransactionsRestored);
			
			ShowWait ();
		}
		else
		{
			if (showNoInternet != null)
				showNoInternet ();
		}
	}

	/// <summary>
	/// The wait popup closes on success or failure; the flag is stored only on success.
	/// </summary>
	public static void OnTransactionsRestored(bool success)
	{
		isRestorePurchases = false;
		
		Debug.Log("Transactions restored.");
		
		if (success)
		{
			AppInfo.SetRestorePurchases ();
		}
		
		CloseWait ();
	}
	
	/// <summary>
	/// Deferred purchases close the wait popup but stay in progress until ProcessPurchase or
	/// OnPurchaseFailed.
	/// </summary>
	private void OnDeferred(Product item)
	{
		Debug.Log("Purchase deferred: " + item.definition.id);
		CloseWait ();
	}
}
