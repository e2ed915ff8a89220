/*
 * Adds addAmmo to the player's ammo reserve, capped at 260, plays the pickup sound and destroys
 * the box when the player enters its trigger.
 */
using UnityEngine;

public class AmmoBox : MonoBehaviour {

	public AudioClip ammoSound;
	public int addAmmo;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			ShootController shoot = other.gameObject.GetComponentInChildren<ShootController>();
			// A reserve already at 260 leaves the box in place; 250 plus 20 gives 270, so the
			// reserve is set to 260.
			if( shoot.maxCharges < 260){
				int outAmmo = shoot.maxCharges + addAmmo;
				if(outAmmo <260){
					shoot.maxCharges += addAmmo;
				} else{
					shoot.maxCharges = 260;
				}
				SoundsController.Instance.GetComponent<AudioSource>().PlayOneShot(ammoSound);
				Destroy(gameObject);
			}
		}
	}
}
