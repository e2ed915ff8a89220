/*
 * Starts this object's audio source 1.2 seconds after the scene starts.
 */
using UnityEngine;

public class BackGroundSound : MonoBehaviour {

	void Start(){
		GetComponent<AudioSource>().PlayDelayed(1.2f);
	}
}
