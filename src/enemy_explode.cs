using UnityEngine;

/// <summary>
/// On each enemy car: receives explode from the armed trap's fire.
/// </summary>
public class enemy_explode : MonoBehaviour {

	private bool flag_exploded=false;
	
	public void explode(){
		// Counted once, even if the car touches the fire again before Destroy takes effect.
		if(flag_exploded==false){
			flag_exploded=true;
			CarMain.enemy_died++;
			CarMain.enemy_trapped++;
			Camera.main.SendMessage("hit_explosion");
			Destroy(this.gameObject);
		}
	}
}
