using UnityEngine;

/// <summary>
/// Retags only once, because condition is cleared after the first match, so later parent changes
/// are ignored.
/// </summary>
public class ChangeTagsOfFrontCollider : MonoBehaviour {

	public GameObject parent;
	public bool condition=true;
	// Use this for initialization
	void Start () {
	}
	public void ChangeTagOfFrontCollider(){
		
		if(parent.tag=="enemy_car")
			this.gameObject.tag="enemy_front";
		
	}
	// Update is called once per frame
	void Update () {
		
		if(parent.tag=="enemy_car" && condition)
		{
			this.gameObject.tag="enemy_front";
			condition=false;
		}
		
	}
}
