using UnityEngine;

public class follow_player : MonoBehaviour {

	private Transform player;
	
	// Use this for initialization
	void Start () {
		// Needs an object tagged dead_player. The follower removes itself after 10 seconds.
		player=(Transform)GameObject.FindGameObjectWithTag("dead_player").GetComponent("Transform");
		Destroy(this.gameObject,10);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position=player.position;
	}
}
