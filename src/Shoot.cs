using UnityEngine;

public class Shoot : MonoBehaviour {
	public Camera uicam;
	public Rigidbody projectile;
	Ray ray;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		ray = uicam.ScreenPointToRay (Input.mousePosition);
		// Fires on press, not release, and only over the collider named "play" in uicam's view.
		if (Physics.Raycast (ray, out hit))
			if (Input.GetMouseButtonDown (0))
		{
			if(hit.collider.name == "play")
			{
				// Spawns at this object's position and rotation.
				Instantiate(projectile, transform.position, transform.rotation);
				// The shot alerts every enemy, and they fire back.
				foreach (EnemiesmoveAi enemy in FindObjectsOfType(typeof(EnemiesmoveAi)))
				{
					enemy.checkfire();
				}
			}
			
		}
	}
}
