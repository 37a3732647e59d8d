using UnityEngine;

public class MoveScript1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		transform.Translate( 0,0, 20 * Time.deltaTime);	
	}
	/// <summary>
	/// Adds 180 degrees of yaw on hitting CubeBOUNDRY. Movement is along local z, so the object
	/// heads back.
	/// </summary>
	void  OnCollisionEnter ( Collision other  )  {
		if (other.collider.name == "CubeBOUNDRY")
		{
			transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,transform.localEulerAngles.y+180, transform.localEulerAngles.z);
		}
    }
}
