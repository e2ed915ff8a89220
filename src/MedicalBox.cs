/*
 * When the player enters the trigger, heals by addHP up to 100, plays the pickup sound and
 * destroys the box. At 100 HP or more the box stays; 90 plus 25 is capped at 100.
 */
using UnityEngine;

public class MedicalBox : MonoBehaviour {

	public AudioClip medSound;
	public int addHP;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			int playerHP = other.gameObject.GetComponent<CharacterMainCotroll>().playerHP;
			if( playerHP < 100){
				int outPlayerHP = playerHP + addHP;
				if(outPlayerHP <100){
					other.gameObject.GetComponent<CharacterMainCotroll>().playerHP += addHP;
				} else{
					other.gameObject.GetComponent<CharacterMainCotroll>().playerHP = 100;
				}
				SoundsController.Instance.GetComponent<AudioSource>().PlayOneShot(medSound);
				Destroy(gameObject);
			}
		}
	}
}
