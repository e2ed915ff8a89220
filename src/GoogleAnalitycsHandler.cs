/*
 * Logs the loaded scene's name as an analytics screen view; if this throws, such as when no
 * analytics instance exists, only a warning is printed.
 */
using UnityEngine;

public class GoogleAnalitycsHandler : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        try
        {
            GoogleAnalyticsV3.instance.LogScreen(Application.loadedLevelName);
        }
        catch
        {
            Debug.LogWarning("Google analitics not initialized!");
        }
    }
}
