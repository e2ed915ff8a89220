/*
 * Shows this element only while its classic flag matches the "Classic" setting; if transparent, it
 * hands drags to the look field.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GUIElementPosition : MonoBehaviour, IDragHandler, IEventSystemHandler, IEndDragHandler  {
    
    public bool classic;
    public bool transparent;

    public LookFieldController look;

    public void Awake ()
    {
        // Subscribed from Awake to OnDestroy, so the check still runs while the object is inactive
        // and can reactivate it, which OnEnable cannot.
        Options.onUpdateEvent.AddListener(Check);
    }

    public void OnEnable ()
    {
        Check();
    }

    void Check ()
    {
        string classicKey = PlayerPrefs.GetString("Classic");
        if (classicKey.Equals("True") == classic)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void OnDestroy ()
    {
        Options.onUpdateEvent.RemoveListener(Check);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (transparent)
        {
            look.OnDrag(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (transparent)
        {
            look.OnEndDrag(eventData);
        }
    }
}
