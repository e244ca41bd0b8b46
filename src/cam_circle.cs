using UnityEngine;

public class cam_circle : MonoBehaviour {

	public GameObject centerpoint;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Orbits the centre about world up at 4 degrees per second.
		transform.RotateAround(centerpoint.transform.position, new Vector3(0f,1f,0f), 4*Time.deltaTime);
	}
}
