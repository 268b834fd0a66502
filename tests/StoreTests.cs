using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using Ad = AMEvents.Ad;
using GEM = GameEventManager;

public class StoreTests : EngineTest
{
	readonly PurchaseClick[] buy = new PurchaseClick[3];
	Transform wait, noNet;
	UILabel price;
	GameObject disabler;
	int cancels, cats, updates;

	/// <summary>The objects a store screen has, online, after its first frame.</summary>
	public StoreTests()
	{
		// The static flag is cleared so that this screen's Purchaser has to come up again during
		// the first frame.
		Purchaser.isInitialized = false;
		Engine.Build(() =>
		{
			Scenes.Add<Purchaser>("Purchaser");
			Scenes.Add<InternetChecker>("Net");
			wait = Scenes.Obj("WaitRoot").transform;
			Scenes.Add<WaitAlert>("Wait").root = wait;
			noNet = Scenes.Obj("NoNetRoot").transform;
			Scenes.Add<NoInternetAlert>("NoNet").root = noNet;
			for (int i = 0; i < 3; i++)
				buy[i] = Scenes.Add<PurchaseClick>("Buy" + i);
			buy[1].buyId = 1; buy[2].buyId = 2;
			price = Scenes.Add<UILabel>("Price");
			price.gameObject.AddComponent<ShopTextLabel>();
			disabler = Scenes.Add<PurchaseDisabler>("Disabler").gameObject;
			Scenes.Add<Counter>("Counter");
			Scenes.Add<BannerImpressionShower>("Banner");
		});
		GEM.cancelCat += () => cancels++;
		GEM.showCat += () => cats++;
		Purchaser.updateData += () => updates++;
		Engine.Step();
	}

	static void Click<T>() where T : MonoBehaviour
	{
		Engine.Build(() => Scenes.Add<T>("Click").SendMessage("OnClick"));
	}

	[Fact]
	public void UnpaidBuyClosesTheWaitCancelsTheOfferAndCanBuyAgain()
	{
		Assert.True(Purchaser.isInitialized);
		// The first click on the unpaid No Ads button opens the wait alert. After the second click
		// and two frames the alert is hidden, the offer has been cancelled once, one interstitial
		// has shown, and No Ads is still 0.
		buy[0].SendMessage("OnClick");
		Assert.Equal(Vector3.one, wait.localScale);
		buy[0].SendMessage("OnClick");
		Engine.RunFrames(2);
		Assert.Equal(Vector3.zero, wait.localScale);
		Assert.Equal(1, cancels);
		Assert.Equal(1, Ad.Interstitial.shown);
		Assert.Equal(0, AppInfo.GetNoAds());
		// Button 1's bike is stored as BikeBought2. Unpaid, the key stays 0 and the cancel count
		// stays 1.
		buy[1].SendMessage("OnClick");
		Assert.Equal(Vector3.one, wait.localScale);
		Engine.RunFrames(2);
		Assert.Equal(Vector3.zero, wait.localScale);
		Assert.Equal(0, PlayerPrefs.GetInt("BikeBought2"));
		Assert.Equal(1, cancels);
	}

	[Fact]
	public void PaidBuysApplyNoAdsAndBikes()
	{
		StandInStore.MarkPaid("Remove Ads");
		StandInStore.MarkPaid("Ultra Bike");
		buy[0].SendMessage("OnClick");
		Engine.Step();
		buy[2].SendMessage("OnClick");
		Engine.Step();
		Assert.Equal(1, AppInfo.GetNoAds());
		Assert.True(Ad.Banner.disabled);
		Assert.Equal(1, PlayerPrefs.GetInt("BikeBought3"));
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedBike"));
		// The two purchases together raised updateData once and cancelled no offer.
		Assert.Equal(1, updates);
		Assert.Equal(0, cancels);
		Assert.Equal(Vector3.zero, wait.localScale);
		// A second later the disabler object has turned inactive.
		Engine.RunSeconds(1);
		Assert.False(disabler.activeSelf);
	}

	[Fact]
	public void OfflineBuyAndRestoreShowTheNoInternetAlert()
	{
		// The label shows the product's localized price.
		Purchaser.m_Controller.products.all[0].metadata.localizedPriceString = "$1";
		Engine.Step();
		Assert.Equal("$1", price.text);
		// After one second offline the price label is blank.
		Application.internetReachability = NetworkReachability.NotReachable;
		Engine.RunSeconds(1);
		Assert.Equal("", price.text);
		// Offline, a buy shows the no-internet alert and not the wait alert.
		buy[0].SendMessage("OnClick");
		Assert.Equal(Vector3.one, noNet.localScale);
		Assert.Equal(Vector3.zero, wait.localScale);
		Click<NoInternetAlertClose>();
		Assert.Equal(Vector3.zero, noNet.localScale);
		// Closing the alert shows one interstitial, and restoring while offline opens the alert
		// again.
		Assert.Equal(1, Ad.Interstitial.shown);
		Click<RestorePurchasesClick>();
		Assert.Equal(Vector3.one, noNet.localScale);
	}

