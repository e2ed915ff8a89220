/*
 * Draws one damage texture with a random size, offset from center and rotation chosen in Start.
 * OnGUI fades it out and destroys the object after timeLive seconds.
 */
using UnityEngine;

public class PlayerDamageTextureController : MonoBehaviour {

    public Texture tex;
    public float scaleX;
    public float scaleY;
    float scale;

    public float randScale;

    public float randPosX;
    public float randPosY;
    public float randRotation;

    float GUIRotation;
    Vector2 GUIPos;
    Rect textureRect;

    public float timeLive;
    float _time;

    float fadeIn;

    void Start()
    {
        //randScale
        scale = Random.Range(1f, randScale);

        //randPos
        GUIPos = new Vector2(Screen.width / 2 + Random.Range(-Screen.width * randPosX, Screen.width * randPosX) - scaleX * Screen.width * 0.002f * scale / 2f, 
            Screen.height / 2 + Random.Range(-Screen.height * randPosY, Screen.height * randPosY) - scaleY * Screen.height * 0.002f * scale / 2f);

        //randRotation
        GUIRotation = Random.Range(-randRotation, randRotation);

        textureRect = new Rect(GUIPos.x, GUIPos.y, scaleX * Screen.width * 0.002f * scale, scaleY * Screen.height * 0.002f * scale);
    }

    void OnGUI()
    {
        // OnGUI runs several times per frame; the lifetime advances once, on the repaint.
        if (Event.current.type == EventType.Repaint) _time += Time.deltaTime;
        // Alpha falls linearly; with timeLive 10 it is 1 at the start and 0.5 after 5 seconds.
        fadeIn = (timeLive - _time) * (timeLive / 100f);
        if (_time > timeLive)
        {
            Destroy(gameObject);
        }

        GUIUtility.RotateAroundPivot(GUIRotation, GUIPos);
        GUI.color = new Color(1,1,1,fadeIn);
        GUI.DrawTexture(textureRect, tex);
    }
}
