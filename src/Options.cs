/*
 * OnUpdate raises a static event so listeners such as GUIElementPosition re-read settings.
 */
using UnityEngine;
using UnityEngine.Events;

public class Options : MonoBehaviour {
    public static UnityEvent onUpdateEvent = new UnityEvent();

    public void OnUpdate ()
    {
        onUpdateEvent.Invoke();
    }
}
