/*
 * Plays gun sounds on one AudioSource: shots as one-shots with slight pitch jitter, and reloads as
 * a delayed clip that the flag and timer keep from restarting for about three seconds.
 */
using UnityEngine;

public class SoundsController : MonoBehaviour {

    public static SoundsController Instance;
    void Awake()
    {
        if (!Instance)
            Instance = this;
    }
    void OnDestroy()
    {
        if (Instance)
            Instance = null;
    }

    public AudioClip shoot;
    public AudioClip reload;

    public bool reloadSoundIsPlaying;
    float soundTimer = 0f;

    public void ShootSound ()
    {
        GetComponent<AudioSource>().pitch = Random.Range (0.98f, 1.02f);
        GetComponent<AudioSource>().PlayOneShot(shoot);
    }

    public void ReloadSound ()
    {
        GetComponent<AudioSource>().pitch = 1f;
        // A reload starts only if none is flagged and the source is idle, and it begins 0.35
        // seconds after the call.
        if (!reloadSoundIsPlaying)
        {
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().clip = reload;
                GetComponent<AudioSource>().PlayDelayed(0.35f);

                soundTimer = Time.deltaTime;
                reloadSoundIsPlaying = true;
            }
        }
    }

    void Update ()
    {
        if (reloadSoundIsPlaying)
        {
            soundTimer += Time.deltaTime;
        }
        else
        {
            soundTimer = 0f;
        }
        // After three seconds the flag clears, and the next Update resets the timer to zero.
        if (soundTimer > 3f)
        {
            reloadSoundIsPlaying = false;
        }
    }
}
