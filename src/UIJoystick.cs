/*
 * On-screen joystick: pointer deltas move a target point, and each Update clamps it within
 * maxJoyPos of the rest position, eases the knob there and publishes CurrentValue, an x/z vector
 * of length 0 to 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIJoystick : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IDragHandler {

    public static Vector3 CurrentValue
    {
        get;
        private set;
    }
    public static float joyButtonsValue;
    
    public float maxJoyPos;
    public float joySmooth;

    Vector3 initPosition;
    Vector3 targetPosition;
    public GameObject joyBody;
    RectTransform rectTransform;

    public void Init()
    {
        rectTransform = joyBody.GetComponent<RectTransform>();
        initPosition = rectTransform.localPosition; 
        targetPosition = initPosition;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        targetPosition += new Vector3(eventData.delta.x, eventData.delta.y, 0f);
    }

    public void OnDrag(PointerEventData eventData)
    {
        targetPosition += new Vector3(eventData.delta.x, eventData.delta.y, 0f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Release resets the target at once, so CurrentValue drops to zero on the next Update
        // while the knob eases back.
        targetPosition = initPosition;
    }

    public void OnJoyButtonDown (bool down)
    {
        // Pressing while the value is zero sets -0.5 for down or 0.5 otherwise; pressing again
        // while it is nonzero clears it.
        if (joyButtonsValue == 0f)
        {
            if (down)
            {
                joyButtonsValue = -0.5f;
            }
            else 
            {
                joyButtonsValue = 0.5f;
            }
        }
        else
        {
            joyButtonsValue = 0f;
        }
    }

    public void OnJoyButtonUp (bool down)
    {
        joyButtonsValue = 0f;
    }

    void UpdateTransform()
    {
        var clampedPosition = targetPosition;
        float dist = Vector3.Distance(initPosition, clampedPosition);

        // A zero offset normalizes to the zero vector, which keeps CurrentValue at zero when idle.
        Vector3 normalDir = (targetPosition - initPosition); normalDir.Normalize();

        if (dist > maxJoyPos)
        {
            dist = maxJoyPos;
            clampedPosition = initPosition + normalDir * maxJoyPos;
        }
        else
        {
            clampedPosition = initPosition + normalDir * dist;
        }

        rectTransform.localPosition = Vector3.Lerp(rectTransform.localPosition, clampedPosition, joySmooth*Time.deltaTime);

        // For example, with maxJoyPos 100, an offset of (60, 80) gives (0.6, 0, 0.8), and an
        // offset of (120, 160) is clamped to the same point and value.
        CurrentValue = new Vector3 (normalDir.x, 0f, normalDir.y) * (dist / maxJoyPos);
    }

	void Start () 
    {
		Init();
	}
	
	void Update () 
    {
        UpdateTransform();
	}
}
