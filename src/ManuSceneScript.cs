/*
 * The main menu. Start restores normal time scale and Escape quits. Releasing the pointer over a
 * named collider opens mission select, the credits scene or a store page. The pressed button stays
 * grey while held and turns white on release.
 */
using UnityEngine;

public class ManuSceneScript : MonoBehaviour {

	// Use this for initialization
	public Camera cam;
	RaycastHit hit;
	Ray ray;
	void Start () {
		// GAMEStates sets Time.timeScale to 0 while paused, so it is set back to 1 here.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
		{
			if (Input.GetMouseButtonUp (0))
			{
				// Restores the sprite before the name checks and any scene load.
				ButtonSelector(hit.collider.name,false);
				
				if(hit.collider.name == "play")
				{
					
					Application.LoadLevel("MissionSelect");
				}
				if(hit.collider.name == "more")
				{
					Application.OpenURL("market://search?q=pub:example+studio");
				}
				if(hit.collider.name == "rate")
				{
					Application.OpenURL ("market://details?id=com.example.studio.snipergame");
				}

				if(hit.collider.name == "Credit")
				{
					
					Application.LoadLevel("Credit");
				}
			}
			if (Input.GetMouseButtonDown (0))
			{
				ButtonSelector(hit.collider.name,true);
			}
		}
	}

	void ButtonSelector(string go, bool pressed)
	{
		SpriteRenderer t = GameObject.Find(go).GetComponent<SpriteRenderer>();
		if(t!=null)
		{
			if(pressed)
			{
				t.color = Color.gray;
			}
			else
			{
				t.color = Color.white;
			}
		}
	}
}
