/*
 * Spawns LevelsScript.totalEnemies enemies at distinct random spots among 12 positions. It records
 * the used spot indices in oldpositions, where -1 marks a free slot.
 */
using UnityEngine;

public class RandomEniemiesCreate : MonoBehaviour {

	public	Transform[] positions;
	public	GameObject enemy;
	int [] oldpositions;
	int spot,j;
	// Use this for initialization
	void Start () {
		if(MissionScript.mission < 3)
		{
			// Below mission 3, the positions are the first 12 children; mission 3 keeps the array
			// set in the inspector.
			positions = new Transform[12];
			for(int i=0;i<12;i++)
			{
				positions[i] = transform.GetChild(i);	
			}
		}
		 spot =0;
		oldpositions = new int[12];
		for(int i=0;i<12;i++)
		{
			oldpositions[i] = -1;
		}
		
		for(int i=0;i<LevelsScript.totalEnemies;i++)
		{
			Randompos();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Randompos()
	{
		spot = Random.Range(0,12);
		for(int i=0;i<12;i++)
		{
			if(oldpositions[i] == spot)
			{
				// A spot already taken causes a recursive redraw; this needs totalEnemies of at
				// most 12 so that a free spot remains.
				Randompos();
				break;
			}
			else if(oldpositions[i] ==-1)
			{
				oldpositions[i] = spot;
				GameObject t = (GameObject)Instantiate(enemy,positions[spot].position,Quaternion.identity);
				t.transform.parent = positions[spot].parent;
				break;
			}
		}
	}
}
