/*
 * Squashes and stretches the net on a hit. Each routine stops any running clip, tweens the y scale
 * up, plays the "play" clip, then tweens the scale back to 1 after a short delay.
 */
using UnityEngine;

public class ScriptNet : MonoBehaviour {

	Animation iAnimation;

	void Start () {
		iAnimation=animation;
	}

	void Update () {
	
	}
	void animate(){
		iAnimation.Stop();
		iTween.ScaleTo (gameObject,iTween.Hash(
			"y",1.15f,
			"easetype",iTween.EaseType.easeInBack,
			"time",0.1f,
			"delay",0f));
		iAnimation.Play("play");
		iTween.ScaleTo (gameObject,iTween.Hash(
			"y",1f,
			"easetype",iTween.EaseType.easeOutBack,
			"time",0.2f,
			"delay",0.2f));	
	}
	/// <summary>
	/// Runs the same sequence with a larger stretch, 1.3 instead of 1.15, and an earlier return at
	/// 0.11 seconds.
	/// </summary>
	void animateMore(){
		iAnimation.Stop();
		iTween.ScaleTo (gameObject,iTween.Hash(
			"y",1.3f,
			"easetype",iTween.EaseType.easeInBack,
			"time",0.1f,
			"delay",0f));
		iAnimation.Play("play");
		iTween.ScaleTo (gameObject,iTween.Hash(
			"y",1f,
			"easetype",iTween.EaseType.easeOutBack,
			"time",0.2f,
			"delay",0.11f));	
	}
}
