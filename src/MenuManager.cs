using UnityEngine;
using GooglePlayGames;

using GoogleMobileAds.Api;

/// <summary>
/// Holds three preloaded full-screen ads in static fields, so scenes loaded after this one can show
/// them without a reference to this object.
/// </summary>
public class MenuManager : MonoBehaviour {


	public  Animator anim1;
	public  Animator anim2;
	public  Animator anim3;
	public  Animator anim4;
	public  Animator anim5;
	public GoogleAnalyticsV3 ga;
	public static InterstitialAd interstitial;
	public static InterstitialAd interstitial2;
	public static InterstitialAd interstitial3;
	void Start () {
	
		// Play Games must be activated before any social call; this runs once on the first scene.
		PlayGamesPlatform.Activate();
		RequestInterstitial();
		RequestInterstitial2();
		RequestInterstitial3();
		// Loads "Test1" after a fixed 10 seconds, which gives the three ads time to start loading.
		Invoke("LoadLevel",10);

	}



	
	void LoadLevel(){
		Application.LoadLevel("Test1");
	}
 /// <summary>
 /// Each call replaces the static ad with a new one, so a shown ad must be requested again before
 /// it can be shown twice.
 /// </summary>
 public  static void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000001";


		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
    public  static void RequestInterstitial2()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000002";

		
		// Create an interstitial.
		interstitial2 = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial2.LoadAd(request);
	}
    public  static void RequestInterstitial3()
	{
		string adUnitId = "ca-app-pub-0000000000000000/0000000003";
		
		
		// Create an interstitial.
		interstitial3 = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial3.LoadAd(request);
	}
	
	
	public static  void ShowAd()
	{
		
		// If the ad has not loaded yet, nothing is shown and the call returns at once.
		if (interstitial.IsLoaded()) {
			Debug.Log("ShowAd");
			interstitial.Show();
		}
		
		
		
	}
    public static  void ShowAd2()
	{
		
		if (interstitial2.IsLoaded()) {
			interstitial2.Show();
		}
		
		
		
	}
    public static  void ShowAd3()
	{
		
		if (interstitial3.IsLoaded()) {
			Debug.Log("ShowAd");
			interstitial3.Show();
		}
		
		
		
	}
}
