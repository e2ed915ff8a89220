/*
 * Sets ShootController's ammo at start: "1stLevel" gets 30 charges and maxCharges 0, and other
 * scenes restore the values saved in PlayerPrefs.
 */
using UnityEngine;

public class LoadCharacter : MonoBehaviour {

	void Start ()
	{
        if (!Application.loadedLevelName.Equals("1stLevel") )
        {
            ShootController.Instance.currenChargeCount = PlayerPrefs.GetInt("CurrentCharges");
            ShootController.Instance.maxCharges = PlayerPrefs.GetInt("MaxCharges");
        }
        else
        {
            ShootController.Instance.currenChargeCount = 30;
            ShootController.Instance.maxCharges = 0;
        }
	}
}
