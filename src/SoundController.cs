/*
 * Persists a sound on/off choice under the PlayerPrefs key "vol" (0 on, 1 off), sets the global
 * listener volume to match, and activates child 0 or child 1 as the indicator for that state.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// A missing key reads as 0, so sound starts on by default.
		if (PlayerPrefs.GetInt ("vol") == 0) {

			AudioListener.volume = 1;
			transform.GetChild(0).gameObject.SetActive(true);
				} else {
			AudioListener.volume = 0;
			transform.GetChild(1).gameObject.SetActive(true);
				}
	}

	public void OnButton()
	{
		PlayerPrefs.SetInt ("vol", 0);
		AudioListener.volume = 1;
		transform.GetChild(0).gameObject.SetActive(true);
		transform.GetChild(1).gameObject.SetActive(false);

	}

	public void OffButton()
	{
		PlayerPrefs.SetInt ("vol", 1);
		AudioListener.volume = 0;
		transform.GetChild(0).gameObject.SetActive(false);
		transform.GetChild(1).gameObject.SetActive(true);
	}
}
