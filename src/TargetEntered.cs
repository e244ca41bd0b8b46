/*
 * Hides any object tagged People that enters this trigger, logging it first.
 */
using UnityEngine;

public class TargetEntered : MonoBehaviour {

	void OnTriggerEnter(Collider col) {
		if(col.tag == "People") {
			print(col);
			col.gameObject.SetActive(false);
		}
	}

}
