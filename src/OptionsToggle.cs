using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies a "True" or "False" PlayerPrefs string at optionKey into the toggle when enabled and
/// saves the toggle back when disabled. invert flips what an on toggle means.
/// </summary>
public class OptionsToggle : MonoBehaviour {

	public string optionKey;
	public bool invert;

	public void OnEnable(){
		GetComponent<Toggle>().isOn = invert ? PlayerPrefs.GetString(optionKey) != "True" : PlayerPrefs.GetString(optionKey) == "True";
	}

	public void OnDisable(){
		bool saveVar = invert ? !GetComponent<Toggle>().isOn : GetComponent<Toggle>().isOn;
		PlayerPrefs.SetString(optionKey, saveVar.ToString());
	}

}
