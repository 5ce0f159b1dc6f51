/*
 * Sizes and places a GUITexture at startup from the screen size. Awake derives button sizes,
 * spacings and a scale vector from inspector divisors and a 1920x1080 reference, then sets the
 * texture's pixel inset.
 */
using UnityEngine;


[System.Serializable]
public class GUITexturePlacingFire:MonoBehaviour
{
	public float guiRatioy ;
	public float guiRatiox;
	public float sWidth;
	public float sHeigth;
	public Vector3 GUIsF  ;
	public GUISkin SKIN;
	public float xfactor;
	public float yfactor ;
	public float xposition;
	public float yposition;
	public float xdistance;
	public float ydistance;
	public float xspace ;
	public int xdistancefact;
	public int ydistancefact ;
	public float buttonxsize ;
	public float buttonysize ;

	public virtual void  Awake (){
		sWidth = Screen.width ;
		xposition = sWidth/3;
		sHeigth = Screen.height;
		// The division is done in float, so a divisor left at zero gives infinity rather than
		// throwing.
		buttonxsize = sWidth/xfactor;
		buttonysize = sWidth/yfactor; 
		xdistance = sWidth/xdistancefact;
		ydistance = sHeigth/ydistancefact ;

		guiRatioy = sWidth/1920;
		guiRatiox = sHeigth/1080;
		GUIsF = new Vector3(guiRatiox,guiRatioy,1);

		Rect  rectX = GetComponent<GUITexture>().pixelInset;
		// pixelInset hands back a copy of the Rect, so each edit is assigned back. The inset ends
		// a third of the way across and up the screen, sized 200x50.
		rectX.x = Screen.width/3 ;GetComponent<GUITexture>().pixelInset = rectX;

		Rect  rectY = GetComponent<GUITexture>().pixelInset;
		rectY.y = Screen.height/3 ;GetComponent<GUITexture>().pixelInset = rectY;
		Rect  rectWidth = GetComponent<GUITexture>().pixelInset;
		rectWidth.width = 200 ;GetComponent<GUITexture>().pixelInset = rectWidth;
		Rect  rectHeight = GetComponent<GUITexture>().pixelInset;
		rectHeight.height = 50 ;GetComponent<GUITexture>().pixelInset = rectHeight;
	}
}
