using UnityEngine;

public class EnemiesmoveAi : MonoBehaviour {
	RaycastHit hit;
	
	public int i,j;
	public float k;
	public bool left,right;
	public int health;
	bool isdead;
	public bool isfire;
	public GameObject missile;
	int firecooldown;
	// Use this for initialization
	void Start () {
		health = 10;
		left=right=false;
		i=j=0;
	}
	void Update () {
		if (!GAMEStates.ispauseActive) {
			if (isfire) {
				if(firecooldown==0){
					Instantiate(missile,this.transform.position,this.transform.rotation);			
				}
				firecooldown+=1;
				// Counts frames, not seconds: one missile every 100 frames, the first on the frame
				// firing starts.
				if(firecooldown==100){
					firecooldown=0;
				}
			}
		}
		if (health <= 0) {
			
			// isdead makes the kill count, effects, end of firing and 10-second destroy happen once;
			// sinking continues every frame.
			if (!isdead) {
				isdead = true;
				isfire = false;
				GAMEStates.killedEnimies+=1;
				this.transform.FindChild ("blast").gameObject.SetActive(true);
				this.transform.FindChild ("MP2").gameObject.SetActive(false);
				Destroy (this.gameObject,10);
			}
			this.transform.Translate (0, -0.02f, 0);
		}
		Vector3 forward = this.transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position,forward,Color.red);
		// An obstacle within 60 units restarts the turn cycle, turning left.
		if(Physics.Raycast(transform.position,forward,out hit,60.0f)&& hit.collider != null)
		{
			i=0;
			left=true;
			right=false;
		}
		this.transform.Translate(0,0,k); // mows an enemy forward
		// make an enemy turn left and right
		if(i==0){ 
			i=1;
			setrandomvalue();
			switch(Random.Range(0,2))
			{
			case 0:
				left=true;
				break;
			case 1:
				right=true;
				break;
			}
		}	
		// reset the enmy movemnt so that it doesnt just go in one direction
		if(i>0)
		{
			i+=1;
			// j is 100 to 199. The enemy turns while i is below j, then goes straight until i
			// reaches j*3, e.g. j=150: turn to 150, straight to 450.
			if(i==j*3)
			{
				i=0;
			}
		}
		// makes the enemy turn to set directions
		if(i<j){
			
			if(right==true){
				this.transform.Rotate(0,10*Time.deltaTime,0);
			}
			if(left==true){
				this.transform.Rotate(0,-10*Time.deltaTime,0);}
		}
		// resets the rotation bools
		if(i==j) {left=false; right=false;}
	}
	// creates a random number between 100 and 200 which is used to jugde how long an enemy will turn
	void setrandomvalue(){
		j=Random.Range(100,200);
	}
	public void checkfire(){
		isfire=true;
		PlayerHealthScript.isfire=true;
	}
}
