/*
 * Holds a static count of removed pieces and a coroutine that destroys a piece after half a
 * second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class clickdetecting : MonoBehaviour {

	public static int destroyed;

	public IEnumerator scoresCalculation(GameObject piece){
		yield return new WaitForSeconds(0.5f);
		Destroy(piece);
	}
}
