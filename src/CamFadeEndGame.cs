/*
 * Shows the dead screen without the delayed ad when Play is called.
 */
using UnityEngine;

public class CamFadeEndGame : MonoBehaviour {
	
	public void Play () {
		DeadScreenController.Instance.ShowDeadScreenWithoutAd();
	}
}
