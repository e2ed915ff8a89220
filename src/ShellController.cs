/*
 * Each frame, spins the shell's mesh and moves the shell along a fixed local direction, both with
 * small random jitter and scaled by power and deltaTime.
 */
using UnityEngine;

public class ShellController : MonoBehaviour {
	
	public Transform mesh;

	public float power;
	public float random;

	void Update ()
	{
		mesh.Rotate ((new Vector3(-2f, 2f, 0f) + new Vector3 (Random.Range (-random, random), Random.Range (-random, random), Random.Range (-random, random)) * 0.001f) * Time.deltaTime * power * 3f);
		transform.Translate ((new Vector3(0.02f, 0f, -0.02f) + new Vector3 (Random.Range (-random, random), Random.Range (-random, random), Random.Range (-random, random)) * 0.002f) * Time.deltaTime * power);
	}
}
