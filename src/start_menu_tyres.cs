/*
 * Spins this tyre 15 degrees per frame on x while car_selection2.flag_move is set.
 */
using UnityEngine;

public class start_menu_tyres : MonoBehaviour {

	private bool flag=false;
	private bool delay;
	private int slower;

	void Update(){
		if(car_selection2.flag_move){
			flag=true;
			this.transform.Rotate(15,0,0);
		}
		else
		if(flag)
		{
			flag=false;
			delay=true;
			slower=15;
			make_false();
		}
		if(delay)
			this.transform.Rotate(Mathf.Lerp(slower,1,0.1f),0,0);
	}
	public void make_false(){
		delay=false;
	}
	
	
	
}
