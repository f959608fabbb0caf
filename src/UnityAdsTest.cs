/*
 * Initializes Unity Ads at Start, then a coroutine polls once per frame until the placement named
 * by isRewardedVideo is ready and shows it, with AdCallbackhandler logging whether the ad
 * finished, was skipped or failed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
	public class UnityAdsTest : MonoBehaviour
	{
	public string GameId = "UNITY_ADS_GAME_ID";
	public string isRewardedVideo;
	private void Start () 
	{

		Advertisement.Initialize("UNITY_ADS_GAME_ID", true);
		StartCoroutine(ShowAd(isRewardedVideo));

        }
  
	void  AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished :
			Debug.Log("The Ad is Watched Totally");
			break;
		
		case ShowResult.Skipped:
			Debug.Log("The Ad Is Skipped");
			break;
			
		case ShowResult.Failed :
			Debug.Log("The Ad is Failed To show");
			break;

		}
	}

	IEnumerator ShowAd(string placementId){
	
		  //! wait untill  Ad is Ready
		while (!Advertisement.IsReady(placementId)) 
		{
		yield return null;
		}

		//! call the calbackfunction
	    var options = new ShowOptions { resultCallback = AdCallbackhandler };
	    Advertisement.Show(placementId,options);
	    }

	
	private void Update () 
	{
	
	}
	}
