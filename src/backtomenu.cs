/*
 * Draws one back-to-menu button in 1920x1080 layout coordinates, scaled to the screen, that loads
 * build scene 2.
 */
using UnityEngine;
using System.Timers;
using System; 
[System.Serializable] 

public class backtomenu:MonoBehaviour
{
	public GUISkin guiSkin;
	public Texture2D backtomenuTexture;

	public float standardResolutionX;
	public float standardResolutionY ;
	 
	public backtomenu(){

		standardResolutionX = 1920;
		standardResolutionY= 1080;
	}

	
	
	public void  OnGUI (){
		// At 1280x720 the scale is 0.667, so the button lands at 186.7, 66.7 and is 306.7x66.7.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(Screen.width / standardResolutionX, Screen.height / standardResolutionY, 1f));		
		
		if(GUI.Button( new Rect(280 ,100 ,460 ,100),backtomenuTexture, guiSkin.button))
			Application.LoadLevelAsync(2);
		
	}
	
}
