using UnityEngine;

public class TurningScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void  OnCollisionEnter ( Collision other  )  {
		if (other.collider.name == "BigTree1")
		{
			// Turns 90 degrees about y on hitting BigTree1. x and z tilt reset to zero.
			transform.eulerAngles = new Vector3(0,transform.eulerAngles.y+90, 0);
		}
    }
}
