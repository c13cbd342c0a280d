/*
 * Puts the car upright after its roll stays between 177 and 183 degrees for 25 frames in a row.
 */
using UnityEngine;

public class straight_player : MonoBehaviour {

	private int counter=0;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		float angleOfZ=this.transform.eulerAngles.z;
		
		if(angleOfZ>177 && angleOfZ<183){
			counter++;
			if(counter>=25){
				this.transform.eulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,0);
			counter=0;
			}
			
		}
		else
			counter=0;
	}
}
