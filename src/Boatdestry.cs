using UnityEngine;

public class Boatdestry : MonoBehaviour {
	int i;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so the boat goes once exactly two children remain.
		if (this.transform.childCount == 2) {
			Destroy(this.gameObject);
		}
	
	}
}
