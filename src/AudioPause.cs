/*
 * Keeps this object's AudioSource mute state matched to GameManager's static flags: isMusic picks
 * the music flag, otherwise the sound flag. Awake sets it and Update sets it again every frame, so
 * a change to either flag takes effect while the object is live.
 */
using UnityEngine;

public class AudioPause : MonoBehaviour {
	public bool isMusic;
	void  Awake (){
		// Without braces, each nested if/else pair is a single statement, so the two isMusic
		// checks are independent and only one of them ever applies.
		if(!isMusic)
		if(GameManager.isSoundMute==false)
		audio.mute=false;
		else
		audio.mute=true;
		if(isMusic)
		if(GameManager.isMusicMute==false)
		audio.mute=false;
		else
		audio.mute=true;
	}
	void  Start (){
	
	}
	
	void  Update (){
		if(!isMusic)
		if(GameManager.isSoundMute==false)
		audio.mute=false;
		else
		audio.mute=true;
		if(isMusic)
		if(GameManager.isMusicMute==false)
		audio.mute=false;
		else
		audio.mute=true;
	}
}
