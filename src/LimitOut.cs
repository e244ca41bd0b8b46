/*
 * A collider tagged Underside entering this trigger records a crash and loads GameOver.
 */
using UnityEngine;

public class LimitOut : MonoBehaviour {

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Underside")
        {
            PlayerPrefs.SetString("GameOver", "Crashed");
            Application.LoadLevelAsync("GameOver");
        }
    }
}
