/*
 * Stops the device screen from sleeping, then loads the Menu scene synchronously as soon as this
 * object starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour
{

   
    void Start()
    {
        
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        SceneManager.LoadScene("Menu");



    }

    IEnumerator Load_Menu()
    {

        AsyncOperation asyn = Application.LoadLevelAsync("Menu");
        yield return asyn;
    }



}
