/*
 * Animates its GameObject in and out with iTween when it receives Show or Hide, for example
 * through SendMessage from the more-games manager and the splash screen. Show can first snap to a
 * start position and scale, then tweens local position and scale toward the targets in MoveShow
 * and ScaleShow. Hide runs the enabled hide tweens, waits for the longest of them to end, then can
 * snap to a fixed end position and scale. Each Movement holds the settings for one tween.
 */
using UnityEngine;
using System.Collections;

public class MenuMovementMoreGames : MonoBehaviour
{	
	public bool useStartPos;
	public bool useStartScale;
	public bool useEndPos;
	public bool useEndScale;
	
	public Vector3 PosBeforeMoveShow;
	public Vector3 ScaleBeforeShow;
	
	public Vector3 PosEndHide;
	public Vector3 ScaleEndHide;
	
	public Movement ScaleHide;
	public Movement ScaleShow;
	public Movement MoveHide;
	public Movement MoveShow;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	public void Show()
	{
		if (useStartPos)
		{
			transform.localPosition = PosBeforeMoveShow;
		}
		if (useStartScale)
		{
			transform.localScale = ScaleBeforeShow;
		}
		
		if (MoveShow.use)
		{
			FuncMoveShow();
		}
		
		if (ScaleShow.use)
		{
			FuncScaleShow();
		}
	}
	
	/// <summary>
	/// Showing sets ScaleShow.to at once; hiding schedules an instant scale to zero after a one
	/// second delay.
	/// </summary>
	void SetScale (bool isShow)
	{
		if (isShow)
			gameObject.transform.localScale = ScaleShow.to;
		else
			iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "time", 0, "delay",1.0f));
	}
	
	public void Hide(){
		float time = 0;
		if (MoveHide.use)
		{
			FuncMoveHide();
			// The wait covers the slowest enabled tween. Example: MoveHide 0.5 s plus 0.2 s delay
			// and ScaleHide 0.3 s plus 0.6 s delay give 0.9 s.
			time = Mathf.Max(time, MoveHide.time+MoveHide.delay);
		}
		
		if (ScaleHide.use)
		{
			FuncScaleHide();
			time = Mathf.Max(time, ScaleHide.time+ScaleHide.delay);
		}
		
		StartCoroutine(EndHide(time));
	}
	
	/// <summary>
	/// The snap happens only after the tweens have finished, so a running tween does not overwrite
	/// the end pose.
	/// </summary>
	protected IEnumerator EndHide(float time)
	{
		yield return new WaitForSeconds(time);
		if (useEndPos)
		{
			transform.localPosition = PosEndHide;
		}
		if (useEndScale)
		{
			transform.localScale = ScaleEndHide;
		}
	}

	private void FuncMoveShow()
	{
		// islocal makes MoveShow.to a local position, the same value the more-games manager reads
		// as its scroll origin.
		iTween.MoveTo(gameObject, iTween.Hash("position", MoveShow.to, "time", MoveShow.time, "delay", MoveShow.delay, "easetype", MoveShow.ease, "islocal", true));
	}
	
	private void FuncMoveHide()
	{
		iTween.MoveTo(gameObject, iTween.Hash("position", MoveHide.to, "time", MoveHide.time, "delay", MoveHide.delay, "easetype", MoveHide.ease, "islocal", true));
	}
	
	private void FuncScaleShow()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("scale", ScaleShow.to, "time", ScaleShow.time, "delay", ScaleShow.delay, "easetype", ScaleShow.ease, "islocal", true));
	}
	
	private void FuncScaleHide()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("scale", ScaleHide.to, "time", ScaleHide.time, "delay", ScaleHide.delay, "easetype", ScaleHide.ease, "islocal", true));
	}
}
/// <summary>
/// One tween's settings: whether it runs, its target, its easing, its duration and the delay before
/// it starts, in seconds.
/// </summary>
[System.Serializable]
public class Movement
{
	public bool use;
	public Vector3 to;
	public iTween.EaseType ease;
	public float time;
	public float delay;
}
