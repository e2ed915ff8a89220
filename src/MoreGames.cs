/*
 * Opens a fixed developer store page through Application.OpenURL.
 */
using UnityEngine;

public class MoreGames : MonoBehaviour {

	public void OpenMoreGames () {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=LorraFen");
	}
	
}
