/*
 * Swaps an animated hoop for the final hoop and back, hiding whichever hoop is inactive at 100
 * units below the origin. Each public method sets the speed of the "Start" clip (positive plays
 * forward, negative rewinds) and then starts a coroutine. That coroutine plays the clip, scales
 * the net, swaps the two hoops' positions and sends "animate" to the object named "NET". Start
 * must run first so that both original positions are cached before either hoop is moved.
 */
using UnityEngine;
using System.Collections;

public class ScriptAniHoopControl : MonoBehaviour {
	
	public Transform aniHoop ;
	public Transform finalHoop ;
	
	private Vector3 tmpPosAniHoop ;
	private Vector3 tmpPosFinalHoop ;
	
	public Transform net ;
	
	void Start () {
		tmpPosAniHoop = aniHoop.position ;
		tmpPosFinalHoop = finalHoop.position ;
		finalHoop.position = (Vector3.down * 100) ; 
		//hide the final hoop by the beginning 
	}
	
	public void StartAnimate () {
		aniHoop.animation["Start"].speed = 1 ;
		StartCoroutine (waitBegin()) ;
	}
	
	public void StartAnimateFast () {
		aniHoop.animation["Start"].speed = 2 ;
		StartCoroutine (waitBeginFast()) ;
	}
	
	public void EndAnimate () {
		aniHoop.animation["Start"].speed = -2.5f ;
		StartCoroutine (waitEnd()) ;
	}
	
	public void EndAnimateFast () {
		aniHoop.animation["Start"].speed = -5 ;
		StartCoroutine (waitEndFast()) ;
	}
	
	
	IEnumerator waitBegin(){
		aniHoop.animation.Stop() ;
		aniHoop.animation["Start"].time = 0 ;
		aniHoop.position = tmpPosAniHoop ;
		aniHoop.animation.Play("Start") ;
		// The wait equals the clip length because the speed is 1. waitBeginFast halves this wait
		// to match its speed of 2.
		yield return new WaitForSeconds(aniHoop.animation["Start"].length) ;
		aniHoop.animation.Stop() ;
		iTween.ScaleTo(net.gameObject , iTween.Hash("y" , 1 , "easetype" , iTween.EaseType.easeInOutBack , "time" , 0.15f)) ;
		yield return new WaitForSeconds(0.15f);
		aniHoop.position = Vector3.down * 100 ;
		// The hoops swap only after the net's 0.15 second scale-up has finished.
		finalHoop.position = tmpPosFinalHoop ;
		GameObject.Find("NET").SendMessage("animate") ;
	}
	
	IEnumerator waitBeginFast(){
		aniHoop.animation.Stop() ;
		aniHoop.animation["Start"].time = 0 ;
		aniHoop.position = tmpPosAniHoop ;
		aniHoop.animation.Play("Start") ;
		yield return new WaitForSeconds(aniHoop.animation["Start"].length/2) ;
		aniHoop.animation.Stop() ;
		iTween.ScaleTo(net.gameObject , iTween.Hash("y" , 1 , "easetype" , iTween.EaseType.easeInOutBack , "time" , 0.15f)) ;
		yield return new WaitForSeconds(0.15f);
		aniHoop.position = Vector3.down * 100 ;
		finalHoop.position = tmpPosFinalHoop ;
		GameObject.Find("NET").SendMessage("animate") ;
	}
	
	IEnumerator waitEnd(){
		yield return new WaitForSeconds(0.5f) ;
		aniHoop.animation.Stop() ;
		// Because EndAnimate set a negative speed, playback starts from this time and runs
		// backward.
		aniHoop.animation["Start"].time = 80 ;
		GameObject.Find("NET").SendMessage("animate") ;
		yield return new WaitForSeconds(0.175f);
		finalHoop.position = (Vector3.down * 100) ; 
		aniHoop.position = tmpPosAniHoop ;
		iTween.ScaleTo(net.gameObject , iTween.Hash("y" , 0.1f , "easetype" , iTween.EaseType.easeInOutBack , "time" , 0.25f)) ;
		yield return new WaitForSeconds(0.25f);	
		aniHoop.animation.Play("Start") ;
		// The divisor matches the 2.5 speed magnitude. For example, a 2 second clip waits 0.8
		// seconds.
		yield return new WaitForSeconds(aniHoop.animation["Start"].length / 2.5f) ;
		aniHoop.animation.Stop() ;
		aniHoop.position = Vector3.down * 100 ;
	}
	
	IEnumerator waitEndFast(){
		aniHoop.animation.Stop() ;
		aniHoop.animation["Start"].time = 80 ;
		GameObject.Find("NET").SendMessage("animate") ;
		finalHoop.position = (Vector3.down * 100) ; 
		aniHoop.position = tmpPosAniHoop ;
		// A time of 0 shrinks the net at once, so unlike waitEnd there is no wait here.
		iTween.ScaleTo(net.gameObject , iTween.Hash("y" , 0.1f , "easetype" , iTween.EaseType.easeInOutBack , "time" , 0f)) ;
		aniHoop.animation.Play("Start") ;
		// Dividing by 5 matches the speed of -5 set in EndAnimateFast.
		yield return new WaitForSeconds(aniHoop.animation["Start"].length / 5) ;
		aniHoop.animation.Stop() ;
		aniHoop.position = Vector3.down * 100 ;
	}
}