	[Fact]
	public void RestoreAppliesMarkedProducts()
	{
		// Restore brings back only the marked product: Super Bike as BikeBought2, with No Ads
		// still 0 and RestorePurchases saved as 1.
		StandInStore.MarkPaid("Super Bike");
		Click<RestorePurchasesClick>();
		Assert.Equal(Vector3.one, wait.localScale);
		Click<WaitAlertClose>();
		Assert.Equal(Vector3.zero, wait.localScale);
		Engine.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("BikeBought2"));
		Assert.Equal(0, AppInfo.GetNoAds());
		Assert.Equal(1, PlayerPrefs.GetInt("RestorePurchases"));
	}

	[Fact]
	public void CounterAllowsTheOfferOnly60sAfterAReset()
	{
		// The first offer window and banner go through. The same pair a second later is held back,
		// so both counts stay at 1.
		GEM.SendShowNoadsWindow();
		GEM.SendShowFSBanner();
		Engine.RunSeconds(1);
		GEM.SendShowNoadsWindow();
		GEM.SendShowFSBanner();
		Assert.Equal(1, cats);
		Assert.Equal(1, Ad.Interstitial.shown);
		Engine.RunSeconds(30);
		// Counted from the first offer: the cancel comes at 31 s, the gate is still shut at 59.5
		// s, and at 61.5 s a second offer shows.
		GEM.SendCancelCat();
		Engine.RunSeconds(28.5f);
		Assert.False(Counter.canShow);
		Engine.RunSeconds(2);
		GEM.SendShowNoadsWindow();
		Assert.Equal(2, cats);
		// SendResetCounter shuts the gate again, and it is still shut one second later.
		GEM.SendResetCounter();
		Engine.RunSeconds(1);
		Assert.False(Counter.canShow);
	}

	[Fact]
	public void OfferScriptsFollowTheGateProAndNoAds()
	{
		int asks = 0;
		GEM.showNoadsWindow += () => asks++;
		BoxCollider col = null;
		ObjectPositionSetter pos = null;
		Engine.Build(() =>
		{
			Scenes.Add<PopupWindowCaller>("Caller");
			col = Scenes.Add<BoxCollider>("PopupClick");
			col.gameObject.AddComponent<PopupCallerClick>();
			pos = Scenes.Add<ObjectPositionSetter>("Pos");
			pos.positionWithBanner = Vector3.up;
		});
		// Before a lose nothing asks for the offer and the popup click is off. 2.2 s after
		// SendShowLose one ask has gone out, the click is on and the object sits at its banner
		// position.
		Engine.RunSeconds(0.9f);
		Assert.Equal(0, asks);
		Assert.False(col.enabled);
		GEM.SendShowLose();
		Engine.RunSeconds(2.2f);
		Assert.Equal(1, asks);
		Assert.True(col.enabled);
		Assert.Equal(Vector3.up, pos.transform.localPosition);
		// The action button asks for the offer once more.
		Click<ActionBut>();
		Assert.Equal(2, asks);
		// With No Ads set, within half a second the popup click turns off and the object returns
		// to position zero.
		AppInfo.SetNoAds();
		Engine.RunSeconds(0.5f);
		Assert.False(col.enabled);
		Assert.Equal(Vector3.zero, pos.transform.localPosition);
	}

	[Fact]
	public void ProActivatorLoadsItsSceneWhereProObjectsHideAndAdsStayOff()
	{
		// This scene is registered for this test only. PROversionActivator loads it after its
		// first frame, and there the ProVersionObjDisabler is no longer found while the new
		// Purchaser keeps the banner disabled.
		Engine.RegisterScene("Pro", () =>
		{
			Scenes.Add<ProVersionObjDisabler>("ProOnly");
			Scenes.Add<Purchaser>("Purchaser");
		});
		Engine.Build(() => Scenes.Add<PROversionActivator>("Pro").sceneToGo = "Pro");
		Engine.Step();
		Assert.True(PROversionActivator.pro);
		Assert.Equal(1, AppInfo.GetNoAds());
		Assert.Equal("Pro", Application.loadedLevelName);
		Assert.Null(Find<ProVersionObjDisabler>());
		Assert.True(Ad.Banner.disabled);
	}
}
