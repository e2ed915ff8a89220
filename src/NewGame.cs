/*
 * CheckGame raises onNewGame. StartNewGame saves 30 current charges and 0 maximum charges, then
 * loads scene "1".
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class NewGame : MonoBehaviour {
    public UnityEvent onGameExist = new UnityEvent();
    public UnityEvent onNewGame = new UnityEvent();

    public void CheckGame ()
    {
        onNewGame.Invoke();
    }

    public void StartNewGame ()
    {
        PlayerPrefs.SetInt("CurrentCharges", 30);
        PlayerPrefs.SetInt("MaxCharges", 0);
        SceneManager.LoadScene("1");
    }
}
