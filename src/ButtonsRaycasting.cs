/*
 * Handles in-game menu buttons by raycasting from the UI camera under the pointer each frame. A
 * press greys the hit button's sprite; a release restores it and runs the action chosen by the
 * collider's name. Restart, menu and next call resetvalue on a GAMEStates on the same object
 * before loading a scene. Next also raises the shared enemy count by one.
 */
using UnityEngine;

public class ButtonsRaycasting : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	public Camera uicam;
	public GameObject scope;
	bool iszoom;
	
	// Update is called once per frame
	void Update () {
		
		ray = uicam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit))
		{
			if (Input.GetMouseButtonUp (0))
			{
				// The sprite is reset before the name checks, so it turns white again even when a
				// scene load follows.
				ButtonSelector(hit.collider.name,false);

				if(hit.collider.name == "rate")
				{
					Application.OpenURL ("market://details?id=com.example.studio.snipergame");
				}
				if(hit.collider.name == "restart")
				{
					GetComponent<GAMEStates>().resetvalue();
				Application.LoadLevel(Application.loadedLevelName);
				}
				if(hit.collider.name == "resume")
				{
					GetComponent<GAMEStates>().ispause(false);
				}
				if(hit.collider.name == "manu")
				{
					AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd ();
					GetComponent<GAMEStates>().resetvalue();
					Application.LoadLevel("ManuScene");

				}
				if(hit.collider.name=="pause")
				{
					GetComponent<GAMEStates>().ispause(true);
				}
				
				if(hit.collider.name == "next")
				{
					
					AdController.initAdWithSectionId ("YOUR_AD_SECTION_ID", AdController.TYPE_DISPLAY);
					AdController.loadAd ();
					GetComponent<GAMEStates>().resetvalue();
					// Raised before the reload so the next level reads the larger count; for
					// example, a 5-enemy level becomes a 6-enemy level.
					LevelsScript.totalEnemies++;
					Application.LoadLevel (Application.loadedLevel);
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
		// The button's sprite is looked up by the collider's name; an object without a
		// SpriteRenderer is left unchanged.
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
