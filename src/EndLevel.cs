/*
 * When the player arrives, saves both charge counts and levelName to PlayerPrefs, then passes
 * levelName to Fade and sets its mode to false.
 */
using UnityEngine;

public class EndLevel : MonoBehaviour {

	public string levelName;

	void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			PlayerPrefs.SetInt("CurrentCharges",ShootController.Instance.currenChargeCount);
			PlayerPrefs.SetInt("MaxCharges",ShootController.Instance.maxCharges);
			PlayerPrefs.SetString("SavedLevel",levelName);
			PlayerPrefs.Save();
			Fade.levelName = levelName;
			Fade.Instance.mode = false;
		}
	}

}
