/*
 * Uses the brains count in PlayerPrefs, which defaults to 5, to decide whether the player can
 * continue or be resurrected, and reports each outcome through a UnityEvent. CheckGame treats a
 * saved level of "1" as no saved game. LoadGame spends one brain and loads the saved scene.
 * Resurection spends three brains, sets HP to 100 and raises both the loaded rounds and the
 * reserve to at least one full magazine.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class ContinueGame : MonoBehaviour {

	
	public UnityEvent onGameExist = new UnityEvent();
	public UnityEvent onGameDoesntExist = new UnityEvent();
	public UnityEvent onResurection = new UnityEvent();
	public UnityEvent onNotEnoughtBrains = new UnityEvent();
	
	public void CheckGame () {
		if (PlayerPrefs.GetString ("SavedLevel", "1").Equals ("1")) {
			onGameDoesntExist.Invoke();
		} else {
			int brains = PlayerPrefs.GetInt("brains",5);
			if(brains > 0)
			onGameExist.Invoke();
			else{
				onNotEnoughtBrains.Invoke();
			}
		}
	}

	public void Resurection(){
		int brains = PlayerPrefs.GetInt("brains",5);
		// With 2 brains or fewer the cost of 3 cannot be paid, so nothing is spent.
		if(brains <= 2)
		{
			onNotEnoughtBrains.Invoke();
		}
		else
		{
			brains -= 3;
			PlayerPrefs.SetInt("brains",brains);
			Brains.Instance.UpdateInfo();
			CharacterMainCotroll.Instance.playerHP = 100;
			if(ShootController.Instance.currenChargeCount <ShootController.Instance.gunType.numberOfCharges) ShootController.Instance.currenChargeCount = ShootController.Instance.gunType.numberOfCharges;
			if(ShootController.Instance.maxCharges < ShootController.Instance.gunType.numberOfCharges) ShootController.Instance.maxCharges = ShootController.Instance.gunType.numberOfCharges;
			onResurection.Invoke();
		}
	}

	public void LoadGame () {
		int brains = PlayerPrefs.GetInt("brains",5);
		brains--;
		PlayerPrefs.SetInt("brains",brains);
		Brains.Instance.UpdateInfo();
		SceneManager.LoadScene (PlayerPrefs.GetString ("SavedLevel", "1"));
		
	}

}
