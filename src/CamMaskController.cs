/*
 * Stretches this GUITexture over the whole screen when the scene starts.
 */
using UnityEngine;

public class CamMaskController : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        GetComponent<GUITexture>().pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
	}
}
