using UnityEngine;

public class iOSMenuButton : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Hidden at start; OpenMenu toggles the pause menu through GameMenu.
		gameObject.SetActive (false);
	}

	public void OpenMenu ()
	{
		GameMenu.Instance.SwitchMenu();
	}
}
