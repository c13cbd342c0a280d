/*
 * Takes damage from the CarMain health bar when an "enemy_front" trigger touches this collider.
 * The attacker's root rigidbody speed picks a tier: above 26, 18, 12 or 7 removes 40, 20, 10 or 5
 * health. Each hit shakes the camera and shows the loss, times ten, in red on a TextMesh. A
 * one-second cooldown keeps the same contact from counting again.
 */
using UnityEngine;
using System.Collections;

public class player_health : MonoBehaviour {

	private float health;
	private int counter;
	private CarMain main_script;
	public player_health(){
		health=100;
	}
	private bool flag=false;
	public GameObject text_mesh;
	TextMesh text_of_mesh;
	// Use this for initialization
	void  Start (){
		// An object tagged "carMain" with a CarMain component must exist when Start runs.
		main_script= (CarMain)GameObject.FindGameObjectWithTag("carMain").GetComponent("CarMain");
		text_of_mesh=(TextMesh)text_mesh.GetComponent("TextMesh");
		text_mesh.active=false;
	}
	
	void  OnTriggerEnter ( Collider other  ){
		if(other.CompareTag("enemy_front") && flag==false)
		{
			
			// The flag is raised before any damage is applied and cleared only by active_damage,
			// so contacts within the next second are ignored.
			flag=true;
			text_mesh.active=true;
			text_mesh.SendMessage("deactive");
			// Trace: at a speed of 13, the checks against 26 and 18 fail and the one against 12
			// passes, so health drops by 10 and the text reads "-100".
			if(other.transform.root.gameObject.rigidbody.velocity.magnitude>26){
				main_script.health_bar-=40;
				Camera.main.SendMessage("DoShake");
				text_of_mesh.text="-400";
				Camera.main.SendMessage("highly_hit");
				text_of_mesh.color=Color.red;
			}
			else
			if(other.transform.root.gameObject.rigidbody.velocity.magnitude>18){
				main_script.health_bar-=20;
				Camera.main.SendMessage("DoShake");
				text_of_mesh.text="-200";
				Camera.main.SendMessage("slowly_hit");
				text_of_mesh.color=Color.red;
			}
			else
			if(other.transform.root.gameObject.rigidbody.velocity.magnitude>12){
				main_script.health_bar-=10;
				Camera.main.SendMessage("DoShake");
				text_of_mesh.text="-100";
				Camera.main.SendMessage("slowly_hit");
				text_of_mesh.color=Color.red;
			}
			else
			if(other.transform.root.gameObject.rigidbody.velocity.magnitude>7){
				main_script.health_bar-=5;
				Camera.main.SendMessage("DoShake");
				text_of_mesh.text="-50";
				text_of_mesh.color=Color.red;
			}
			StartCoroutine(active_damage());
			
		}
	}
	
	IEnumerator active_damage(){
		yield return new WaitForSeconds(1f);
		flag=false;
	}
	
	
	
}
