/*
 * When its Start runs, a piece flattens itself and the children of Container onto z 0 and finds
 * nearby pieces with its tag. Enabling each match runs that piece's Start if it has not run yet,
 * spreading along touching same-tag pieces.
 */
using UnityEngine;
using System;






[System.Serializable]
public class chack : MonoBehaviour{
	public GameObject particle;
	public GameObject explosion;
	bool count = true;
	public float objectDistance = 0.8f; /// the minimum distance between object clones
	
	void OnMouseDown(){ enabled = true; }
	public void  Start (){
		int w = Screen.width;
		int h = Screen.height;
		// Integer division: 1920x1080 gives 1, and a screen taller than it is wide gives 0.
		int r = w/h;
		
		GameObject container = GameObject.Find("Container");
		Vector3 bodyPosition = GetComponent<Rigidbody>().position;
		bodyPosition.z = 0;
		GetComponent<Rigidbody>().position = bodyPosition;
		var piecePosition = transform.position;
		
		
		foreach (Transform child in container.transform)
		{
			Vector3 childPosition = child.position;
			childPosition.z = 0;
			child.position = childPosition;
			piecePosition.z = 0;
			float dist = (child.position -piecePosition).sqrMagnitude;
			if(dist <= 0.0001) continue;
			// The threshold is compared against squared distance. With r at 1 and the default of
			// 0.8, neighbours nearer than about 0.894 units match.
			if (dist >= objectDistance*r){continue;}
			else if (gameObject.tag == child.gameObject.tag) {
				child.gameObject.GetComponent<chack>().enabled=true;
				
				
				Color[] colorAnimation = particle.GetComponent<ParticleAnimator>().colorAnimation;
				colorAnimation[0] = GetComponent<Renderer>().material.color;
				colorAnimation[1] = GetComponent<Renderer>().material.color;
				colorAnimation[2] = GetComponent<Renderer>().material.color;
				colorAnimation[3] = GetComponent<Renderer>().material.color;
				colorAnimation[4] = GetComponent<Renderer>().material.color;
				particle.GetComponent<ParticleAnimator>().colorAnimation = colorAnimation;
				Instantiate (particle, transform.position, transform.rotation);
				
				if(explosion)
					Instantiate (explosion, transform.position, transform.rotation);
				
				// count limits the destroyed tally and scoring to one per piece even when there
				// are several matches. Scoring is skipped while time is paused.
				if(count){
					clickdetecting.destroyed++;
					
					if(Time.timeScale != 0)
					StartCoroutine(Camera.main.GetComponent<clickdetecting>().scoresCalculation(gameObject));

   					count = false;
				}
			}
		}
	}
}
