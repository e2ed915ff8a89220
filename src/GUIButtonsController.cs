/*
 * Sizes and positions a GUITexture from fixed and screen-relative values. These are scaled by a
 * factor that grows with screen height and is clamped between minLimit and maxLimit. Nothing
 * changes until UpdateGUI is called.
 */
using UnityEngine;

public class GUIButtonsController : MonoBehaviour {
	public float posX;
	public float posY;
	public float relativePosX;
	public float relativePosY;
	
	public float scaleX;
	public float scaleY;
	public float relativeScaleX;
	public float relativeScaleY;

	public float maxLimit;
	public float minLimit;

	public Vector2 pos;

	public float allScale;
	
	public float currentValue;

	public Vector3 parrentPos;
	public Vector3 parrentScale;

	public Vector2 scale;

	public float mode;

	public void UpdateGUI () {
		// At a screen height of 320 px the factor is 0.8, and at 1500 px it is 1.1, before
		// clamping.
		allScale = 0.8f+(Screen.height-320)*0.3f/1180;
		if(allScale > maxLimit) allScale = maxLimit; 
		if(allScale < minLimit) allScale = minLimit;

		scale = new Vector2(scaleX + Screen.height*relativeScaleX, scaleY + Screen.height*relativeScaleY)*allScale;
		pos = new Vector2(posX + Screen.width*relativePosX+scale.x*0.8f, posY + Screen.height*relativePosY + scale.y*0.8f) - scale / 2;
		
		parrentPos = pos + scale/2;
		parrentScale = scale;

		GetComponent<GUITexture>().pixelInset = new Rect(pos.x, pos.y, scale.x, scale.y);
	}

}
