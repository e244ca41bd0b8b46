/*
 * Counts down from time seconds and shows the rounded value in TimeString each frame. Once time
 * reaches zero, it starts a coroutine that loads the GameOver scene asynchronously. The Loading
 * flag makes that load start only once.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using UnityEngine.EventSystems;
using GoogleMobileAds.Api;
using System.Collections.Generic;

using UnityEngine.Events;

using UnityEngine.SceneManagement;

public class TimeScript : MonoBehaviour
{

    public float time = 100f;
    public Text TimeString;
    bool Check = false;
    /// <summary>
    /// Set before Back runs, so later frames with time at or below zero start no second load.
    /// </summary>
    bool Loading = false;
    void Start()
    {

    }

    void Update()
    {
        if (time > 0f)
        {
            // Rounding happens before the subtraction, so at 99.6 seconds the text shows 100.
            TimeString.text = Mathf.Round(time).ToString();
            time = time - Time.deltaTime;
        }
        // Not an else: the frame that drops time to zero or below also calls Back, once.
        if (time <= 0f && !Loading)
        {
            Loading = true;
            Back();
        }
    }

    public void Back()
    {
       
        // The coroutine is started by its name string, which must match GameOverScene exactly.
        StartCoroutine("GameOverScene");
    }

    IEnumerator GameOverScene()
    {

        AsyncOperation asyn = SceneManager.LoadSceneAsync("GameOver");
        yield return asyn;

    }

    public void OnPlyButtonClick()
    {

        Check = true;
    }
}
