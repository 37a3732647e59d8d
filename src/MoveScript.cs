using UnityEngine;

public class MoveScript : MonoBehaviour {

	private Transform PLAYER;
	// Use this for initialization
	void Start () {
		PLAYER = GameObject.FindWithTag("Player").transform;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Faces the object tagged Player every frame. One such object must exist when Start runs.
		transform.LookAt(PLAYER);
	}
}
