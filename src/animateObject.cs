/*
 * Plays chains of animation clips on five named child models and queues a chain again when a model
 * is back at idle. In the scene named main the full list of clips is queued. In other scenes,
 * except one named 1, the build index picks the clips. A shared reset state and the last queued
 * non-idle clip decide when a chain may restart.
 */
using UnityEngine;
using System.Collections;



[System.Serializable] 

public class animateObject : MonoBehaviour {
	private float savedTime;
	private float startTime;
	private bool pauseAnimation;
	// Use this for initialization
	void Awake () {
		
		startTime = Time.time;
		savedTime = Time.time;
		pauseAnimation = false;
	}
	// Update is called once per frame
	public virtual void  Update (){
		if(pauseAnimation == false){
		
		
		// Includes this object's own Transform; the foreach casts each entry to Transform.
		Component[] animationsChildren = GetComponentsInChildren(typeof(Transform));
			


			
			foreach (Transform child in animationsChildren){

				if(Application.loadedLevelName == "main"){

					// resetAnimation is one field shared by all matched children. After the first
					// child queues its chain, the others wait until the shared value is 1 while
					// they are playing idle_01.
					if(child.gameObject.name == "mini-mon_1_animations" || child.gameObject.name == "mini-mon_2_animations" || child.gameObject.name == "mini-mon_3_animations" ||child.gameObject.name == "mini-mon_4_animations" || child.gameObject.name == "mini-mon_5_animations" ){

					//if an teleiosei to idle animation 
					if((child.GetComponent<Animation>().IsPlaying("idle_01") && resetAnimation == 1) || resetAnimation == 0)
					{
						//exasfalizei mia fora na paizei xarakter
						resetAnimation = 2;
						
						child.GetComponent<Animation>().CrossFade("walk_01",0.2f);
						// CompleteOthers queues each clip to start right after the one currently playing
						// ends, so the clips play in the order listed.
						child.GetComponent<Animation>().PlayQueued("run_02",QueueMode.CompleteOthers);
						child.GetComponent<Animation>().PlayQueued("run_03",QueueMode.CompleteOthers);
						
						child.GetComponent<Animation>().PlayQueued("jump_03",QueueMode.CompleteOthers);
						child.GetComponent<Animation>().PlayQueued("death_02",QueueMode.CompleteOthers);
						child.GetComponent<Animation>().PlayQueued("up_02",QueueMode.CompleteOthers);
						
						child.GetComponent<Animation>().PlayQueued("action_04",QueueMode.CompleteOthers);
						
						child.GetComponent<Animation>().PlayQueued("idle_01",QueueMode.CompleteOthers);

					}

						// Seeing run_02 marks the chain as under way, so the chain is queued again
						// once idle_01 comes up.
						if(child.GetComponent<Animation>().IsPlaying("run_02")){

							resetAnimation = 1;
						}
					}

				}else{
				if(Application.loadedLevelName != "1"){
					
					if(child.gameObject.name == "mini-mon_1_animations" || child.gameObject.name == "mini-mon_2_animations" || child.gameObject.name == "mini-mon_3_animations" ||child.gameObject.name == "mini-mon_4_animations" || child.gameObject.name == "mini-mon_5_animations" ){
						//if an teleiosei to idle animation 
			
						if((child.GetComponent<Animation>().IsPlaying("idle_01") && resetAnimation == 1) || resetAnimation == 0)
						{
							//exasfalizei mia fora na paizei xarakter
							resetAnimation = 2;
							
							
							// The build index picks the clips. For example, index 8 queues
							// walk_01, run_03, emo_07 and then idle_01, leaving emo_07 as the clip
							// to watch.
							if(Application.loadedLevel > 1){
								
								child.GetComponent<Animation>().CrossFade("walk_01",0.2f);
								
								animationNameToCheckReset = "walk_01";
								
							}
							
							if(Application.loadedLevel >= 4 && Application.loadedLevel <= 6){
								
								child.GetComponent<Animation>().PlayQueued("run_02",QueueMode.CompleteOthers);
								animationNameToCheckReset = "run_02";
							}
							if(Application.loadedLevel > 6){
								
								child.GetComponent<Animation>().PlayQueued("run_03",QueueMode.CompleteOthers);
								
								animationNameToCheckReset = "run_03";
								
							}
							

							if(Application.loadedLevel > 6){
								child.GetComponent<Animation>().PlayQueued("emo_07",QueueMode.CompleteOthers);
								animationNameToCheckReset = "emo_07";
								
							}
								
								
							if(Application.loadedLevel >= 13){
								child.GetComponent<Animation>().PlayQueued("action_04",QueueMode.CompleteOthers);
								animationNameToCheckReset = "action_04";
							}
							child.GetComponent<Animation>().PlayQueued("idle_01",QueueMode.CompleteOthers);
							
						}
							
						// Watching the last non-idle clip puts the reset to 1 late in the chain.
						if(child.GetComponent<Animation>().IsPlaying(animationNameToCheckReset)){
							resetAnimation = 1;
						
						
						}
					
					
					
					}

				}
				}

			}
		}
	}
	
	public virtual System.Collections.IEnumerator  playRandomAnimation ( Transform t  ,   string  anim   ){
		// Random.value lies in 0..1, so there is a delay of up to 6 seconds before a 1.9-second
		// crossfade.
		yield return new WaitForSeconds(Random.value*6);
		t.GetComponent<Animation>().CrossFade(anim,1.9f);
		
		yield break;
	}
	
	
	public virtual System.Collections.IEnumerator  waitForMe ( float tt  ){
		yield return new WaitForSeconds(tt);
		// Clears the pause flag after tt seconds so that Update resumes its per-frame work.
		pauseAnimation = false;
		yield break;
	}
	
	/// <summary>
	/// 0 before any chain, 2 once a chain is queued, 1 once the watched clip has been seen playing.
	/// </summary>
	int resetAnimation = 0;
	string animationNameToCheckReset = "";

}
