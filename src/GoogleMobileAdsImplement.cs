using UnityEngine;
using System;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps one banner and one interstitial for the life of the app. Other scripts show the
/// interstitial through DisplayInterstitialAdsOnCall.
/// </summary>
public class GoogleMobileAdsImplement : MonoBehaviour {
	
	private static BannerView bannerView;
	private static InterstitialAd interstitial;
	
	/********************************************************************************
	IMPORTANT:
	AdColor must be set in Hexa
	*********************************************************************************/
	public string adBackgroundColor="9B30FF";
	
	//Function: Ensures that the object isn't destroyed going to a new scene
	private static bool objCreated = false;
	/// <summary>
	/// Only the first instance survives scene loads. The static flag stays set for the whole
	/// process, so later copies are destroyed before their Start; the scripts that hold one share
	/// the first instance's ads.
	/// </summary>
	void Awake()
	{ 
		if (objCreated == false)
		{
         	DontDestroyOnLoad(gameObject);
			objCreated = true;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
		// call for both ads at once
	    RequestBanner();
		// Both ads are requested at startup so the interstitial can finish loading before it is
		// first asked for. The banner is shown two seconds later by DisplayAds.
		RequestInterstitial();
		
		//Display Admob Banner after 2 seconds
		Invoke("DisplayAds",2);
	}
	
	/************************************************
	Description: Delay Display Ads
	***********************************************/
	public void DisplayAds(){
		ShowBanner();
	}
	
	
	
	/************************************************
	Description: Show interstitial
	***********************************************/
	public void DisplayInterstitialAdsOnCall(){ShowInterstitial();}
	
	/****************************************************************************
	Description : Request and Load Interstitial
	****************************************************************************/	
	
	public void ShowInterstitial()
	{   
	
		// If the interstitial is not loaded yet, nothing is shown this time and a new load starts,
		// so the caller has to call again later.
		if (interstitial.IsLoaded())
		{
			print("Admob- Showing Interstitial Ad");
			interstitial.Show();
		}
		else
		{
			print("Admob- Interstitial is not ready yet.");
		    interstitial.LoadAd(createAdRequest());
		}
   }
	/******************************************************************
	****************    Banner Function ******************************
	******************************************************************/
	public void ShowBanner()
	{
		print("Admob- Showing Banner Ad");
		// Relies on RequestBanner having created bannerView in Start. A call made before Start
		// would find it null.
		bannerView.Show();
	}
	
	
	public void HideBanner()
	{
		print("Admob- Hide Banner Ad");
		bannerView.Hide();
	}
	

		
	/****************************************************************************
	Admob Banners
	In DisplayAds Function : call ShowBanner();
 	 Function : RequestBanner();
	****************************************************************************/
	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		
		// Create a smart banner at the bottom of the screen.
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		// The banner handlers only log; no game state depends on them.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}
	
	/****************************************************************************
	Admob Interstitial
	In DisplayInterstitialAdsOnCall Function : call ShowInterstitial();
 	 Function : RequestInterstitial();
	****************************************************************************/
	private void RequestInterstitial()
	{
		// Create an interstitial.
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";		
		interstitial = new InterstitialAd(adUnitId);
		
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		// Load an interstitial ad and Set the color of its backgound
		interstitial.LoadAd(createAdRequest());
	}
	
	/******************************************************************
	Function: Color of the ad's background
	******************************************************************/
	
	private AdRequest createAdRequest()
	{
		
		// Create an ad request.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")  // Example test device ID
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
				.AddExtra("color_bg", adBackgroundColor)
				.Build();
	}
	
	/******************************************************************
	Function: To handle events related to the ad's lifecycle.
	******************************************************************/
	
	#region Banner callback handlers
	
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("Admob- HandleAdLoaded event received.");
	} 
	
	
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("Admob- HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("Admob- HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("Admob- HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args) 
	{
		print("Admob- HandleAdClosed event received");
	}

	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("Admob- HandleAdLeftApplication event received");
	}
	#endregion
	#region Interstitial callback handlers

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("Admob- HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialClosed event received");
		
		// A loaded interstitial is shown only once, so a new request is made on every close to
		// have the next one ready.
		interstitial.LoadAd(createAdRequest());
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialLeftApplication event received");
	}
	
	
	#endregion
	
	
}
