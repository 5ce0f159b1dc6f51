/*
 * Swaps between the normal and hover textures when FingerOver or FingerExit is called, and stores
 * 0 under Status Start when Escape is released.
 */
using UnityEngine;
using System;


[System.Serializable]
public class startnewgame : MonoBehaviour{
	
	
	public Texture2D textura;
	public Texture2D texturaover;


	
	public void  FingerOver (){
		GetComponent<GUITexture>().texture = texturaover;

	}
	
	public void  FingerExit (){
		GetComponent<GUITexture>().texture = textura;
		
	}
	
	public void  OnMouseDown (){

	}

	public void  Update (){

	if(Input.GetKeyUp(KeyCode.Escape)){
			PlayerPrefs.SetInt("Status Start",0);
	}	
	}
   
	
	
}
