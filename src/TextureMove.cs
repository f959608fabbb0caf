/*
 * Scrolls the material's main texture horizontally at scrollSpeed units per second since the game
 * started.
 */
using UnityEngine;

public class TextureMove : MonoBehaviour {
	public  Renderer rend;
	public float scrollSpeed = 0.5F;

	void Start () {
		rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		float offset = Time.time * scrollSpeed;
		rend.material.SetTextureOffset ("_MainTex", new Vector2(offset, 0));
	}
}
