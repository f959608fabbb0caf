using UnityEngine;


public class ThemeInstantiater : MonoBehaviour {
public GameObject[] Theme;
public  int RandomNumber;
public GoogleAnalyticsV3 ga;

	// Use this for initialization
	void Start () {
		// Requests a new ad at each round start, replacing the static one held by the menu script.
		MenuManager.RequestInterstitial();
		for(int i=0;i<Theme.Length;i++){
			Theme[i].gameObject.SetActive(false);
		}
		// Only one theme stays active; Theme must hold at least one entry.
		RandomNumber = Random.Range(0,Theme.Length);
		Theme[RandomNumber].gameObject.SetActive(true);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

 


}
