using UnityEngine;

public class EndScene : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        if (GoogleAnalyticsV3.instance)
        {
            // Ended is logged once per device, since IsEnded persists; without analytics the flag
            // is never set.
            if (!PlayerPrefs.GetString("IsEnded").Equals("True"))
            {
                GoogleAnalyticsV3.instance.LogScreen("Ended");
                PlayerPrefs.SetString("IsEnded", "True");
            }
        }
    }
}
