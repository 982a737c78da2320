/*
 * Declares static event hooks grouped by region: more games, rating, nag screen, game modes and
 * purchases. Every method here has an empty body, including the Unity Awake, Start, Update and
 * OnApplicationPause messages, so each call returns at once and its arguments are not read.
 */
using UnityEngine;

public class PlaytomicManager : MonoBehaviour {
	void Awake () {
		
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnApplicationPause()
	{
	}
	
	#region More games
	/// <summary>
	/// The game name is accepted but not read.
	/// </summary>
	public static void P8_1_GetGame(string name)
	{
	}
	
	public static void P8_2_TimeToSeeMoreGames(float seconds)
	{
	}
	#endregion
	
	#region Drag3D
	
	public static void P9_1_RateNow()
	{
	}
	
	public static void P9_2_DontRate()
	{
	}
	
	public static void P9_3_RemidLater()
	{
	}
	#endregion
	
	#region NagScreen
	
	public static void P10_1_Getit()
	{
	}
	
	public static void P10_2_Closeit()
	{
	}
	
	#endregion
	

	#region Arcade Mode
	
	public static void ptm_PlayArcadeTimeAttack() 
	{
	}
	/// <param name="EndScore">
	/// A <see cref="System.Int32"/>
	/// </param>
	public static void ptm_PlayArcadeTimeAttackEndScore(int EndScore) 
	{
	}
	public static void ptm_PlayArcadeOneShot() 
	{
	}
	/// <param name="EndLevel">
	/// A <see cref="System.Int32"/>
	/// </param>
	public static void ptm_PlayArcadeOneShotEndLevel(int EndLevel) 
	{
	}	
	#endregion
	
	#region Training Mode
	public static void ptm_PlayTraining() 
	{
	}
	#endregion
	
	#region Challenge Mode
	public static void ptm_PlayChallenge30s() 
	{
	}
	public static void ptm_PlayChallenge50ball() 
	{
	}
	public static void ptm_PlayChallenge60s() 
	{
	}
	public static void ptm_PlayChallenge100ball() 
	{
	}
	public static void ptm_PlayChallenge120s() 
	{
	}
	public static void ptm_PlayChallenge200ball() 
	{
	}
	public static void ptm_PlayChallenge60sWall() 
	{
	}
	public static void ptm_PlayChallenge100ballWall() 
	{
	}
	
	#endregion
	
	#region Purchase
	/// <summary>
	/// The purchase hooks take a count or value that no body reads.
	/// </summary>
	public static void ptm_BuyWall(int num) 
	{
	}
	
	public static void ptm_BuyHoop(int num) 
	{
	}
	public static void ptm_BuyBall(int num) 
	{
	}
	public static void ptm_BuyUpgrade(int num) 
	{
	}	
	#endregion
	#region In-App Purchase
	
	public static void tpm_BuyInApp(int Value) 
	{
	}
	#endregion
	
	public static void xxxxxxxxx(int lv) 
	{
	}
	
	
}
