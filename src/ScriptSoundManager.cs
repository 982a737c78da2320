/*
 * Central place for game audio. Ball, hoop and loop sounds play through small pools of
 * AudioSources, chosen in turn so that back-to-back sounds can overlap. Menu and skill sounds are
 * fired as one-shot clips at the world origin. Delayed sounds are scheduled with coroutines on
 * this component.
 */
using UnityEngine;
using System.Collections;

public class ScriptSoundManager : MonoBehaviour {

	public AudioSource [] asBall;
	public AudioSource [] asHoop;
	public AudioSource [] asLoop;
	public AudioSource asNet;
	public AudioSource asIntro;
	public AudioSource asBG;
	public AudioClip [] sBall;
	public AudioClip sClick;
	public AudioClip sChange;
	public AudioClip sPressStart;
	public AudioClip sFadeMenu;
	public AudioClip sCollection;
	public AudioClip sPlayGame;
	public AudioClip sInitHoop;
	public AudioClip sCloseHoop;
	public AudioClip sResultFade;
	int soundBallNumber;
	int soundHoopNumber;
	int soundLoopNumber;
	ScriptBall[] tmpBall=new ScriptBall[5];

	/// <summary>
	/// Hands out the four ball AudioSources in turn (index 1, 2, 3, 0, 1, ...) and records which
	/// ball holds each one. The ball that held the slot before is told noSoundBall first, so a
	/// source is driven only by its latest ball.
	/// </summary>
	public AudioSource setNewBall (ScriptBall ballActive) {
		if(soundBallNumber<3){
			soundBallNumber++;
		}else{
			soundBallNumber=0;
		}
		if(tmpBall[soundBallNumber]!=null){
			tmpBall[soundBallNumber].noSoundBall();
		}
		tmpBall[soundBallNumber]=ballActive;
		return asBall[soundBallNumber];
	}
	public void RandomSoundBall(AudioSource audioS) {
		// Random.Range with int arguments excludes the upper bound, so a clip at index 0 to 3 is
		// chosen.
		audioS.clip=sBall[Random.Range(0,4)];
	}
	/// <summary>
	/// Alternates between asHoop[0] and asHoop[1], so a new hit does not cut off the previous one.
	/// The argument sets that source's volume before it plays.
	/// </summary>
	public void hitHoop(float valume) {
		if(soundHoopNumber<1){
			soundHoopNumber++;
		}else{
			soundHoopNumber=0;
		}
		asHoop[soundHoopNumber].volume=valume;
		asHoop[soundHoopNumber].Play();
	}
	/// <summary>
	/// Uses the same two-source alternation as hitHoop, here for the loop.
	/// </summary>
	public void hitLoop(float valume) {
		if(soundLoopNumber<1){
			soundLoopNumber++;
		}else{
			soundLoopNumber=0;
		}
		asLoop[soundLoopNumber].volume=valume;
		asLoop[soundLoopNumber].Play();
	}
	public void hitNet(float valume) {
		asNet.volume=valume;
		asNet.Play();
	}
	public void playSoundClick(){
		AudioSource.PlayClipAtPoint(sClick,Vector3.zero);
	}
	public void playSoundChange(){
		AudioSource.PlayClipAtPoint(sChange,Vector3.zero);
	}
	public void playSoundPressStart(){
		AudioSource.PlayClipAtPoint(sClick,Vector3.zero);
		AudioSource.PlayClipAtPoint(sPressStart,Vector3.zero);
	}
	public void playSoundFadeMenu(){
		AudioSource.PlayClipAtPoint(sClick,Vector3.zero);
		AudioSource.PlayClipAtPoint(sFadeMenu,Vector3.zero);
	}
	public void playSoundCollection(){
		AudioSource.PlayClipAtPoint(sClick,Vector3.zero);
		AudioSource.PlayClipAtPoint(sCollection,Vector3.zero);
		AudioSource.PlayClipAtPoint(sInitHoop,Vector3.zero);
	}
	public void playSoundPlayGame(){
		AudioSource.PlayClipAtPoint(sClick,Vector3.zero);		
		AudioSource.PlayClipAtPoint(sPlayGame,Vector3.zero);
		// Also plays sInitHoop, the same clip that playSoundCollection adds.
		playSoundInitHoop();
	}
	public void playSoundInitHoop(){
		AudioSource.PlayClipAtPoint(sInitHoop,Vector3.zero);
	}
	public void playSoundSkill1(){
		AudioSource.PlayClipAtPoint(sPlayGame,Vector3.zero);
	}
	public void playSoundSkill2(){		
		AudioSource.PlayClipAtPoint(sPlayGame,Vector3.zero);
	}
	public void playSoundSkill3(){
		AudioSource.PlayClipAtPoint(sPlayGame,Vector3.zero);
	}
	public void playSoundFadeMenuExit(){
		AudioSource.PlayClipAtPoint(sClick,Vector3.zero);
		AudioSource.PlayClipAtPoint(sCloseHoop,Vector3.zero);
		// sFadeMenu follows two seconds after the click and close sounds.
		StartCoroutine(waitSoundPlay(sFadeMenu,2));
	}
	public void playSoundResult(){
		// Fourteen delayed copies of sResultFade play between 0.75 and 2.4 seconds. After the
		// first gaps they come about every 0.1 seconds.
		AudioSource.PlayClipAtPoint(sCollection,Vector3.zero);
		StartCoroutine(waitSoundPlay(sResultFade,0.75f));
		StartCoroutine(waitSoundPlay(sResultFade,1.25f));
		StartCoroutine(waitSoundPlay(sResultFade,1.35f));
		StartCoroutine(waitSoundPlay(sResultFade,1.45f));
		StartCoroutine(waitSoundPlay(sResultFade,1.55f));
		StartCoroutine(waitSoundPlay(sResultFade,1.65f));
		StartCoroutine(waitSoundPlay(sResultFade,1.7f));
		StartCoroutine(waitSoundPlay(sResultFade,1.8f));
		StartCoroutine(waitSoundPlay(sResultFade,1.9f));
		StartCoroutine(waitSoundPlay(sResultFade,2f));
		StartCoroutine(waitSoundPlay(sResultFade,2.1f));
		StartCoroutine(waitSoundPlay(sResultFade,2.2f));
		StartCoroutine(waitSoundPlay(sResultFade,2.3f));
		StartCoroutine(waitSoundPlay(sResultFade,2.4f));
	}
	/// <summary>
	/// A pending sound is dropped if this component's object is deactivated or destroyed before the
	/// wait ends, because its coroutines stop with it.
	/// </summary>
	IEnumerator waitSoundPlay(AudioClip ac,float waitTime){
		yield return new WaitForSeconds(waitTime);
		AudioSource.PlayClipAtPoint(ac,Vector3.zero);
	}
}
