using UnityEngine;
using System.Collections;

[System.Serializable]
public class click : MonoBehaviour {

	// check if sound is turned on
	[System.NonSerialized]
	public static bool  turnOn = true;
	
	void Start() {
		turnOn = true;
	}
	
	IEnumerator OnMouseDown () {
		
		// When sound is off nothing happens and the object is not destroyed.
		if (turnOn){ // only play the sound if it is turned on

			GetComponent<AudioSource>().Play();
		
			//wait for a 0.1 sec
			yield return new WaitForSeconds (0.1f);
		
			Destroy(gameObject);
	    }
	}
	
}
