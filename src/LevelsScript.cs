/*
 * The level select screen for the current mission. Start reads "opl" and opens the buttons of
 * unlocked levels. It maps the mission's range (0–9, 10–19, 20 and up) onto button indices from 0.
 * Releasing on button n sets the static totalEnemies to n + 2. It then loads the mission's level
 * scene, which reads that count to spawn enemies and to judge completion.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour {

	public GameObject[] levels;
	/// <summary>
	/// A C# static, so it keeps its value across scene loads; buttons "1" to "10" set 3 to 12.
	/// </summary>
	public static int totalEnemies;
	Ray ray;
	RaycastHit hit;
	
	void Start () {
		int openlevel = PlayerPrefs.GetInt("opl");
		
		if(MissionScript.mission == 1)
		{
			// Opens buttons 0 through opl, capped at 9; with opl at 0, only the first button is
			// open.
			for(int i=0;i<= openlevel && i<10;i++)
			{
				levels[i].GetComponent<SpriteRenderer>().color = Color.white;
				levels[i].GetComponent<BoxCollider>().enabled = true;
			}
		}
		if(MissionScript.mission == 2)
		{
			// In mission 2, an opl of 13 gives i from 10 to 13, so buttons 0 to 3 open.
			for(int i=10;i<= openlevel && i<20;i++)
			{
				levels[i-10].GetComponent<SpriteRenderer>().color = Color.white;
				levels[i-10].GetComponent<BoxCollider>().enabled = true;
			}
		}	
		if(MissionScript.mission == 3)
		{
			for(int i=20;i<= openlevel;i++)
			{
				levels[i-20].GetComponent<SpriteRenderer>().color = Color.white;
				levels[i-20].GetComponent<BoxCollider>().enabled = true;
			}
		}		
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MissionSelect");
		}
		ray = Camera.main.ScreenPointToRay ( Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
		{
			if (Input.GetMouseButtonUp (0))
			{
				ButtonSelector(hit.collider.name,false);

				if(hit.collider.name == "1")
				{
					totalEnemies = 3;
				}
				if(hit.collider.name == "2")
				{
					totalEnemies = 4;
				}
				if(hit.collider.name == "3")
				{
					totalEnemies = 5;
				}
				if(hit.collider.name == "4")
				{
					totalEnemies = 6;
				}
				if(hit.collider.name == "5")
				{
					totalEnemies = 7;
				}
				if(hit.collider.name == "6")
				{
					totalEnemies = 8;
				}
				if(hit.collider.name == "7")
				{
					totalEnemies = 9;
				}
				if(hit.collider.name == "8")
				{
					totalEnemies = 10;
				}
				if(hit.collider.name == "9")
				{
					totalEnemies = 11;
				}
				if(hit.collider.name == "10")
				{
					totalEnemies = 12;
				}
				if(hit.collider.name == "back")
				{
					Application.LoadLevel("MissionSelect");
				}
				// Every hit other than back loads the mission's level with whatever totalEnemies
				// currently holds.
				if (hit.collider.name != "back")
				{


					if(MissionScript.mission == 1)
					{
						Application.LoadLevel("Level1");
					}
					
					if(MissionScript.mission == 2)
					{
						Application.LoadLevel("Level2");
					}
					
					if(MissionScript.mission == 3)
					{
						Application.LoadLevel("Level3");
					}
					// Hides the background and shows the loading object while the level loads.
					transform.FindChild("bg").gameObject.SetActive(false);
					transform.FindChild("loading").gameObject.SetActive(true);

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
