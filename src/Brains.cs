/*
 * Shows the stored brains count in a UI text, with 5 as the default, and keeps the first instance
 * as a static reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class Brains : MonoBehaviour {


	public static Brains Instance;

	void Awake () {
		if(!Instance) Instance = this;
	}
	
	void OnDestroy (){
		if(Instance) Instance = null;
	}

	public Text text;
	// Use this for initialization
	void Start () {
		UpdateInfo();
	}

	public void UpdateInfo(){
		text.text = "BRAINS: " + PlayerPrefs.GetInt("brains",5);
	}
}
