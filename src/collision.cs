/*
 * On a physical collision with an object tagged army, stores the game-over reason "Crashed" and an
 * Earning of 0 in PlayerPrefs. It then loads the GameOver scene asynchronously through a
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class collision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "army") 
		{
		  Restart();

		}
	}

	public void Restart()
	{

		StartCoroutine("GameOverScene");
	}


	IEnumerator GameOverScene()
	{

		PlayerPrefs.SetString("GameOver","Crashed");
		PlayerPrefs.SetInt("Earning",0);
        AsyncOperation asyn = SceneManager.LoadSceneAsync("GameOver");
        yield return asyn;

	}
}
