/*
 * Runs the game-over screen: Start shows the last score, raises the stored high score when beaten,
 * reports Play Games achievements for each threshold reached, scales the panels in and schedules
 * the score text and an ad with timed Invoke calls. Update raycasts the pointer each frame, and a
 * click on a named button punches its scale and invokes the matching action 0.5 seconds later.
 * Scores come from PlayerPrefs, where a missing key reads as 0.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using UnityEngine.UI;

public class TryAgain : MonoBehaviour {
	
	public GUIText Score, HighScore;
	public GameObject ScoreObj,HighScoreObj,ReplayObj,ShareObj;


    public GoogleAnalyticsV3 ga;

	/// <summary>
	/// Message placed before the store link in shared text; set in Start and read by ShareViaApp.
	/// </summary>
	string textTobeDisplay;
	void Start () {
		textTobeDisplay = "Play this game and get your high score.";
		// Activates the Play Games platform so the later Social calls go through it.
		PlayGamesPlatform.Activate ();
		
		// The text stays hidden until MakeScoreTrue runs 0.8 seconds later, while the panels tween
		// in.
		Score.enabled = false;
		HighScore.enabled = false;
		
		Invoke ("MakeScoreTrue", 0.8f);
		
		Score.text = "Score:" + PlayerPrefs.GetInt ("Score").ToString ();
		// Font size follows screen width: a 1080-pixel-wide screen gives the score 1080 / 8 = 135
		// and the high score 1080 / 9 = 120.
		Score.fontSize = Screen.width / 8;
		// Only a strictly greater score replaces the stored one: 12 over a stored 8 becomes the
		// new high score, while a tie leaves it unchanged.
		if (PlayerPrefs.GetInt ("Score") > PlayerPrefs.GetInt ("HighScore")) {
			PlayerPrefs.SetInt ("HighScore", PlayerPrefs.GetInt ("Score"));
			HighScore.text = "HighScore:" + PlayerPrefs.GetInt ("HighScore").ToString ();
			HighScore.fontSize = Screen.width / 9;
		} else {
			HighScore.text = "HighScore:" + PlayerPrefs.GetInt ("HighScore").ToString ();
			HighScore.fontSize = Screen.width / 9;
		}
		TryAgainTweening ();
		Invoke ("ShowAd", 1.15f);
		// These are separate ifs, not else-ifs, so a high score of 45 reports the 10, 20 and 40
		// achievements in one pass; nothing is reported unless the user is already signed in.
		if (PlayerPrefs.GetInt ("HighScore") >= 10) {
				if (Social.localUser.authenticated) {
					Social.ReportProgress ("ACHIEVEMENT_ID_10", 100.0, (bool success) => { 
					});

				}
		
		}

		if (PlayerPrefs.GetInt ("HighScore") >= 20) {
				if (Social.localUser.authenticated) {
					Social.ReportProgress ("ACHIEVEMENT_ID_20", 100.0, (bool success) => {
					});

				}
		}

		if (PlayerPrefs.GetInt ("HighScore") >= 40) {
				if (Social.localUser.authenticated) {
					Social.ReportProgress ("ACHIEVEMENT_ID_40", 100.0, (bool success) => {
					});

				}
	    }

        if (PlayerPrefs.GetInt("HighScore") >= 60)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_60", 100.0, (bool success) =>
                {
                });

            }

        }

        if (PlayerPrefs.GetInt("HighScore") >= 100)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_100", 100.0, (bool success) =>
                {
                });

            }

        }

        }

	void ShowAd(){
		Debug.Log ("Call The ShowAd In The Menu Function");
		MenuManager.ShowAd();
	}
	
	void MakeScoreTrue(){
		Score.enabled = true;
		HighScore.enabled = true;
	}
	
	void TryAgainTweening(){
		// Each panel grows to 1.06 scale after a 0.5 second delay, with longer times down the list
		// so they settle one after another.
		iTween.ScaleTo (ScoreObj.gameObject, iTween.Hash ("x",1.06,"y",1.06, "time",0.5f,"delay",0.5,"easeType",iTween.EaseType.spring));
		iTween.ScaleTo (HighScoreObj.gameObject, iTween.Hash ("x",1.06,"y",1.06, "time",0.8f,"delay",0.5,"easeType",iTween.EaseType.spring));
		iTween.ScaleTo (ReplayObj.gameObject, iTween.Hash ("x",1.06,"y",1.06, "time",1.2f,"delay",0.5,"easeType",iTween.EaseType.spring));
		iTween.ScaleTo (ShareObj.gameObject, iTween.Hash ("x",1.06,"y",1.06, "time",1.5f,"delay",0.5,"easeType",iTween.EaseType.spring));
	}
	
	void Update () {
		
		
		// Casts from the pointer into 2D physics each frame; only objects with a 2D collider can
		// be hit, and buttons are told apart by their exact GameObject name.
		RaycastHit2D hit;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		hit = Physics2D.Raycast (ray.origin,ray.direction);
		if(hit.collider != null){
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "RetryBtn"){
				iTween.PunchScale(hit.collider.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",0.5f));
				// The action waits 0.5 seconds, matching the punch time, so the press animation
				// plays before a scene load or dialog.
				Invoke("RetryBtnAction",0.5f);
			}
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "ShareBtn"){
				iTween.PunchScale(hit.collider.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",0.5f));
				Invoke("ShareBtnAction",0.5f);
			}
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "AchievementBtn"){
				
				iTween.PunchScale(hit.collider.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",0.5f));
			
				Invoke("AchievementBtnAction",0.5f);
			}
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "LeaderBoardBtn"){
				
				
				iTween.PunchScale(hit.collider.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",0.5f));
				Invoke("LeaderBoardBtnAction",0.5f);
				
				
				
			}
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "MoreGamesBtn"){
				
				iTween.PunchScale(hit.collider.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",0.5f));
				Invoke("MoreGamesBtnAction",0.5f);
				
				
			}
			
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "HomeBtb"){		
				iTween.PunchScale(hit.collider.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",0.5f));
				Invoke("HomeBtbAction",0.5f);
			}
			
		}
		
		
		
	}
	
	void ShareViaApp(string packageName){
		// Android Java calls are skipped in the editor, where there is no Java runtime.
		if(!Application.isEditor)
		{
			AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			// Builds a plain-text send intent aimed at one app package; if starting it throws,
			// such as when that app is not installed, the catch opens a chooser instead.
			try{
				
				            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
				            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
				            intentObject.Call<AndroidJavaObject>("setPackage", packageName);
				            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), 
			                             textTobeDisplay +"\n\nhttps://play.google.com/store/apps/details?id=com.ralremex.flappythebird");
				currentActivity.Call("startActivity",intentObject);
				
			}
			catch{
				
				AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser",intentObject,"You Haven't Installed This App, Please Install it and Share");
				currentActivity.Call("startActivity",jChooser);
				
			}
			
		}
	}
	void RetryBtnAction(){
		Application.LoadLevel("PlayArea");
	}
	
	void ShareBtnAction(){
		ShareViaApp("com.whatsapp");
	}


	
	/// <summary>
	/// When not signed in, it asks for sign-in first and shows achievements only if the callback
	/// reports success; a failure just logs.
	/// </summary>
	void AchievementBtnAction(){
		if (Social.localUser.authenticated == true) {
			Social.ShowAchievementsUI();
		} else {
			Social.localUser.Authenticate((bool success) => {
				if(success){
					Social.ShowAchievementsUI();
				}else{
					print("failed");
				}
			});
		}
	}
	
	/// <summary>
	/// Same sign-in flow as AchievementBtnAction, opening the leaderboard UI instead.
	/// </summary>
	void LeaderBoardBtnAction(){
		if (Social.localUser.authenticated == true) {
			PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
		}else{
			Social.localUser.Authenticate((bool success) => {
				if(success){
				    PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");

				}else{
					print("failed");
				}
			});
		}
	}
	
	void MoreGamesBtnAction(){
		Debug.Log ("Open MoreGames");
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.ralremex.flappythebird");
	}
	
	void HomeBtbAction(){
		Application.LoadLevel("Menu");
	}
	
}
