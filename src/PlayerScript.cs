/*
 * Drives the player in the play scene: the scene starts frozen until the first input, each tap
 * clears velocity and applies an upward impulse, and trigger contacts end the run on obstacles,
 * count points or collect coins, with score and coins kept in PlayerPrefs.
 */
using UnityEngine;


public class PlayerScript : MonoBehaviour {

	public int score = 0;
	public static int bestScore = 0;
	public GUIText scoreText;
	public GameObject particles;
	public static bool destroy = false;
	private GameObject orange, orange2, blue;
    bool disabletouch = false;
	public GameObject rocketSound;
	public GameObject destroySound;
	public GameObject taptoplay;
	public AudioClip OneClickSound;
	public AudioClip HitSound;
	public AudioSource AudioManager;

	void Start () {
	// Score is per run and is reset here; TotalCoins is never reset in this class, so coins carry
	// over between runs.
	PlayerPrefs.SetInt("Score",0);
		Time.timeScale=0;
		taptoplay.SetActive(true);
		destroy= false;
	}
	

	void Update () {

		if(Input.GetMouseButtonDown(0)){
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

		}
		
		// GetKey is true every frame the key is held, so holding Space keeps re-applying the
		// impulse.
		if(!disabletouch && Input.GetKey(KeyCode.Space))
		{
			Time.timeScale=1;
			taptoplay.SetActive(false);
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 5), ForceMode2D.Impulse);
			AudioManager.PlayOneShot(OneClickSound);
		}

		if (!disabletouch && Input.touchCount > 0) {
			for(int i=0;i<Input.touchCount;i++)
			{
				Touch touch = Input.GetTouch(i);
				switch (touch.phase)
				{
				case TouchPhase.Began:
					Time.timeScale=1;
					taptoplay.SetActive(false);
					break;
				case TouchPhase.Ended:
					GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 4), ForceMode2D.Impulse);
					AudioManager.PlayOneShot(OneClickSound);
					break;
				// Stationary occurs each frame a finger rests unmoved, so a held touch keeps
				// re-applying the impulse without sound.
				case TouchPhase.Stationary:
					GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 5), ForceMode2D.Impulse);
					break;
				}
			}
		}
		
	}

	void OnTriggerEnter2D(Collider2D col) {
	  if(col.gameObject.tag == "Obstacle")
		{
			Handheld.Vibrate();

			// Input stays off for the rest of the scene; the Retry scene loads 1.15 s later.
			disabletouch=true;
			destroy=true;
			Invoke("CallLevelFail",1.15f);
			AudioManager.PlayOneShot(HitSound);
		
		}
		if(col.gameObject.tag == "AddScore"){
			PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score")+1);
			Debug.Log("AddScore" + PlayerPrefs.GetInt("Score"));
		}
		if(col.gameObject.tag == "CollectableObject"){
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+1);
			Destroy(col.gameObject);
		}
			
	}
	void CallLevelFail(){
		Application.LoadLevel("Retry");
	}
	void DisableCollider(){
		GetComponent<Collider2D>().enabled=false;
	}
}
