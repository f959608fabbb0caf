/*
 * Runs the bird selection screen: Next and Prev buttons step CurrentCount between 0 and 4, Update
 * shows the lock and the Buy or Select buttons for that bird each frame from PlayerPrefs, and
 * delayed button actions swap the shown bird model, spend coins, play a rewarded Unity Ads video,
 * or store the choice and load the PlayArea scene. Unlock state lives in PlayerPrefs keys
 * Bird2Locked to Bird5Locked, and coins come from TotalCoins, which PlayerScript increases.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class SelectBird : MonoBehaviour {
	public GameObject[] Birds;
	/// <summary>
	/// Index of the bird on screen, 0 to 4 after Update clamps it; bird 0 needs no unlock, and
	/// indices 1 to 4 use keys Bird2Locked to Bird5Locked.
	/// </summary>
	public  int CurrentCount;
	/// <summary>
	/// Lock overlays for indices 1 to 4: Locks[CurrentCount - 1] is shown while that bird is
	/// locked.
	/// </summary>
	public GameObject[] Locks;
	public GameObject Buy,Select,Buy1;
	public GUITexture Rect,CollectingObj;
	public GUIText TotalCollectObjText;
	/// <summary>
	/// Reference layout size of 800 by 1280; GuiTextureSizer scales pixel sizes from it to the
	/// real screen.
	/// </summary>
	private float ReferenceWidth = 800;
	private float ReferenceHeight = 1280;
	/// <summary>
	/// Unity Ads placement id that the video unlock waits for and then shows.
	/// </summary>
	public string isRewardedVideo;

	// Use this for initialization
	void Start () {
		GuiTextureSizer(Rect,140,80);
		GuiTextureSizer(CollectingObj,60,60);
		CurrentCount = 0;
		for(int i=0;i<Birds.Length;i++){
			Birds[i].gameObject.SetActive(false);
		}
		Birds[0].gameObject.SetActive(true);
		TotalCollectObjText.text = PlayerPrefs.GetInt("TotalCoins").ToString();
		// Scales the font to screen width with integer division, e.g. a 1080 px wide screen gives
		// size 90.
		TotalCollectObjText.fontSize = Screen.width /12; 
}

	// Update is called once per frame
	void Update () {
		// Next and Prev change CurrentCount after this clamp, so a value of 5 or -1 can last until
		// the next frame's clamp.
		if(CurrentCount <=0 ){
			CurrentCount = 0;
		}
		if(CurrentCount >=4){
			CurrentCount =4;
		}
		// Each branch first hides every lock, then shows at most the one for the current bird, so
		// no overlay from a previous index remains.
		if(CurrentCount == 0){
			for(int i=0;i<Locks.Length;i++){
				Locks[i].gameObject.SetActive(false);
			}
			Select.gameObject.SetActive(true);
			Buy.gameObject.SetActive(false);
			Buy1.gameObject.SetActive(false);
		}
		if(CurrentCount == 1){
			// PlayerPrefs.GetInt returns 0 for a missing key, so every bird starts locked; any
			// stored value of 1 or more counts as unlocked here.
			if(PlayerPrefs.GetInt("Bird2Locked") == 0){
				Debug.Log("Bird Two Is Locked");
				for(int i=0;i<Locks.Length;i++){
					Locks[i].gameObject.SetActive(false);
				}
				Locks[0].gameObject.SetActive(true);
				Select.gameObject.SetActive(false);
				Buy.gameObject.SetActive(true);
				Buy1.gameObject.SetActive(true);
			}
			if(PlayerPrefs.GetInt("Bird2Locked") >= 1){
				Debug.Log("Bird Two Is UnLocked");
				for(int i=0;i<Locks.Length;i++){
					Locks[i].gameObject.SetActive(false);
				}
				Select.gameObject.SetActive(true);
				Buy.gameObject.SetActive(false);
				Buy1.gameObject.SetActive(false);
			}
			
		}
		if(CurrentCount == 2){
			if(PlayerPrefs.GetInt("Bird3Locked") == 0){
				Debug.Log("Bird Three Is Locked");
				for(int i=0;i<Locks.Length;i++){
					Locks[i].gameObject.SetActive(false);
				}
				Locks[1].gameObject.SetActive(true);
				Select.gameObject.SetActive(false);
				Buy.gameObject.SetActive(true);
				Buy1.gameObject.SetActive(true);

			}
			if(PlayerPrefs.GetInt("Bird3Locked") >= 1){
				Debug.Log("Bird Three Is UnLocked");
				for(int i=0;i<Locks.Length;i++){
					Locks[i].gameObject.SetActive(false);
				}
				Select.gameObject.SetActive(true);
				Buy.gameObject.SetActive(false);
				Buy1.gameObject.SetActive(false);
			}
			
		}
		if(CurrentCount == 3){
			if(PlayerPrefs.GetInt("Bird4Locked") == 0){
				Debug.Log("Bird Four Is Locked");
				for(int i=0;i<Locks.Length;i++){
					Locks[i].gameObject.SetActive(false);
				}
				Locks[2].gameObject.SetActive(true);
				Select.gameObject.SetActive(false);
				Buy.gameObject.SetActive(true);
				Buy1.gameObject.SetActive(true);
				
			}
			if(PlayerPrefs.GetInt("Bird4Locked") >= 1){
				Debug.Log("Bird Four Is UnLocked");
				for(int i=0;i<Locks.Length;i++){
					Locks[i].gameObject.SetActive(false);
				}
				Select.gameObject.SetActive(true);
				Buy.gameObject.SetActive(false);
				Buy1.gameObject.SetActive(false);
			}
			
		}
		if(CurrentCount == 4){
			if(PlayerPrefs.GetInt("Bird5Locked") == 0){
				Debug.Log("Bird Five Is Locked");
				for(int i=0;i<Locks.Length;i++){
					Locks[i].gameObject.SetActive(false);
				}
				Locks[3].gameObject.SetActive(true);
				Select.gameObject.SetActive(false);
				Buy.gameObject.SetActive(true);
				Buy1.gameObject.SetActive(true);
				
			}
			if(PlayerPrefs.GetInt("Bird5Locked") >= 1){
				Debug.Log("Bird Five Is UnLocked");
				for(int i=0;i<Locks.Length;i++){
					Locks[i].gameObject.SetActive(false);
				}
				Select.gameObject.SetActive(true);
				Buy.gameObject.SetActive(false);
				Buy1.gameObject.SetActive(false);
			}
			
		}
		
		// Casts a 2D ray from the pointer's world position; buttons are told apart by GameObject
		// name, so renaming one in the scene stops it responding.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast(ray.origin,ray.direction);
		
		if(hit.collider != null){
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "NextBtn"){
				iTween.PunchScale(hit.collider.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",.5f));
				CurrentCount = CurrentCount + 1;
				// BtnAction runs after the 0.5 s punch animation and reads CurrentCount then,
				// normally after Update has clamped it, so NextBird gets 0 to 4.
				Invoke("BtnAction",.5f);
			}
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "PrevBtn"){
				iTween.PunchScale(hit.collider.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",.5f));
				CurrentCount = CurrentCount - 1;
				Invoke("BtnAction",.5f);
			}
			// Select, Buy and video actions are also delayed 0.5 s, the length of the punch
			// animation.
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "SelectBtn" && hit.collider.gameObject.activeInHierarchy == true){
				iTween.PunchScale(hit.collider.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",.5f));
			Invoke("SelectBtnAction",.5f);
			}
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "BuyBtn" && hit.collider.gameObject.activeInHierarchy == true){
				iTween.PunchScale(hit.collider.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",.5f));

				Invoke("BuyBtnAction",.5f);
			}
			if(Input.GetMouseButtonDown(0) && hit.collider.gameObject.name == "BuyBtnVideo" && hit.collider.gameObject.activeInHierarchy == true){
				iTween.PunchScale(hit.collider.gameObject,iTween.Hash("x",0.1,"y",0.1,"time",.5f));
				
				Invoke("BuyBtnVideoAction",.5f);
			}
			
			
		}
	}
	/// <summary>
	/// Birds 2 to 5 are selectable only when their key is exactly 1; SelectedBirdIs stores
	/// CurrentCount + 1, so it ranges from 1 to 5.
	/// </summary>
	void SelectBtnAction(){
		Debug.Log("Selected");
		if(CurrentCount == 0){
			PlayerPrefs.SetInt("SelectedBirdIs",1);
			Application.LoadLevel("PlayArea");
		}
		if(CurrentCount == 1 && PlayerPrefs.GetInt("Bird2Locked") == 1){
			PlayerPrefs.SetInt("SelectedBirdIs",2);
			Application.LoadLevel("PlayArea");
		}
		if(CurrentCount == 2 && PlayerPrefs.GetInt("Bird3Locked") == 1){
			PlayerPrefs.SetInt("SelectedBirdIs",3);
			Application.LoadLevel("PlayArea");
		}
		if(CurrentCount == 3 && PlayerPrefs.GetInt("Bird4Locked") == 1){
			PlayerPrefs.SetInt("SelectedBirdIs",4);
			Application.LoadLevel("PlayArea");
		}
		if(CurrentCount == 4 && PlayerPrefs.GetInt("Bird5Locked") == 1){
			PlayerPrefs.SetInt("SelectedBirdIs",5);
			Application.LoadLevel("PlayArea");
		}
	}

	void BuyBtnVideoAction(){
		Debug.Log("ShowThe Video Ad");
		StartCoroutine(ShowAd(isRewardedVideo));
	}
	
	/// <summary>
	/// Polls once per frame until the placement is ready, with no time limit, then shows it and
	/// reports through AdCallbackhandler.
	/// </summary>
	IEnumerator ShowAd(string placementId)
	{
		while (!Advertisement.IsReady(placementId))
		{
			yield return null;
		}

		var options = new ShowOptions { resultCallback = AdCallbackhandler };
		
		Advertisement.Show(placementId,options);
		Debug.Log("Showing the ad");
	}
	
	/// <summary>
	/// Unlocks the bird at CurrentCount as read when the callback runs, not when the button was
	/// pressed; Skipped and Failed leave the keys unchanged.
	/// </summary>
	void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The Ad is Watched Totally");
			if(CurrentCount == 1 && PlayerPrefs.GetInt("Bird2Locked")== 0 ){
				PlayerPrefs.SetInt("Bird2Locked",1);
			}
			if(CurrentCount == 2 && PlayerPrefs.GetInt("Bird3Locked")== 0 ){
				PlayerPrefs.SetInt("Bird3Locked",1);
			}
			if(CurrentCount == 3 && PlayerPrefs.GetInt("Bird4Locked")== 0 ){
				PlayerPrefs.SetInt("Bird4Locked",1);
			}
			if(CurrentCount == 4 && PlayerPrefs.GetInt("Bird5Locked")== 0 ){
				PlayerPrefs.SetInt("Bird5Locked",1);
			}
			break;

		case ShowResult.Skipped:
			Debug.Log("The Ad Is Skipped");
			break;

		case ShowResult.Failed:
			Debug.Log("The Ad is Failed To show");
			break;
		}
	}
	/// <summary>
	/// Price is 25 times CurrentCount: e.g. at index 2 with 60 coins, 60 &gt;= 50 sets Bird3Locked
	/// to 1 and leaves 10 coins. Index 0 buys nothing.
	/// </summary>
	void BuyBtnAction(){
		Debug.Log("Buyed");
		if(CurrentCount == 1 && PlayerPrefs.GetInt("TotalCoins") >= 25 && PlayerPrefs.GetInt("Bird2Locked") == 0){
			PlayerPrefs.SetInt("Bird2Locked",1);
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 25);
		}
		if(CurrentCount == 2 && PlayerPrefs.GetInt("TotalCoins") >= 50 && PlayerPrefs.GetInt("Bird3Locked") == 0){
			PlayerPrefs.SetInt("Bird3Locked",1);
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 50);
		}
		if(CurrentCount == 3 && PlayerPrefs.GetInt("TotalCoins") >= 75 && PlayerPrefs.GetInt("Bird4Locked") == 0){
			PlayerPrefs.SetInt("Bird4Locked",1);
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 75);
		}
		if(CurrentCount == 4 && PlayerPrefs.GetInt("TotalCoins") >= 100 && PlayerPrefs.GetInt("Bird5Locked") == 0){
			PlayerPrefs.SetInt("Bird5Locked",1);
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins") - 100);
		}
		
		
	}
	void BtnAction(){
		NextBird(CurrentCount);
	}
	/// <summary>
	/// The parameter hides the field of the same name; every case hides all birds and shows
	/// Birds[CurrentCount], and a value outside 0 to 4 changes nothing.
	/// </summary>
	void NextBird(int CurrentCount){
		switch(CurrentCount){
		case 0:
			for(int i=0;i<Birds.Length;i++){
				Birds[i].gameObject.SetActive(false);
			}
			Birds[CurrentCount].gameObject.SetActive(true);
			break;
		case 1:
			for(int i=0;i<Birds.Length;i++){
				Birds[i].gameObject.SetActive(false);
			}
			Birds[CurrentCount].gameObject.SetActive(true);
			break;
		case 2:
			for(int i=0;i<Birds.Length;i++){
				Birds[i].gameObject.SetActive(false);
			}
			Birds[CurrentCount].gameObject.SetActive(true);
			break;
		case 3:
			for(int i=0;i<Birds.Length;i++){
				Birds[i].gameObject.SetActive(false);
			}
			Birds[CurrentCount].gameObject.SetActive(true);
			break;
		case 4:
			for(int i=0;i<Birds.Length;i++){
				Birds[i].gameObject.SetActive(false);
			}
			Birds[CurrentCount].gameObject.SetActive(true);
			break;
		}

   }
	/// <summary>
	/// Sizes the texture in proportion to the 800 by 1280 reference, e.g. 140 by 80 on a 1080 by
	/// 1920 screen gives 189 by 120 px, anchored at the inset origin.
	/// </summary>
	void GuiTextureSizer(GUITexture ActualTexture,float TexWidth,float TexHeight){
		ActualTexture.pixelInset = new Rect(0, 0, Screen.width * (TexWidth / ReferenceWidth), Screen.height * (TexHeight/ ReferenceHeight));
	}
	
}
