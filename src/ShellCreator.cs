using UnityEngine;

public class ShellCreator : MonoBehaviour {

	public static ShellCreator Instance;

	void Awake () {
		if(!Instance) Instance = this;
	}

	void OnDestroy (){
		if(Instance) Instance = null;
	}

	public Transform shell;

	/// <summary>
	/// The shell prefab carries ShellController and TimeLive, so it flies, spins and goes.
	/// </summary>
	public void CreateShell () {
		Instantiate(shell, transform.position, transform.rotation);
	}
}
