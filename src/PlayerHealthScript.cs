/*
 * While the game is unpaused and isfire is set, removes one health point every 20 frames and
 * flashes the blood overlay from frame 15 to frame 20. It scales the health bar to half the health
 * divided by 100. It calls isfailed on this object's GAMEStates once health reaches 0.
 */
using UnityEngine;

public class PlayerHealthScript : MonoBehaviour {
	public int checkplayerhealth;
	public int playerhealth =300;
	public static bool isfire;
	public Camera cam;
	int i;
	public GameObject blood;
	float health1;
	public Transform health;
	// Use this for initialization
	void Start () {
		isfire = false;
		i =0;
		// Start replaces the field default with 200, so a full bar has an x scale of 1 (200 / 2 /
		// 100).
		playerhealth = 200;
	}
	
	// Update is called once per frame
	void Update () {
		print(isfire);
		if(!GAMEStates.ispauseActive)
		{
			if(isfire)
			{
				i++;
				if(i == 15)
				{
					playerhealth--;
					blood.SetActive(true);
				}
				if(i==20)
				{
					i = 0;
					blood.SetActive(false);
				}
			}
			checkplayerhealth = playerhealth/2;
			if(checkplayerhealth > 0)
			{
				health1 = checkplayerhealth;
				health.localScale = new Vector3(health1/100, health.localScale.y, health.localScale.z);
			}
			if(playerhealth<=0)
			{
				gameObject.GetComponent<GAMEStates>().isfailed();
			}
		}
	}
}
