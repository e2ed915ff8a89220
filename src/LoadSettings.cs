/*
 * Writes default settings when no Sound value is stored, then applies them. MainGUIController
 * rereads the control setting, and each active AudioSource gets the stored volume, or zero if
 * Sound isn't "True".
 */
using UnityEngine;

public class LoadSettings : MonoBehaviour {
	
	void Start () {
		if(PlayerPrefs.GetString("Sound").Equals("")){
			PlayerPrefs.SetFloat("Control",0.5f);			
			PlayerPrefs.SetFloat("Volume",0.5f);			
			PlayerPrefs.SetString("Sound", "True");
			PlayerPrefs.SetString("Alternative", "False");
			PlayerPrefs.SetString("Classic", "True");
		}
		UpdateSettings();
	}	

	public void UpdateSettings () {
		if(MainGUIController.Instance) MainGUIController.Instance.UpdateSettings();


		AudioSource[] source = (AudioSource[])FindObjectsOfType ( typeof(AudioSource) );
		foreach	( AudioSource s in source){
			if(PlayerPrefs.GetString("Sound").Equals("True")){
				s.volume = PlayerPrefs.GetFloat("Volume");
			}else{
				s.volume = 0;
			}
		}
	}
}
