using UnityEngine;

public class Rotation : MonoBehaviour {

	public float speed;

	// Update is called once per frame
	void Update () {

		// Turns about its own forward axis at speed degrees per second; still while disabled.
		transform.RotateAround(transform.position, transform.forward, speed * Time.deltaTime);
	}
}
