using UnityEngine;

public class TextDisplay : MonoBehaviour {
	public string TextToDisplay;
	public int SizeofTheText;
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<GUIText>().text = TextToDisplay;
		// Font size follows screen height; SizeofTheText must not be zero, or the integer division
		// throws.
		gameObject.GetComponent<GUIText>().fontSize=Screen.height /SizeofTheText;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
