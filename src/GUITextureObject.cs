/*
 * Places a GUITexture's pixel inset relative to the screen centre or a corner. The first flag that
 * is set, in the order center, leftDown, leftUp, rightUp, rightDown, chooses the anchor. Update
 * does this every frame, also in the editor because of ExecuteInEditMode, and UpdateGUI runs the
 * same layout on demand. Size is the fixed scale plus a share of screen height, and half the size
 * is subtracted so the position gives the texture's centre.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GUITextureObject : MonoBehaviour {
	public bool center;
	public bool leftDown;
	public bool leftUp;
	public bool rightUp;
	public bool rightDown;
	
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

	public float currentValue;

	void Update () {
		// With no flag set, no branch runs and the previous pos and scale, zero at first, are
		// written again.
		if(center){
			scale = new Vector2(scaleX + Screen.height*relativeScaleX, scaleY + Screen.height*relativeScaleY);
			// The centre anchor offsets both axes by screen height, so relativePosX is a share of
			// height here. On a 1920x1080 screen with relativePosX 0.1, the centre lands 108 px
			// right of 960.
			pos = new Vector2(Screen.width/2 + posX + Screen.height*relativePosX, Screen.height/2 + posY + Screen.height*relativePosY) - scale / 2;
			
		}
		else if(leftDown){
			scale = new Vector2(scaleX + Screen.height*relativeScaleX, scaleY + Screen.height*relativeScaleY);
			pos = new Vector2(posX + Screen.width*relativePosX, posY + Screen.height*relativePosY) - scale / 2;
				
		}
		else if(leftUp){
			scale = new Vector2(scaleX + Screen.height*relativeScaleX, scaleY + Screen.height*relativeScaleY);
			// The top anchors add Screen.height, so a negative posY moves the texture down from
			// the top edge.
			pos = new Vector2(posX + Screen.width*relativePosX, Screen.height + (posY + Screen.height*relativePosY)) - scale/2;
		}
		else if(rightUp){
			scale = new Vector2(scaleX + Screen.height*relativeScaleX, scaleY + Screen.height*relativeScaleY);
			// The right anchors add Screen.width, so a negative posX moves the texture left from
			// the right edge.
			pos = new Vector2(Screen.width + (posX + Screen.width*relativePosX), Screen.height + (posY + Screen.height*relativePosY)) - scale/2;
		}
		else if(rightDown){
			scale = new Vector2(scaleX + Screen.height*relativeScaleX, scaleY + Screen.height*relativeScaleY);
			pos = new Vector2(Screen.width + (posX + Screen.width*relativePosX), posY + Screen.height*relativePosY) - scale / 2;
		}
		
		GetComponent<GUITexture>().pixelInset = new Rect(pos.x, pos.y, scale.x, scale.y);
	}

	public void UpdateGUI () {
		if(center){
			scale = new Vector2(scaleX + Screen.height*relativeScaleX, scaleY + Screen.height*relativeScaleY);
			pos = new Vector2(Screen.width/2 + posX + Screen.height*relativePosX, Screen.height/2 + posY + Screen.height*relativePosY) - scale / 2;
			
		}
		else if(leftDown){
			scale = new Vector2(scaleX + Screen.height*relativeScaleX, scaleY + Screen.height*relativeScaleY);
			pos = new Vector2(posX + Screen.width*relativePosX, posY + Screen.height*relativePosY) - scale / 2;
			
		}
		else if(leftUp){
			scale = new Vector2(scaleX + Screen.height*relativeScaleX, scaleY + Screen.height*relativeScaleY);
			pos = new Vector2(posX + Screen.width*relativePosX, Screen.height + (posY + Screen.height*relativePosY)) - scale/2;
		}
		else if(rightUp){
			scale = new Vector2(scaleX + Screen.height*relativeScaleX, scaleY + Screen.height*relativeScaleY);
			pos = new Vector2(Screen.width + (posX + Screen.width*relativePosX), Screen.height + (posY + Screen.height*relativePosY)) - scale/2;
		}
		else if(rightDown){
			scale = new Vector2(scaleX + Screen.height*relativeScaleX, scaleY + Screen.height*relativeScaleY);
			pos = new Vector2(Screen.width + (posX + Screen.width*relativePosX), posY + Screen.height*relativePosY) - scale / 2;
		}
		
		GetComponent<GUITexture>().pixelInset = new Rect(pos.x, pos.y, scale.x, scale.y);
	}

}
