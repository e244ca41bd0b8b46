using UnityEngine;

public class LookTar : MonoBehaviour {

    public Transform _Tar;

	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
        // Runs every frame so the object keeps facing the target while either moves.
        transform.LookAt(_Tar);
	}
}
