/*
 * Loads the slider from the PlayerPrefs float at optionKey when enabled and saves its value back
 * when disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsSlider : MonoBehaviour {

	public string optionKey;

	public void OnEnable(){
		GetComponent<Slider>().value = PlayerPrefs.GetFloat(optionKey);
	}

	public void OnDisable(){
		PlayerPrefs.SetFloat(optionKey, GetComponent<Slider>().value);
	}

}
