/*
 * Fades the material alpha up at 0.3 per second to 0.95, then down at 0.5 per second, and loads
 * build scene 1 once it falls to 0.01.
 */
using UnityEngine;

[System.Serializable]
public class tk : MonoBehaviour{
	
	bool fadingIn = true;
	
	public void  Update (){
		
		// fade in and out
		if (fadingIn) {
			float fadeIn = GetComponent<Renderer>().material.color.a + (0.3f) * Time.deltaTime;
			Color objectColor = GetComponent<Renderer>().material.color;
			objectColor.a = fadeIn;
			GetComponent<Renderer>().material.color = objectColor;			
		} 
		// Starting from alpha 0, the rise takes about 3.2 seconds and the fall about 1.9.
		if (GetComponent<Renderer>().material.color.a >= 0.95f) {
			fadingIn = false;
		}
		if (!fadingIn) {
			float fadeOut = GetComponent<Renderer>().material.color.a - (0.5f) * Time.deltaTime;
			Color objectColor = GetComponent<Renderer>().material.color;
			objectColor.a = fadeOut;
			GetComponent<Renderer>().material.color = objectColor;
		}
		
		if(GetComponent<Renderer>().material.color.a <= 0.01f && !fadingIn){
			Application.LoadLevelAsync(1);}
	}
}
