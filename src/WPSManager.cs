/*
 * Faces Target and moves forward at 8 units per second. Target is always a child of WPSObj, and
 * each trigger with a WP-tagged collider retargets to the next child.
 */
using UnityEngine;

public class WPSManager : MonoBehaviour {

	int i =0;
    public Transform Target;
	public GameObject WPSObj;

	// Use this for initialization
	void Start () {
	
		Target = WPSObj.transform.GetChild(i);
	}
	
	// Update is called once per frame
	void Update () {

        transform.LookAt(Target);
        transform.Translate(Vector3.forward * Time.deltaTime*8);
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag == "WP")
        {
            // With 3 children, i goes 0, 1, 2, then back to 0.
            if(i < WPSObj.transform.childCount - 1)
            {
                i++;
            }
            else
            {
                i = 0;

            }
            Target = WPSObj.transform.GetChild(i);
        }
    }

}
