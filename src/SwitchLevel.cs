/*
 * When the player enters the trigger, saves the charge counts and the target level name to
 * PlayerPrefs and raises onSwitchEvent. SwitchToNextLevel shows an ad and loads that level.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class SwitchLevel : MonoBehaviour
{
    public UnityEvent onSwitchEvent = new UnityEvent();
    public string levelName;
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("CurrentCharges", ShootController.Instance.currenChargeCount);
            PlayerPrefs.SetInt("MaxCharges", ShootController.Instance.maxCharges);
            PlayerPrefs.SetString("SavedLevel", levelName);
            // Save writes the values to storage now so they survive quitting.
            PlayerPrefs.Save();

            onSwitchEvent.Invoke();
        }
    }

    public void SwitchToNextLevel ()
    {
        ADsController.ShowAd();
        SceneManager.LoadScene(levelName);
    }
}
