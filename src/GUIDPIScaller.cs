using UnityEngine;
using UnityEngine.UI;

public class GUIDPIScaller : MonoBehaviour {

	public CanvasScaler scaller;
	Vector2 scale;

	void Start () {
		scale = scaller.referenceResolution;
		// At 300 dpi the reference resolution triples, which shrinks the UI in pixel terms on
		// dense screens. An unknown dpi (0) leaves the reference resolution as it is.
		if(Screen.dpi > 0) scaller.referenceResolution = scale * Screen.dpi * 0.01f;
	}

	void Update () {
	}
}
