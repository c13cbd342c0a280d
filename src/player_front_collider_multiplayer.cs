/*
 * The whole-game version of the ram scorer. Hitting an "enemy_car" pushes it against its direction
 * of travel, with acceleration 100. The static CarMainWholeGamePlayControl.scores is raised by
 * 400, 200, 100 or 50 when the player's speed_of_car is above 80, 60, 35 or 10, and the green
 * TextMesh shows the same number.
 */
using UnityEngine;

public class player_front_collider_multiplayer : MonoBehaviour {

	private float explosionStrength=100;
	public CarMainWholeGamePlayControl carmain;
	public GameObject effect;
	// Use this for initialization
	void Start () {
		// Start replaces any carmain set in the Inspector with the component on the object tagged
		// "carMain".
		carmain= (CarMainWholeGamePlayControl)GameObject.FindGameObjectWithTag("carMain").GetComponent("CarMainWholeGamePlayControl");
	}
	private int counter=0;
	void OnTriggerEnter (Collider other )
	{
		if(other.CompareTag("enemy_car"))
		{
			Vector3 forceApplyed= other.rigidbody.velocity.normalized*-explosionStrength;
			other.rigidbody.AddForce(forceApplyed,ForceMode.Acceleration);
			// The text is shown before the tier is chosen. A hit at 10 or below therefore shows
			// whatever text was set last, without adding points.
			text_mesh.gameObject.active=true;
			
			// For example, at speed 90 the first tier applies: +400 points and the "highly_hit"
			// sound.
			if(carmain.speed_of_car>80){
				CarMainWholeGamePlayControl.scores+=400;
				text_mesh.text="+400";
				Camera.main.SendMessage("highly_hit");
				text_mesh.color=Color.green;
			}
			else
			if(carmain.speed_of_car>60){
				CarMainWholeGamePlayControl.scores+=200;
				text_mesh.text="+200";
				Camera.main.SendMessage("slowly_hit");
				text_mesh.color=Color.green;
			}
			
			else
			if(carmain.speed_of_car>35){
				CarMainWholeGamePlayControl.scores+=100;
				text_mesh.text="+100";
				Camera.main.SendMessage("slowly_hit");
				text_mesh.color=Color.green;
			}
			
				else
			if(carmain.speed_of_car>10)
			{
				CarMainWholeGamePlayControl.scores+=50;
				text_mesh.text="+50";
				text_mesh.color=Color.green;
			}
		}
	}
	
	public TextMesh text_mesh;
	
}
