/*
 * Draws a next-level button in 1920x1080 layout coordinates scaled to the screen. A click goes
 * through the video ad object when it is present, even in the editor, and otherwise loads the next
 * build scene.
 */
using UnityEngine;
using System.Timers;
using System; 
[System.Serializable] 

public class nextlevel:MonoBehaviour
{
	public GUISkin guiSkin;
	public Texture2D nextLevelTexture;

	public float standardResolutionX;
	public float standardResolutionY ;

	public nextlevel(){
		
		standardResolutionX = 1920;
		standardResolutionY= 1080;
	}



	public void  OnGUI (){
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / standardResolutionX, Screen.height / standardResolutionY, 1f));		

		if(GUI.Button( new Rect(720 ,790 ,440 ,100),nextLevelTexture, guiSkin.button)){
			if(GameObject.Find("QualatraVideoAds")){
				GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAd",gameObject);
			}else{
				Application.LoadLevelAsync(Application.loadedLevel + 1);
			}
		}
	}
	public void QualatraVideoAdFinished(bool videoPlayStatus) {
		// Uses the build index plus one, so scene 7 leads to scene 8.
		Application.LoadLevelAsync(Application.loadedLevel + 1);
	}
}
