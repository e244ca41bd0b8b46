/*
 * Makes sure at least one episode is unlocked and enables that many episode buttons. When an
 * episode is clicked, it stores the episode number as CurrentEpisode and loads the "temp" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class LevelSelectionManager : MonoBehaviour
{
    public GameObject _Loading, _Episode_Container;
	// Use this for initialization
	void Start ()
    {
      
        // GetInt returns 0 for a missing key, so the first run unlocks episode 1.
        if (PlayerPrefs.GetInt("UnlockedEpisodes") == 0)
        {
            PlayerPrefs.SetInt("UnlockedEpisodes", 1);
        }
        Set_Episodes_Interactable();
	}
    public void Set_Episodes_Interactable()
    {
        // Buttons are enabled in child order from index 0, so an UnlockedEpisodes value of 3
        // enables children 0, 1 and 2.
        for (int i = 0; i < PlayerPrefs.GetInt("UnlockedEpisodes");i++ )
        {
            _Episode_Container.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }
    }
    public void Back()
    {
        _Loading.SetActive(true);
        SceneManager.LoadScene("Garage");
    }
    public void Load_Episode_Clicked(string Episode_Name)
    {
        _Loading.SetActive(true);
        // With "1" and "10" both contained, the later, larger match wins.
        for(int i = 1; i <= _Episode_Container.transform.childCount;i++)
        {
            // The number is found by a substring match. For example, "Episode3" with 5 children
            // sets CurrentEpisode to 3.
            if (Episode_Name.Contains(i.ToString()))
            {
                PlayerPrefs.SetInt("CurrentEpisode",i);
            }
        }
        SceneManager.LoadScene("temp");
    }
    IEnumerator Load_Episode()
    {
        AsyncOperation asyn = SceneManager.LoadSceneAsync("Episode1");
        yield return asyn;
    }
    IEnumerator Load_Garage()
    {
        AsyncOperation asyn = SceneManager.LoadSceneAsync("Garage");
        yield return asyn;
    }
}
