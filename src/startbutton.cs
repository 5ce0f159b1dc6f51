/*
 * Loads build scene 2 on click and draws a credit line at the bottom left.
 */
using UnityEngine;

[System.Serializable]
public class startbutton: MonoBehaviour{


	void OnMouseDown(){
		Application.LoadLevelAsync(2);
	}

	void OnGUI() {
		
		GUI.Label(new Rect(10, Screen.height-50, Screen.width/2, 50), "Images Courtesy NASA/JPL-Caltech");
	}
	
	
}
