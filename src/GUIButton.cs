/*
 * Places one GUITexture button around the anchor point and scale of the parent
 * GUIButtonsController, refreshing the parent first each time. Update recomputes the layout every
 * frame, so a direct UpdateGUI result lasts only until the next frame. When "Classic" is "True",
 * only buttons flagged isShoot, isReload or isSnipe are moved: shoot is mirrored from the right
 * screen edge and the other two use fixed offsets. Otherwise every button uses its posX and posY
 * offset.
 */
using UnityEngine;

public class GUIButton : MonoBehaviour {

    public float posX;
	public float posY;
	public float relativePosX;
	public float relativePosY;
	public float scaleX;
	public float scaleY;
	public float relativeScaleX;
	public float relativeScaleY;

	/// <summary>
	/// Bottom-left corner and size of the button in pixels, rebuilt on each layout pass.
	/// </summary>
	Vector2 pos;
	Vector2 scale;

	public float allScale;
	public float currentValue;
    GUIButtonsController parrentPos;

    public bool isShoot;
    public bool isReload;
    public bool isSnipe;
	
	void Update ()
    {
        // Any value other than "True", an unset key included, selects the non-classic layout.
        if (PlayerPrefs.GetString("Classic").Equals("True"))
        {
            if (isShoot)
            {
                parrentPos = transform.parent.GetComponent<GUIButtonsController>();
                parrentPos.UpdateGUI();
                // Size multiplies both scales; for example, scaleX 100, parent allScale 1.5 and
                // allScale 0.8 give a width of 120 pixels.
                scale = new Vector2(scaleX, scaleY) * parrentPos.allScale * allScale;
                // Subtracting half the size centers the button on the offset point instead of
                // putting its corner there.
                pos = new Vector2(parrentPos.parrentPos.x + posX * parrentPos.allScale + relativePosX * Screen.width,
                    parrentPos.parrentPos.y + posY * parrentPos.allScale) - scale / 2;
                // Mirroring puts the button's right edge pos.x pixels from the right side; for
                // example, screen width 1920, pos.x 200 and width 120 give x = 1600, with the
                // right edge at 1720.
                GetComponent<GUITexture>().pixelInset = new Rect(Screen.width - pos.x - scale.x, pos.y, scale.x, scale.y);
            }
            if (isReload)
            {
                parrentPos = transform.parent.GetComponent<GUIButtonsController>();
                parrentPos.UpdateGUI();
                scale = new Vector2(scaleX, scaleY) * parrentPos.allScale * allScale;
                pos = new Vector2(parrentPos.parrentPos.x + 90f * parrentPos.allScale,
                    parrentPos.parrentPos.y + 80f * parrentPos.allScale) - scale / 2;
                GetComponent<GUITexture>().pixelInset = new Rect(pos.x, pos.y, scale.x, scale.y);
            }
            // The flags are checked one after another, so a button with several flags set is laid
            // out by each in turn and the last one wins.
            if (isSnipe)
            {
                parrentPos = transform.parent.GetComponent<GUIButtonsController>();
                parrentPos.UpdateGUI();
                scale = new Vector2(scaleX, scaleY) * parrentPos.allScale * allScale;
                pos = new Vector2(parrentPos.parrentPos.x + 0f * parrentPos.allScale,
                    parrentPos.parrentPos.y + 130f * parrentPos.allScale) - scale / 2;
                GetComponent<GUITexture>().pixelInset = new Rect(pos.x, pos.y, scale.x, scale.y);
            }
        }
        else
        {
            parrentPos = transform.parent.GetComponent<GUIButtonsController>();
            parrentPos.UpdateGUI();
            scale = new Vector2(scaleX, scaleY) * parrentPos.allScale * allScale;
            pos = new Vector2(parrentPos.parrentPos.x + posX * parrentPos.allScale,
                parrentPos.parrentPos.y + posY * parrentPos.allScale) - scale / 2;
            GetComponent<GUITexture>().pixelInset = new Rect(pos.x, pos.y, scale.x, scale.y);
        }


	}
	
	/// <summary>
	/// Same layout on demand, except the classic shoot button ignores relativePosX and sits a
	/// further 20 pixels in from the right edge.
	/// </summary>
	public void UpdateGUI ()
	{
        if (PlayerPrefs.GetString("Classic").Equals("True"))
        {
            if (isShoot)
            {
                parrentPos = transform.parent.GetComponent<GUIButtonsController>();
                parrentPos.UpdateGUI();
                scale = new Vector2(scaleX, scaleY) * parrentPos.allScale * allScale;
                pos = new Vector2(parrentPos.parrentPos.x + posX * parrentPos.allScale,
                    parrentPos.parrentPos.y + posY * parrentPos.allScale) - scale / 2;
                GetComponent<GUITexture>().pixelInset = new Rect(Screen.width - pos.x - scale.x - 20f, pos.y, scale.x, scale.y);
            }
            if (isReload)
            {
                parrentPos = transform.parent.GetComponent<GUIButtonsController>();
                parrentPos.UpdateGUI();
                scale = new Vector2(scaleX, scaleY) * parrentPos.allScale * allScale;
                pos = new Vector2(parrentPos.parrentPos.x + 90f * parrentPos.allScale,
                    parrentPos.parrentPos.y + 80f * parrentPos.allScale) - scale / 2;
                GetComponent<GUITexture>().pixelInset = new Rect(pos.x, pos.y, scale.x, scale.y);
            }
            if (isSnipe)
            {
                parrentPos = transform.parent.GetComponent<GUIButtonsController>();
                parrentPos.UpdateGUI();
                scale = new Vector2(scaleX, scaleY) * parrentPos.allScale * allScale;
                pos = new Vector2(parrentPos.parrentPos.x + 0f * parrentPos.allScale,
                    parrentPos.parrentPos.y + 130f * parrentPos.allScale) - scale / 2;
                GetComponent<GUITexture>().pixelInset = new Rect(pos.x, pos.y, scale.x, scale.y);
            }
        }
        else
        {
            parrentPos = transform.parent.GetComponent<GUIButtonsController>();
            parrentPos.UpdateGUI();
            scale = new Vector2(scaleX, scaleY) * parrentPos.allScale * allScale;
            pos = new Vector2(parrentPos.parrentPos.x + posX * parrentPos.allScale,
                parrentPos.parrentPos.y + posY * parrentPos.allScale) - scale / 2;
            GetComponent<GUITexture>().pixelInset = new Rect(pos.x, pos.y, scale.x, scale.y);
        }
    }
}
