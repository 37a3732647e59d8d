using UnityEngine;

public class creditsscenescript : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape, which is the Android back key, and the back button both leave the credits.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("ManuScene");	
		}
		
		ray = Camera.main.ScreenPointToRay ( Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
			if(Input.GetMouseButtonUp(0))
		{
			if(hit.collider.name == "back")
			{
				Application.LoadLevel ("ManuScene");
			}
		}
	}
}
