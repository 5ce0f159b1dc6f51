/*
 * Shows unlocked level textures on the level cubes, keeps the screen awake and returns to scene 1
 * on Escape. When debugOn is set, it first unlocks freeLevel levels.
 */
using UnityEngine;
using System;


[System.Serializable]
public class scenes : MonoBehaviour{
	public Transform[] cube ;
	public Texture[] textures;

	public bool debugOn;
	public int freeLevel;
	public scenes(){
		freeLevel = 15;
	}

	
	public void  Start (){
		if(debugOn){
			PlayerPrefs.SetInt("killredlevel",freeLevel); //open freeLevel levels
			Debug.Log("all levels set to free ***********************************************");
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		
		//load textures
		for (int i = 0; i <= PlayerPrefs.GetInt("killredlevel"); i++){
			// The loop is inclusive: a stored 15 fills indexes 0 to 15, so both arrays need 16
			// entries.
			cube[i].root.GetComponent<Renderer>().material.mainTexture = textures[i];}
	}
	
	public void  Update (){
		if(Input.GetKeyUp(KeyCode.Escape)){
				Application.LoadLevelAsync(1);
		}

	}
	

}
