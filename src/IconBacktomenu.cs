/*
 * Draws a back-to-menu texture button scaled to the screen width against a 1920-pixel reference;
 * clicking it loads build scene 16.
 */
using UnityEngine;
using System.Timers;
using System; 
[System.Serializable] 

public class IconBacktomenu:MonoBehaviour
{
	public Touch touch ;

	public float guiRatioy ;
	public float guiRatiox;
	public float sWidth;
	public float sHeigth;
	public float sheight;
	public Vector3 GUIsF  ;

	private float guiRatio;
	private float halfwidth;
	private float halfheigth ;

	public float Panelsizex;
	public float Panelsizey;
	public float Panelpositionx;
	public float Panelpositiony;
	private float panelsizex;
	private float panelsizey;
	private float panelpositionx ;
	private float panelpositiony ;
	public GUISkin guiSkin;
	public Texture2D backtomenuTexture;


	public virtual void  Awake (){		
		sWidth = Screen.width  ;

		halfwidth = Screen.width/2 -10;
		halfheigth = Screen.height /4;
		guiRatio = sWidth/1920;
		// Both axes use the width ratio. GUIsF is set only here, so the button keeps its load-time
		// scale even though OnGUI recomputes guiRatio.
		GUIsF = new Vector3(guiRatio,guiRatio,1);
			Panelsizex = sWidth/3*2;
			Panelsizey = Screen.height/4;
		sHeigth = Screen.height;
	}
	public virtual void  OnGUI (){		
		sWidth = Screen.width  ;
		
		halfwidth = Screen.width/2 -10;
		halfheigth = Screen.height /4;
		guiRatio = sWidth/1920;
		sheight = Screen.height;
		// At 1280 wide, halfwidth is 630 and the ratio is 0.667, so the button sits at x 696.7, y
		// 33.3 and is about 676x81.
		if(GUI.Button( new Rect(halfwidth + 100*GUIsF.x ,50*GUIsF.y ,1014*GUIsF.x,122*GUIsF.y),backtomenuTexture, guiSkin.button))
			Application.LoadLevel(16);
	}			
}
