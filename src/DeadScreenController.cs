/*
 * Shows the dead screen by enabling the first child. ShowDeadScreen also shows an ad four seconds
 * later and then reveals the optional button. The first instance is kept as a static reference.
 */
using UnityEngine;
using System.Collections;

public class DeadScreenController : MonoBehaviour {

	public static DeadScreenController Instance;
	public GameObject button;
	void Awake () {
		if(!Instance) Instance = this;
	}

	void OnDestroy (){
		if(Instance) Instance = null;
	}

	public void ShowDeadScreen () {
		transform.GetChild(0).gameObject.SetActive(true);
		StartCoroutine(ShowAdDelayed());
	}

	public void ShowDeadScreenWithoutAd () {
		transform.GetChild(0).gameObject.SetActive(true);
	}

	public IEnumerator ShowAdDelayed(){
		yield return new WaitForSeconds(4f);
		ADsController.ShowAd();

		if(button != null) button.SetActive(true);
	}
}
