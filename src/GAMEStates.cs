/*
 * Runs the level's pause, fail and complete states and the static flags other scripts read. Update
 * shows the kill count and calls isfinish once killedEnimies reaches LevelsScript.totalEnemies. It
 * also maps ispauseActive onto time scale and audio volume every frame. isfailed and isfinish set
 * counter1, and Update shows the fail or complete panel 29 frames later, then pauses. isfinish
 * also saves progress in PlayerPrefs under "opl" for levels and "opmission" for missions.
 */
using UnityEngine;

public class GAMEStates : MonoBehaviour {
	public GameObject failed;
	public GameObject pause;
	public GameObject complete;
	public GameObject butttons;
	public GameObject loading;
	/// <summary>
	/// Static flag that PlayerHealthScript and timerscript check so they stop while paused.
	/// </summary>
	public static bool ispauseActive;
	/// <summary>
	/// Static kill count compared with LevelsScript.totalEnemies; reset to zero in Start and
	/// resetvalue.
	/// </summary>
	public static int killedEnimies;
	bool isfail;
	bool iscom;
	/// <summary>
	/// Frame counter for the end-of-level delay. At 0 it is idle; any other value counts toward 30
	/// and blocks further isfailed or isfinish work.
	/// </summary>
	int counter1;
	public TextMesh tEnemy;
	public TextMesh kEnemy;
	public GameObject player;

	// Use this for initialization
	void Start () {
		counter1 = 0;
		Time.timeScale = 1;
		ispauseActive = false;
		killedEnimies = 0;
		tEnemy.text = LevelsScript.totalEnemies.ToString();

		player.GetComponent<FPSInputController>().zoomout();
		player.GetComponent<FPSInputController>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		kEnemy.text = killedEnimies.ToString();
		// Starting from 1, counter1 reaches 30 after 29 frames, then resets to 0 and shows the
		// result panel.
		if(counter1 > 0)
		{
			counter1++;
			if(counter1 == 30)
			{
				counter1 = 0;
				ispauseActive = true;
				if(isfail)
				{
					failed.SetActive(true);
				}
				if(iscom)
				{
					complete.SetActive(true);
					// 12 is the largest count a level button sets, so the next button is hidden at
					// that count.
					if(LevelsScript.totalEnemies >=12 )
					{
						complete.transform.FindChild("next").gameObject.SetActive(false);					
					}
				}
			}

		}
		// Once finished, the level is not finished again each time the counter returns to 0.
		if(LevelsScript.totalEnemies <= killedEnimies && !iscom)
		{
			isfinish();
		}

		// Applied every frame, so setting ispauseActive alone freezes time and mutes audio.
		if(ispauseActive)
		{
			Time.timeScale = 0;
			AudioListener.volume = 0;
		}
		else{
			AudioListener.volume = 1;
		Time.timeScale = 1;
		}
		// Escape toggles pause only while neither result panel is shown. A visible buttons group
		// means the game is running, so Escape pauses it.
		if(Input.GetKeyDown(KeyCode.Escape) && !failed.activeSelf && !complete.activeSelf)
		{
			if(butttons.activeSelf)
			{
				ispause(true);
			}
			else{
				ispause(false);
			}
		}
	}
	
	public void ispause(bool paused)
	{
		if(paused)
		{
			player.GetComponent<FPSInputController>().zoomout();
			player.GetComponent<FPSInputController>().enabled = false;
			butttons.SetActive(false);
			pause.SetActive(true);
			ispauseActive = true;
		}
		else
		{
			player.GetComponent<FPSInputController>().enabled = true;
			butttons.SetActive(true);
			pause.SetActive(false);
			ispauseActive = false;
			
		}
	}
	
	public void isfailed()
	{
		// While counter1 is non-zero the call does nothing, so per-frame calls from health or the
		// timer start the delay only once.
		if(counter1 ==0)
		{
			player.GetComponent<FPSInputController>().zoomout();
			player.GetComponent<FPSInputController>().enabled = false;

		butttons.SetActive(false);
			counter1 =1;
		isfail = true;
			
		}
	}
	
	public void isfinish()
	{
		if(counter1 ==0)
		{
			player.GetComponent<FPSInputController>().zoomout();
			player.GetComponent<FPSInputController>().enabled = false;


			// opl stores totalEnemies minus 2, plus 10 in mission 2 or 20 in mission 3, and only
			// ever grows. For example, clearing a 5-enemy level in mission 2 stores 13 unless a
			// higher value is already saved.
			if(LevelsScript.totalEnemies<=12 && MissionScript.mission == 1 )
			{
				if(PlayerPrefs.GetInt("opl")< LevelsScript.totalEnemies-2)
				{
				PlayerPrefs.SetInt("opl",LevelsScript.totalEnemies-2);
				}
			}
			if(LevelsScript.totalEnemies<=12 &&  MissionScript.mission == 2 )
			{
				if(PlayerPrefs.GetInt("opl")<LevelsScript.totalEnemies-2+10)
				{
					PlayerPrefs.SetInt("opl",LevelsScript.totalEnemies-2+10);
				}
			}
			if(LevelsScript.totalEnemies<12 &&  MissionScript.mission == 3)
			{
				if(PlayerPrefs.GetInt("opl")<LevelsScript.totalEnemies-2+20)
				{
					PlayerPrefs.SetInt("opl",LevelsScript.totalEnemies-2+20);
				}
			}
			// Clearing a 12-enemy level in mission 1 or 2 unlocks the next mission; a replay keeps
			// the count.
			if(LevelsScript.totalEnemies >=12 && MissionScript.mission <3 )
			{
				if(PlayerPrefs.GetInt("opmission")<MissionScript.mission)
				{
				PlayerPrefs.SetInt("opmission",MissionScript.mission);
				}
			}
			counter1 =1;
			iscom = true;
			butttons.SetActive(false);

		}
	}
	/// <summary>
	/// Shows the loading object and clears the pause flag, kill count and time scale before a scene
	/// load.
	/// </summary>
	public void resetvalue()
	{
		loading.SetActive(true);
		ispauseActive = false;
		killedEnimies = 0;
		Time.timeScale = 1;
	}
}
