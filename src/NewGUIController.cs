/*
 * Keeps the first instance as a static handle, set in Start and so null until then, and lets
 * callers show or hide the UI object.
 */
using UnityEngine;

public class NewGUIController : MonoBehaviour {

    public static NewGUIController Instance
    {
        get;
        private set;
    }

    private void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public GameObject UI;
    public void SetGUIEnable (bool _enable)
    {
        UI.SetActive(_enable);
    }
}
