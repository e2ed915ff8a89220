/*
 * Fits the GUITexture to the screen height, keeping the texture's aspect ratio, and centers it.
 * For example, a 1024×512 texture on a 1080-high screen becomes 2160×1080.
 */
using UnityEngine;

public class BackgroundController : MonoBehaviour {

	Rect backgroundPos;
	Vector2 texScale;
	Vector2 imageScale;
	float texRate;
	void Start ()
	{
		texScale = new Vector2 (GetComponent<GUITexture> ().texture.height, GetComponent<GUITexture> ().texture.width);
		texRate = texScale.y / texScale.x;

		imageScale = new Vector2 (texRate * Screen.height, Screen.height);

		backgroundPos = new Rect (Screen.width / 2 - imageScale.x / 2, Screen.height / 2 - imageScale.y / 2, imageScale.x, imageScale.y);
		GetComponent<GUITexture> ().pixelInset = backgroundPos;
	}
}
