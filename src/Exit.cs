/*
 * Quits the application when DoExit is called.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

	public void DoExit () {
		Application.Quit ();
	}
}
