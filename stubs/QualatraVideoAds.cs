// Stand-in for the video ad service, which is not here: no ad network can be reached, so no video is played
// and the caller is answered at once.
using UnityEngine;

public class QualatraVideoAds : MonoBehaviour {
	public void QualatraShowVideoAd(GameObject caller){
		caller.SendMessage("QualatraVideoAdFinished", false);
	}
}
