/*
 * Plays a collision sound that gets quieter on later hits, until the static volumeUp flag resets
 * it.
 */
using UnityEngine;
using System;



[System.Serializable] 
public class ballsound : MonoBehaviour{
	public AudioClip collisionSound;
	byte play = 0;
	[System.NonSerialized]
	public static bool  volumeUp = false;
	
	public void  Start (){
		ballsound.volumeUp = false;
	}

	public void  OnCollisionEnter (){
		if(ballsound.volumeUp){
			play = 0;
		}
		GetComponent<AudioSource>().clip = collisionSound;
		if(play==1)
		{ GetComponent<AudioSource>().volume = 0.4f;}
		else if(play==2){ GetComponent<AudioSource>().volume = 0.2f;}
		else if(play==0){ GetComponent<AudioSource>().volume = 0.7f;}
		else
			play = 5;
		// play advances only when the sound has finished, giving volumes of 0.7, 0.4 and 0.2.
		// After that, play becomes 5 and the volume stays at 0.2.
		if (!GetComponent<AudioSource>().isPlaying && play<=2) {
			play++;
		}
		GetComponent<AudioSource>().Play();
		
	}
}
