/*
 * At start it sends Show and then Hide to each menu, shows the banner, and loads the "Gameplay"
 * scene after delay seconds.
 */
using UnityEngine;
using System.Collections;

public class SplashScreenControl : MonoBehaviour {
	
	public MenuMovementMoreGames[] menu;
	
	public float delay;

	// Use this for initialization
	void Start () {
		
		for (int i = 0; i < menu.Length; i ++)
		{
			menu[i].SendMessage("Show");
			menu[i].SendMessage("Hide");
		}
		
		StartCoroutine(ChangeScenToGameplay());
		LunarAdmob.ShowBanner();
	}
	
	IEnumerator ChangeScenToGameplay()
	{
		yield return new WaitForSeconds(delay);
		Application.LoadLevel("Gameplay");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
