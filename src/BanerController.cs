/*
 * Slides a banner in and out by playing its "baner" animation forward or backward. It keeps the
 * first instance as a static handle and shows the banner three seconds after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BanerController : MonoBehaviour {

    public static BanerController Instance
    {
        get;
        private set;
    }

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void Show ()
    {
        GetComponent<Animation>()["baner"].speed = 1f;
        GetComponent<Animation>().Play("baner");
    }
    
    public void Hide ()
    {
        GetComponent<Animation>()["baner"].speed = -1f;
        // Playing backward needs the time moved to the clip's end first, otherwise the reversed
        // clip starts at zero and ends at once.
        GetComponent<Animation>()["baner"].time = GetComponent<Animation>()["baner"].length;
        GetComponent<Animation>().Play("baner");
    }

    public void OnDown ()
    {
        Application.OpenURL("https://twitter.com/example_studio");
    }
    
    public IEnumerator ShowBanner (float time)
    {
        yield return new WaitForSeconds (time);
        Show();
    }

    void Start ()
    {
        StartCoroutine(ShowBanner(3f));
    }
    
    void Update ()
    {
        if (Input.GetKey(KeyCode.Space))
        {
        }
    }
}
