/*
 * Stretches the sprite every frame to fill the orthographic camera view exactly, ignoring aspect
 * ratio; e.g. size 5 on a 1080 by 1920 screen gives a 5.625 by 10 world view.
 */
using UnityEngine;

public class SpriteScaling : MonoBehaviour {

	void Update()
	{
		var sr = GetComponent<SpriteRenderer>();
		if (sr == null) return;
		transform.localScale = new Vector3(1, 1, 1);
		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;
		
		float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
		
		Vector3 xWidth = transform.localScale;
		xWidth.x = worldScreenWidth / width;
		transform.localScale = xWidth;
		
		Vector3 Height = transform.localScale;
		Height.y = worldScreenHeight / height;
		transform.localScale = Height;
	}
}
