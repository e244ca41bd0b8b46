using UnityEngine;

public class CamTarget : MonoBehaviour {
	
	public GameObject target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Re-aims every frame so the camera tracks the target's current position.
		transform.LookAt(target.transform);
		
	}
}
