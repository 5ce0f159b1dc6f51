/*
 * Loads a chosen level on click, offset into the build list, unless the object's texture is the
 * lock texture; testApp skips the lock check. Outside the editor, levels other than the one named
 * 1 go through the video ad object first when it exists.
 */
using UnityEngine;

[System.Serializable]
public class chooseLevel : MonoBehaviour {
	
		

		public Texture @lock; 	

	public int loadlevel;
	public int buildsettingsScenesToAdd;
	bool zoom;
	public bool testApp;

	public chooseLevel(){
		buildsettingsScenesToAdd = 2;
	}

	void Start(){
		// With the default offset of 2, an inspector value of 5 loads build scene 7.
		loadlevel = loadlevel +buildsettingsScenesToAdd;
	}
	
	public void OnMouseDown()
	{


		if(!testApp){

			// Compared by reference against the lock texture.
			if(GetComponent<Renderer>().material.mainTexture != @lock){
				if(name != "1"){
					GameObject go = GameObject.Find("QualatraVideoAds");
					if(go != null && Application.platform!=RuntimePlatform.OSXEditor &&Application.platform!=RuntimePlatform.WindowsEditor ){
						// The ad object is expected to call QualatraVideoAdFinished back on this
						// object, which then loads the level.
						GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAd",gameObject);
					}else{
						Application.LoadLevelAsync(loadlevel);
					}
				}else{
					
					Application.LoadLevelAsync(loadlevel);
				}
			}


		}else{

			if(name != "1"){
				GameObject go = GameObject.Find("QualatraVideoAds");
				if(go != null && Application.platform!=RuntimePlatform.OSXEditor &&Application.platform!=RuntimePlatform.WindowsEditor ){
					GameObject.Find("QualatraVideoAds").SendMessage("QualatraShowVideoAd",gameObject);
				}else{
					Application.LoadLevelAsync(loadlevel);
				}
			}else{
				
				Application.LoadLevelAsync(loadlevel);
			}

		}

					
	}
	public void QualatraVideoAdFinished(bool videoPlayStatus) {
	
		// Loads the level whatever value videoPlayStatus holds.
		Application.LoadLevelAsync(loadlevel);
	}
}
