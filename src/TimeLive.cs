/*
 * Destroys its GameObject once more than timeToLive seconds have passed.
 */
using UnityEngine;

public class TimeLive : MonoBehaviour {

	public float timeToLive;

	float _time;

	void Update () {
		_time += Time.deltaTime;
		if(_time > timeToLive){
			Destroy(gameObject);
		}
	}
}
