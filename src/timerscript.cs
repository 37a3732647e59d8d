/*
 * Counts time down while unpaused and shows it as minutes, seconds and hundredths. Once it reaches
 * zero, it calls isfailed on this object's GAMEStates.
 */
using UnityEngine;

public class timerscript : MonoBehaviour {

	public float time;
	public TextMesh timetext;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!GAMEStates.ispauseActive)
		{
		time = time - Time.deltaTime;
		
		int min = (int)time / 60; 
		int sec = (int)time % 60; 
		// For example, 75.34 seconds displays as 01:15:34.
		int mSec = (int)(time * 100) % 100;
		if(time > 0)
		{
			timetext.text = string.Format("{0:00}:{1:00}:{2:00}",min,sec,mSec);
		}
		else
			{
			gameObject.GetComponent<GAMEStates>().isfailed();
			}
		}
	}
}
