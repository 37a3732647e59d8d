/*
 * The mission select screen. The p and n buttons step the static mission value. Every frame the
 * screen shows the matching mission panel and hides the arrow at either end. It shows done only
 * when "opmission" has unlocked that mission. Done loads the levels scene, which reads mission.
 */
using UnityEngine;

public class MissionScript : MonoBehaviour {

	public GameObject n;
	public GameObject p;
	public GameObject done;
	public GameObject back;
	public GameObject m1;
	public GameObject m2;
	public GameObject m3;
	public static int mission;
	int openmission;
	Ray ray;
	RaycastHit hit;
	
	void Start(){
		// Always starts at mission 1. openmission is read only here, so progress saved later in
		// this scene is not seen.
		mission = 1;
		openmission = PlayerPrefs.GetInt ("opmission");
	}
	
	void Update () {
		ray = Camera.main.ScreenPointToRay ( Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
			if(Input.GetMouseButtonUp(0))
		{
			if(hit.collider.name == "p")
			{
				mission--;
			}
			if(hit.collider.name == "n")
			{
				mission++;
			}
			if(hit.collider.name == "back")
			{
				Application.LoadLevel ("Manuscene");
			}
			if(hit.collider.name == "done")
			{
				Application.LoadLevel("LevelsScene");
			}
		}
		
		if(mission == 1)
		{
			// Mission 1 is always open because PlayerPrefs.GetInt returns 0 for a missing key.
			// Missions 2 and 3 need opmission 1 and 2, which GAMEStates.isfinish saves.
			if(openmission >=0)
			{
				done.SetActive(true);
			}
			else
			{
				done.SetActive(false);
			}
			p.SetActive(false);
			n.SetActive(true);
			m1.SetActive(true);
			m2.SetActive(false);
			m3.SetActive(false);
		}
		else if(mission == 2)
		{
			if(openmission >=1)
			{
				done.SetActive(true);
			}
			else
			{
				done.SetActive(false);
			}
			p.SetActive(true);
			n.SetActive(true);
			
			m2.SetActive(true);
			m1.SetActive(false);
			m3.SetActive(false);
		}
		else if(mission == 3)
		{
			if(openmission >=2)
			{
				done.SetActive(true);
			}
			else
			{
				done.SetActive(false);
			}
			p.SetActive(true);
			n.SetActive(false);

			m2.SetActive(false);
			m1.SetActive(false);
			m3.SetActive(true);
		}
	
	}
}
