/*
 * Once at start, refreshes the parent GUIButtonsController and centers this GUITexture on its
 * anchor, sized by the parent's and its own allScale. For example, a 100×100 result at anchor
 * (300, 200) gives the inset (250, 150, 100, 100).
 */
using UnityEngine;

public class GUIButtons : MonoBehaviour {
	
	public float posX;
	public float posY;
	public float relativePosX;
	public float relativePosY;
	public float scaleX;
	public float scaleY;
	public float relativeScaleX;
	public float relativeScaleY;

	Vector2 pos;
	Vector2 scale;

	public float allScale;
	public float currentValue;
	GUIButtonsController parrentPos;
	
	void Start ()
	{
		parrentPos = transform.parent.GetComponent<GUIButtonsController> ();
		parrentPos.UpdateGUI ();
		scale = new Vector2(scaleX, scaleY) * parrentPos.allScale * allScale;
		pos = new Vector2 (parrentPos.parrentPos.x, parrentPos.parrentPos.y) - scale / 2;

		GetComponent<GUITexture> ().pixelInset = new Rect (pos.x, pos.y, scale.x, scale.y);
	}
}
