/*
 * Replaces the player with a dead-player prefab and an explosion at the same position, then
 * destroys the original object.
 */
using UnityEngine;

public class player_died : MonoBehaviour {

	private bool flag_dead=false;
	public GameObject player_dead_prefab,explosion;
	// Use this for initialization
	void Start () {
	}
	
	public void make_player_dead(){
		
		// Destroy takes effect only at the end of the frame, so this flag ensures repeated calls
		// in the same frame spawn just one set of objects.
		if(flag_dead==false){
			flag_dead=true;
			Instantiate(player_dead_prefab,transform.position,Quaternion.identity);
			Instantiate(explosion,transform.position,Quaternion.identity);
			Destroy(this.gameObject);
		}
	}
}
