using UnityEngine;

public class bulletScript : MonoBehaviour {

	RaycastHit hit;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 fwd = transform.TransformDirection(Vector3.forward);
		
		// Red while an enemy-tagged collider lies within 1000 units straight ahead, white
		// otherwise. The colour is left unchanged when the ray hits nothing.
		if(Physics.Raycast(transform.position, fwd, out hit, 1000)){
			if(hit.collider.tag == "enemy")
			{
		transform.GetComponent<MeshRenderer>().material.color = Color.red;
			}
			else
			{
				transform.GetComponent<MeshRenderer>().material.color = Color.white;
			}
		}
	}
}
