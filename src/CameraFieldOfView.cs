/*
 * Every frame, copies the parent camera's field of view onto this camera so both zoom alike.
 */
using UnityEngine;

public class CameraFieldOfView : MonoBehaviour {

	
	void Update () {
        GetComponent<Camera>().fieldOfView = transform.parent.GetComponent<Camera>().fieldOfView;
	}
}
