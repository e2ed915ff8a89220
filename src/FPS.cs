/*
 * Counts OnGUI calls and, once more than time seconds pass, shows the floored average rate; 30
 * calls over 0.5 s gives 60.
 */
using UnityEngine;

public class FPS : MonoBehaviour {

	public float time;
	float currentTime;

	float GUITime;

	int index;

	void OnGUI () {
		currentTime += Time.deltaTime;
		index ++;
		if(currentTime>time){
			GUITime = Mathf.Floor(1/(currentTime/index));
			currentTime= 0;
			index = 0;
		}
		GUILayout.Label (GUITime.ToString ());
	}
}
