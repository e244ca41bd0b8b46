/*
 * Drives this object forward at speed while steering toward waypoint child i. Each trigger with a
 * marker tagged P hides that marker and advances i. After the last marker, i wraps to 0, child 0
 * is shown again at once, and all markers return three seconds later.
 */
using UnityEngine;

public class Traffic : MonoBehaviour {

	public float speed;
	public Transform waypoints;
	public int i;
	public float wheel_rotation_speed;
	public Transform[] wheels;
	private float rotation_speed =1500;
	private static int count = 0;
	private bool flag;

	

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		
		transform.Translate (Vector3.forward * Time.deltaTime * speed);
		float step = 2 * Time.deltaTime;

		Vector3 targetDir = waypoints.GetChild(i).position - transform.position;
		// Turns the heading at most 2 radians per second toward the current waypoint.
		Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step,100f);
		transform.rotation = Quaternion.LookRotation(newDir);

	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "P") 
		{
			i++;
			col.gameObject.SetActive(false);
			if (waypoints.childCount == i) 
			{

				i = 0;
				// An inactive collider fires no trigger, so child 0 is reactivated at once to let
				// the new lap's first marker be hit.
				waypoints.GetChild(0).gameObject.SetActive(true);
				Invoke("active",3f);
			}
		}
	} 

	void active()
	{
		// GetComponentInChildren returns the waypoints transform itself, so the loop covers its
		// direct children.
		foreach (Transform child in waypoints.GetComponentInChildren<Transform>()) 
		{
			child.gameObject.SetActive(true);
		}

	}


}
