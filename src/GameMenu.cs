/*
 * Toggles a pause menu with the Escape or Menu key or through SwitchMenu. Opening stops game time
 * and raises onOpen; closing restores normal speed and raises onClose.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class GameMenu : MonoBehaviour {

	//Проверка количества экземпляров класса
	public static GameMenu Instance;
	void Awake () {
		if (!Instance)
			Instance = this;
	}
	void OnDestroy () {
		if (Instance)
			Instance = null;
	}

    public UnityEvent onOpen = new UnityEvent();
    public UnityEvent onClose = new UnityEvent();

	bool open;

    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
        {
            SwitchMenu();
        }
    }

    public void SwitchMenu ()
    {
        open = !open;

        if (open)
        {
            // Update keeps running at time scale zero, so the key can still close the menu.
            Time.timeScale = 0f;
            onOpen.Invoke();
        }
        else
        {
            Time.timeScale = 1f;
            onClose.Invoke();
        }
    }
}
