/*
 * Scores a ram when this trigger touches an "enemy_car". The enemy is pushed along the opposite of
 * its own motion, with acceleration 100. The static CarMain.scores is then raised by a tier chosen
 * from the player's speed_of_car. The green TextMesh shows the points, and the main camera plays a
 * hit sound for the top three tiers.
 */
using UnityEngine;

public class player_front_collider : MonoBehaviour {

	private float explosionStrength=100;
	public CarMain carmain;
	public GameObject effect;
	// Use this for initialization
	void Start () {
		carmain= (CarMain)GameObject.FindGameObjectWithTag("carMain").GetComponent("CarMain");
	}
	private int counter=0;
	void OnTriggerEnter (Collider other )
	{
		if(other.CompareTag("enemy_car"))
		{
			// The result is zero when the enemy is not moving, because normalizing a zero vector
			// gives zero.
			Vector3 forceApplyed= other.rigidbody.velocity.normalized*-explosionStrength;
			other.rigidbody.AddForce(forceApplyed,ForceMode.Acceleration);
			text_mesh.gameObject.active=true;
			
			// For example, a speed of 70 fails the check against 80 and passes the one against 60,
			// giving +200 and the "slowly_hit" sound. At 10 or below nothing is scored, but the
			// text is still shown with its previous contents.
			if(carmain.speed_of_car>80){
				CarMain.scores+=400;
				text_mesh.text="+400";
				Camera.main.SendMessage("highly_hit");
				text_mesh.color=Color.green;
			}
			else
			if(carmain.speed_of_car>60){
				CarMain.scores+=200;
				text_mesh.text="+200";
				Camera.main.SendMessage("slowly_hit");
				text_mesh.color=Color.green;
			}
			
			else
			if(carmain.speed_of_car>35){
				CarMain.scores+=100;
				text_mesh.text="+100";
				Camera.main.SendMessage("slowly_hit");
				text_mesh.color=Color.green;
			}
			
				else
			if(carmain.speed_of_car>10)
			{
				CarMain.scores+=50;
				text_mesh.text="+50";
				text_mesh.color=Color.green;
			}
		}
	}
	
	public TextMesh text_mesh;
	
}
