/*
 * Treats Container's children as a carousel and keeps only the child at index active. The chosen
 * index is stored under "Auto" before the episode selection scene loads. Price text and
 * Next-button enabling are read from PlayerPrefs using the active child's name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MySelectionScript : MonoBehaviour {

    public Text AutoPrice;
    /// <summary>
    /// Starts at 0, the first child.
    /// </summary>
    int index;

    public GameObject Container;

    public Button _Next;
    public GameObject _Buy;
	// Use this for initialization
	void Start ()
    {
        // The start index goes to "Select", while Next saves the choice under "Auto".
        PlayerPrefs.SetInt("Select", index);
       

    }


    public void NextButton()
    {
        // Index stops at the last child, so with 4 children it never passes 3.
        if (index < Container.transform.childCount - 1)
        {
            if (index > -1)
            {
                Container.transform.GetChild(index).gameObject.SetActive(false);
            }
            index++;

            Container.transform.GetChild(index).gameObject.SetActive(true);
            
        }
        

    }
    public void PreviousButton()
    {
        Debug.Log("test");
        // Index stops at 0 going backwards.
        if (index >= 1)
        {
            if (index < Container.transform.childCount)
            {
                Container.transform.GetChild(index).gameObject.SetActive(false);
            }
            index--;

            Container.transform.GetChild(index).gameObject.SetActive(true);
        }
    }
    public void Next()
    {
        PlayerPrefs.SetInt("Auto", index);
        StartCoroutine("Load_Next");
    }
    IEnumerator Load_Next()
    {
        AsyncOperation _Load_Async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("EpisodeSelection");
        yield return _Load_Async;
    }
    public void Buy_Or_NotBough()
    {
        // The price key is "Cost" plus the child name. The ownership key is the child name plus
        // the index, so a child "Jeep" at index 2 checks "Jeep2".
        AutoPrice.text = PlayerPrefs.GetInt("Cost" + Container.transform.GetChild(index).name).ToString();
        if (PlayerPrefs.GetInt(Container.transform.GetChild(index).name + index.ToString()) == 1)
        {
            // Only enables the button. Nothing here disables it again.
            _Next.interactable = true;
        }
    }

}
