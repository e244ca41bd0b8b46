using UnityEngine;

public class polemove : MonoBehaviour {

	public GameObject pole;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col){

		if(col.tag == "Underside") {
		
		// Blends into the PoleUp clip when an Underside-tagged collider enters.
		pole.GetComponent<Animation>().CrossFade("PoleUp");
	}
}
}
