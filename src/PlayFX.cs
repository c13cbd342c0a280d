/*
 * Plays one-shot effect clips on this object's AudioSource, one public method per clip. Other
 * scripts call these methods by name through Camera.main.SendMessage, for example "highly_hit",
 * "slowly_hit" and "power_picked". Those calls reach this component only if it is on the main
 * camera's object.
 */
using UnityEngine;

public class PlayFX : MonoBehaviour {
	public AudioClip click;
	public AudioClip buy;
	public AudioClip crash;
	public AudioClip b_trap;
	public AudioClip t_ready;
	public AudioClip p_picked;
	public AudioClip h_hit;
	public AudioClip s_hit;
	public AudioClip explode;
	public void Click (){
		audio.PlayOneShot(click);
	}
	public void Buy(){
		audio.PlayOneShot(buy);
	}
	public void Crash(){
		// The crash clip plays at 0.3 volume scale. Every other clip plays at full scale, either
		// by passing 1 or by using the default.
		audio.PlayOneShot(crash,0.3f);
	}
	public void before_trap(){
		audio.PlayOneShot(b_trap,1f);
	}
	public void trap_ready(){
		print("it is called");
		audio.PlayOneShot(t_ready,1f);
	}
	
	public void power_picked(){
		audio.PlayOneShot(p_picked,1f);
	}
	
	public void highly_hit(){
		audio.PlayOneShot(h_hit,1f);
	}
	
	public void slowly_hit(){
		audio.PlayOneShot(s_hit,1f);
	}
	
	public void hit_explosion(){
		audio.PlayOneShot(explode,1f);
	}
	
}
