/*
 * At start, gives the renderer's material a texture picked at random from tex.
 */
using UnityEngine;

public class RandomTexture : MonoBehaviour {

	public Texture[] tex;

	void Start () {
		GetComponent<Renderer>().material.mainTexture = tex[Random.Range(0,tex.Length)];
	}
}
