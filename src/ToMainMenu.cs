/*
 * Shows an ad and then loads the mainMenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToMainMenu : MonoBehaviour {

	public void MainMenu () {
		ADsController.ShowAd();
		SceneManager.LoadScene ("mainMenu");
	}
}
