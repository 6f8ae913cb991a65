using UnityEngine;
using UnityEngine.Networking;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

/// <summary>
/// Drives the banner and interstitial ads and the video and rewarded video placements; DontShowAds
/// suppresses every ad except the rewarded one.
/// </summary>
public class Ads : MonoBehaviour
{
	public bool TestAds;
	public string AppID;
	public string InterstitialAdID;
	public string BannerAdID;
	[Space(10)]
	public string TestAppID;
    public string TestInterstitialAdID;
    public string TestBannerAdID;
    InterstitialAd interstitial;
    BannerView bannerView;

    [HideInInspector]
	public bool videoAdLoaded;
	[HideInInspector]
	public bool openedVideoAd;
	[HideInInspector]
	public bool doReward;

	private bool adLoaded;

    private Texture2D mainImageTexture;
    private string headline;

	[HideInInspector]
	public bool DontShowAds;
	bool bannerInitilized;
	float timeTrack;

	[Space(12)]
	public string UnityAdID = "UNITY_GAME_ID";
	public string UnityiOSAdID = "UNITY_IOS_GAME_ID";

	public mainmenu _mainMenu;

	private bool isFirstRun = true;

	void Start ()
	{
		// Falls back to the test unit IDs when test mode is on or either ID is null, and requests
		// the interstitial again under the test ID.
		if (TestAds || InterstitialAdID == null || BannerAdID == null)
		{
			InterstitialAdID = TestInterstitialAdID;
			BannerAdID = TestBannerAdID;
			RequestInterstitialAd();
		}

		MobileAds.Initialize(AppID);
		Advertisement.Initialize(UnityAdID, TestAds);

		timeTrack = Time.time + 10;
		Screen.sleepTimeout = 20;

		if (!DontShowAds && isFirstRun)
		{
			// isFirstRun starts true on every new instance, so this delayed interstitial is
			// scheduled once per component.
			Invoke("forceShowInterstitial", 10.0f);
			isFirstRun = false;
		}
		initializeBanner();
	}

	public void initializeBanner()
	{
		// Initialize a BannerView.
		bannerView = new BannerView(BannerAdID, AdSize.SmartBanner, AdPosition.Bottom);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
		bannerInitilized = true;
	}

	public void showBanner()
	{
		// showBanner does nothing until initializeBanner has built the view.
		if (bannerInitilized && !DontShowAds)
			bannerView.Show();
	}

	public void hideBanner()
	{
		bannerView.Hide();
	}

	void OnEnable()
	{
		showBanner();
		// OnEnable runs before Start, so this request uses whichever IDs are set at that moment;
		// Start requests again once it swaps in the test IDs.
		if (!DontShowAds)
			RequestInterstitialAd();
	}

	void LateUpdate ()
	{
	}

	/// <summary>
	/// Each call builds a new InterstitialAd object and replaces the previous one.
	/// </summary>
	public void RequestInterstitialAd()
	{
       // Initialize an InterstitialAd.
       interstitial = new InterstitialAd(InterstitialAdID);
       // Create an empty ad request.
       AdRequest request = new AdRequest.Builder().Build();
       // Load the interstitial with the request.
       interstitial.LoadAd(request);
    }

	public void showInterstitial()
	{
		if(!DontShowAds && interstitial.IsLoaded())
            interstitial.Show();
    }

	public void showVideoAd()
	{
		if (!DontShowAds && Advertisement.IsReady("video"))
			Advertisement.Show("video");
	}

	public void showRewardedAd()
	{
		// Rewarded video ignores DontShowAds; it only needs the placement to be ready.
		if (!Advertisement.IsReady("rewardedVideo"))
		{
			Debug.Log(string.Format("Ads not ready for placement '{0}'", "rewardedVideo"));
			return;
		}

		var options = new ShowOptions { resultCallback = HandleShowResult };
		Advertisement.Show("rewardedVideo", options);
	}

	void HandleShowResult(ShowResult result)
	{
		// Only a finished video pays, a fixed 300 cash, then the menu is refreshed.
		if (result == ShowResult.Finished)
		{
			GameValues.AddCash(300);
			// The menu reference is looked up by the object name "MainMenu" only on the finished
			// path.
			if(_mainMenu == null)
            {
				_mainMenu = GameObject.Find("MainMenu").GetComponent<mainmenu>();
			}
			_mainMenu.updateUIs();
			_mainMenu.showPopup("You have been rewarded 300 cash.");

		}

		else if (result == ShowResult.Skipped)
		{
			_mainMenu.showPopup("Ad video is skipped, no reward is collected.");
		}

		else if (result == ShowResult.Failed)
		{
			_mainMenu.showPopup("Ad video failed to load, try again later.");
			Debug.LogError("Video failed to show");
		}
	}
	void forceShowInterstitial()
	{
		// Unlike showInterstitial, this skips the loaded check.
		if (!DontShowAds)
			interstitial.Show();
	}
}
