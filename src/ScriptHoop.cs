/*
 * Drives the hoop during play. It keeps the arms following the hoop's animated height, switches
 * among 24 named hoop animation clips, and runs three timed power-ups: an enlarged loop, a changed
 * clip speed with ice effects, and a third that is handed to mainControl. Each power-up starts in
 * a Set method that stores a countdown, and skillUpdate puts normal values back when that
 * countdown reaches zero.
 */
using UnityEngine;
using System.Collections;

public class ScriptHoop : MonoBehaviour {
	
	/// <summary>
	/// Vertical gap between the hoop and the arms, measured once in Start from arm[0] and then
	/// applied to every arm each frame.
	/// </summary>
	float armDifRange;
	public Transform[] arm;
	public Animation	hoopAnimation;

	Transform hoop;
	public ScriptControl mainControl;
	public Transform loop;
	public ParticleSystem effectIceArmLeft;
	public ParticleSystem effectIceArmRight;
	public Transform effectSkill1;
	public ParticleEmitter effectScore;
	
	float timeSkill1=0;
	float timeSkill2=0;
	float timeSkill3=0;
	void Start () {
		hoop=hoopAnimation.transform;
		// Example: with the hoop at y 3 and the first arm at y 1 this is 2, so the arms stay 2
		// below the hoop as it moves.
		armDifRange=hoop.position.y-arm[0].position.y;
		setInitNormal();
	}
	
	void Update () {
		foreach(Transform a in arm){
			// Only y is changed, so each arm keeps its own x and z.
			a.position=new Vector3(a.position.x,hoop.position.y-armDifRange,a.position.z);	
		}
		if(effectSkill1.renderer.enabled){
			effectSkill1.RotateAround(Vector3.forward,Time.deltaTime*5);
		}
		skillUpdate();
	}
	public void setInitNormal(){
		loop.localScale=Vector3.one*GlobalVar.loopScaleNormal;
		effectSkill1.renderer.enabled=false;
		// Clips are looked up by name, "Animation1" through "Animation24", and each must exist in
		// hoopAnimation.
		for(int i=1;i<=24;i++){
			hoopAnimation["Animation"+i].speed=GlobalVar.hoopSpeedNormal;
		}
		effectIceArmLeft.Stop();
		effectIceArmRight.Stop();
	}

	public void SetLoopScale(float scale,float timer){		
		effectSkill1.renderer.enabled=true;
		loop.localScale=Vector3.one*scale;
		// The timer is assigned, not added to, so a second call while the skill is active restarts
		// the countdown at the new value.
		timeSkill1=timer;
	}
	public void SetAniSpeed(float speed,float timer){
		for(int i=1;i<=24;i++){
			hoopAnimation["Animation"+i].speed=speed;
		}
		effectIceArmLeft.Play();
		effectIceArmRight.Play();
		timeSkill2=timer;
	}
	public void SetBallMag(float timer){
		timeSkill3=timer;
		mainControl.useSkill3();
	}
	
	/// <summary>
	/// A timer counts down only while it is positive, and zero means inactive. The restore steps
	/// therefore run once, on the frame the timer crosses zero.
	/// </summary>
	void skillUpdate(){
		//Skill1:
		if(timeSkill1>0){
			timeSkill1-=Time.deltaTime;
			if(timeSkill1<=0){
				timeSkill1=0;
				loop.localScale=Vector3.one*GlobalVar.loopScaleNormal;
				effectSkill1.renderer.enabled=false;
			}
		}
		//Skill2:
		if(timeSkill2>0){
			timeSkill2-=Time.deltaTime;
			if(timeSkill2<=0){
				timeSkill2=0;
				for(int i=1;i<=24;i++){
					hoopAnimation["Animation"+i].speed=GlobalVar.hoopSpeedNormal;
				}
				effectIceArmLeft.Stop();
				effectIceArmRight.Stop();
			}
		}		
		//Skill3:
		if(timeSkill3>0){
			timeSkill3-=Time.deltaTime;
			if(timeSkill3<=0){
				timeSkill3=0;
				mainControl.unuseSkill3();
			}
		}
	}
	
	/// <summary>
	/// Restores all three skills at once, even when none is active, so unuseSkill3 is called either
	/// way.
	/// </summary>
	public void resetSkill(){
		timeSkill1=0;
		loop.localScale=Vector3.one*GlobalVar.loopScaleNormal;
		effectSkill1.renderer.enabled=false;

		
		timeSkill2=0;
		for(int i=1;i<=24;i++){
			hoopAnimation["Animation"+i].speed=GlobalVar.hoopSpeedNormal;
		}
		effectIceArmLeft.Stop();
		effectIceArmRight.Stop();
		
		timeSkill3=0;
		mainControl.unuseSkill3();
	}
	
	public void changeAnimationLevel(int i){
		// Blends into the chosen clip over 1.5 seconds. The Fast variant uses 0.5 seconds.
		hoopAnimation.CrossFade ("Animation"+i,1.5f);
	}
	public void changeAnimationLevelFast(int i){
		hoopAnimation.CrossFade ("Animation"+i,0.5f);
	}
	
	public void gotScore(){
		StartCoroutine(playEffect(effectScore));
	}
	IEnumerator playEffect(ParticleEmitter emit){
		emit.emit=true;
		// Emission stays on for maxEnergy seconds, the longest lifetime a particle from this
		// emitter can have.
		yield return new WaitForSeconds(emit.maxEnergy);
		emit.emit=false;
	}
}
