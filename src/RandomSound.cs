using UnityEngine;

public class RandomSound : MonoBehaviour {

	public AudioClip[] sounds;
	static int lastNum;
	int currentNum;
	int maxSounds;
	// Use this for initialization
	void Start () {
		maxSounds = sounds.Length;
		// Rerolls to avoid repeating lastNum, the sound that the instance before this one played.
		do{
			currentNum = Random.Range(0,maxSounds);
		}while (maxSounds > 1 && currentNum.Equals(lastNum));

		lastNum = currentNum;
		GetComponent<AudioSource>().PlayOneShot(sounds[currentNum]);

	}
	


}
