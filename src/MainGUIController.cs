/*
 * Holds the input state that other scripts read through the static Instance. Update turns the
 * joystick values into moveVector and speed, and turns the look position into lookVector scaled by
 * the control setting. FixedUpdate eases the stick texture toward its target and keeps it within
 * stickPositionLimit pixels of its start. LookFieldController writes the look fields, and SetSnipe
 * toggles the sniping mode.
 */
using UnityEngine;

public class MainGUIController : MonoBehaviour {

	public static MainGUIController Instance;

	[Header("GUITextures")]
	public GUITexture joy;
	public GUITexture stick;
	public GUITexture lookField;
	public GUITexture shootButton;
	public GUITexture snipeButton;
	public GUITexture reloadButton;
	
	
	[Header("Properties")]
	public float stickReciveSpeed;
	public int stickPositionLimit;
	
	[Header("Return values")]
	public Vector3 moveVector;
	public Vector3 lookVector;

	public Vector3 deltaLookVector;

	public bool shoot;
	public bool snipe;
	public bool reload;
	
	Vector2 stickPosition;
	Vector2 stickUpdatePosition;
	Vector2 stickSmoothPosition; 
	public Vector2 lookUpdatePosition;

	int lookMod;

	public float speed;
	
	public float angleLimit;

	#region Settings
	float settingsFloat;
	#endregion

	void Awake () {
		if(!Instance) Instance = this;
	}

	void OnDestroy (){
		if(Instance) Instance = null;
	}
	
	public void SetSnipe(){
		snipe = !snipe;
	}
	
	void Start(){
		stickPosition = new Vector2(stick.pixelInset.x,stick.pixelInset.y);
		stickUpdatePosition = stickPosition;

		// A stored Control of 0.5 gives a look multiplier of 1.
		settingsFloat = 0.5f + PlayerPrefs.GetFloat("Control");
	}
	
	void Update () {
		reload = false;
		// speed uses the previous frame's moveVector, because moveVector is recomputed only
		// afterwards; it is scaled by the joystick's allScale.
		speed = Vector3.Distance(moveVector,Vector3.zero)*((GUIButtonsController)joy.GetComponent(typeof(GUIButtonsController))).allScale;
		// UIJoystick.CurrentValue plus the forward/back buttons along z is scaled by 30 into movement units.
		moveVector = (UIJoystick.CurrentValue + new Vector3(0f, 0f, UIJoystick.joyButtonsValue)) * 30;
		
		// Vertical drag becomes pitch in x and horizontal drag becomes yaw in y; only pitch is
		// clamped to plus or minus 179.
		lookVector = new Vector3( lookUpdatePosition.y, lookUpdatePosition.x, 0)*settingsFloat; 
		lookVector.x = Mathf.Clamp(lookVector.x,-179,179);	
	}
	
	void FixedUpdate(){
		stickSmoothPosition = StickPositionLimit(Vector2.Lerp(new Vector2(stick.pixelInset.x,stick.pixelInset.y),stickUpdatePosition,stickReciveSpeed),stickPositionLimit);
		stick.pixelInset = new Rect(stickSmoothPosition.x,stickSmoothPosition.y,stick.pixelInset.width,stick.pixelInset.height);
	}
	
	bool RectChek (Rect inputRect, Vector2 inputPos){
		if(inputPos.x > inputRect.xMin && inputPos.x < inputRect.xMax && inputPos.y > inputRect.yMin && inputPos.y < inputRect.yMax){
			return true;
		}
		else{
			return false;
		}
	}
	
	Vector2 StickPositionLimit(Vector2 currentPos, int limit){
		float distance = Vector2.Distance(stickPosition,currentPos);
		if(distance < limit){
			return currentPos;
		}  
		else{
			// A point past the limit is pulled back along the same direction: with limit 50 and
			// distance 100 it lands halfway.
			Vector2 outPos = (currentPos - stickPosition)/distance*limit+stickPosition;
			return outPos;
		}
	}

	#region Settings
	public void UpdateSettings(){
		settingsFloat = 0.5f + PlayerPrefs.GetFloat("Control");
	}
	#endregion
	int stickFingerId = -1, lookFingerId = -1, shootFingerId = -1, snipeFingerId = -1,  reloadFingerId = -1;
}
