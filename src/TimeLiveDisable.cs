/*
 * Deactivates the object after timeToLive seconds and resets the timer for its next activation.
 */
using UnityEngine;

public class TimeLiveDisable : MonoBehaviour {

    public float timeToLive;
    float _time = 0f;
    
	void Update ()
    {
        _time += Time.deltaTime;
        if (_time > timeToLive)
        {
            gameObject.SetActive(false);
            _time = 0f;
        }
	}
}
