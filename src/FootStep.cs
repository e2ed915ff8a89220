using UnityEngine;

public class FootStep : MonoBehaviour {

	public AudioClip step;

	public void StepSound()
	{
		// Pitch varies between 0.8 and 1.05 so repeated steps don't sound identical.
		GetComponent<AudioSource> ().pitch = Random.Range (0.8f, 1.05f);
		GetComponent<AudioSource> ().PlayOneShot (step);
	}
}
