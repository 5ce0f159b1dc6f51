/*
 * Copies the inspector colour onto the GUIText's material every frame.
 */
using UnityEngine;
using System;


[System.Serializable]
public class guitextcolor : MonoBehaviour{
	public Color color;

	 void  Update (){
		// Animate the color.
		GetComponent<GUIText>().material.color = color;
	}
}
