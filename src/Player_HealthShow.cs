/*
 * Applies damage to the shared CarMainWholeGamePlayControl health bar when an "enemy_front"
 * trigger hits this collider. The damage tier is chosen from the speed of the attacker's root
 * rigidbody. A floating TextMesh then shows the loss in red, and the main camera is asked to shake
 * and play a hit sound. After each hit a one-second coroutine keeps further hits from counting.
 */
using UnityEngine;
using System.Collections;

public class Player_HealthShow : MonoBehaviour {

	private float health;
	private int counter;
	private CarMainWholeGamePlayControl main_script;
	public Player_HealthShow(){
		health=100;
	}
	private bool flag=false;
	public GameObject text_mesh;
	TextMesh text_of_mesh;
	// Use this for initialization
	void  Start (){
		// The string-based GetComponent call and cast need an object tagged "carMain" that carries
		// CarMainWholeGamePlayControl.
		main_script= (CarMainWholeGamePlayControl)GameObject.FindGameObjectWithTag("carMain").GetComponent("CarMainWholeGamePlayControl");
		text_of_mesh=(TextMesh)text_mesh.GetComponent("TextMesh");
		// The damage text stays hidden until the first hit.
		text_mesh.active=false;
	}
	
	void  OnTriggerEnter ( Collider other  ){
		if(other.CompareTag("enemy_front") && flag==false)
		{
			
			// Setting this flag first blocks repeated trigger entries until active_damage clears
			// it one second later.
			flag=true;
			text_mesh.active=true;
			// The text object receives "deactive", which presumably hides it again.
			text_mesh.SendMessage("deactive");
			// The tiers are checked from fastest to slowest. For example, a speed of 20 fails the
			// check against 26 and passes the one against 18, so it costs 20 health and shows
			// "-200". The displayed figure is always ten times the health removed.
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
