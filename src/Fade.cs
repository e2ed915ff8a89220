using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Screen fade on the full-screen mask: mode true fades it in to clear, mode false fades it to
/// black and then loads levelName once.
/// </summary>
public class Fade : MonoBehaviour {

	public static Fade Instance;

	void Awake () {
		if(!Instance) Instance = this;
	}

	void OnDestroy (){
		if(Instance) Instance = null;
	}

	public static string levelName;
	public bool mode = true;
	public float speed;

	float alpha = 1f;
	bool loading;

	void Update () {
		alpha = Mathf.Clamp01(alpha + (mode ? -speed : speed) * Time.deltaTime);
		GetComponent<GUITexture>().color = new Color(0f, 0f, 0f, alpha);
		if(!mode && alpha >= 1f && !loading){
			loading = true;
			SceneManager.LoadScene(levelName);
		}
	}
}
