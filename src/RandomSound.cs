using UnityEngine;

public class RandomSound : MonoBehaviour {

	public AudioClip[] sounds;
	int lastNum;
	int currentNum;
	int maxSounds;
	// Use this for initialization
	void Start () {
		maxSounds = sounds.Length;
		// Rerolls to avoid repeating lastNum, but lastNum resets with each new instance.
		do{
			currentNum = Random.Range(0,maxSounds);
		}while (maxSounds > 1 && currentNum.Equals(lastNum));

		lastNum = currentNum;
		GetComponent<AudioSource>().PlayOneShot(sounds[currentNum]);

	}
	


}
