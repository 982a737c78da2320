/*
 * Decides when to show a full-screen promotion for another game taken from GameAds, and shows it
 * by sending Show to its own GameObject. Start counts launches in the PlayerPrefs key
 * CountOpenGame and keeps the object alive across scene loads. CheckCanShowNagScreen picks the ad,
 * fills the picture, and shows the screen when the day or count rule is met. It then resets the
 * counter and points each button at the camera named cameraName. Getit opens the chosen link and
 * closes the screen.
 */
using System;
using UnityEngine;
using System.Collections;

public class NagScreenManager : MonoBehaviour
{
	private GameAds ads;
	public GameObject nagScreenPic;
	private string URLLoad;
	private string URLImage;
	
	public string gamename;
	
	public string cameraName;
	
	public tk2dButton[] button;
	
	// Use this for initialization
	void Start ()
	{
		ads = this.gameObject.GetComponent<GameAds>();
		PlayerPrefs.SetInt("CountOpenGame",PlayerPrefs.GetInt("CountOpenGame")+1);
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void Open()
	{
		this.gameObject.SendMessage("Show");
	}
	
	private void Close()
	{
		this.gameObject.SendMessage("Hide");
	}
	
	public bool CheckCanShowNagScreen() 
	{
		bool shown = false;
		bool checkIndex0 = false;
		if (ads.loaded)
		{
			foreach (var u in ads.allAds)
			{
				if (u.Value.index == 0)
				{
					if (ads.allAds[u.Key].name != gamename)
					{
						nagScreenPic.renderer.material.mainTexture = ads.allAds[u.Key].image;
						URLImage = ads.allAds[u.Key].imageURL;
						URLLoad = ads.allAds[u.Key].URL;
						if (nagScreenPic.renderer.material.mainTexture == null)
						{
							StartCoroutine(LoadTexture());
							
						}
						checkIndex0 = true;
					}
				}
				else if (u.Value.index == 1 && !checkIndex0)
				{
					nagScreenPic.renderer.material.mainTexture = ads.allAds[u.Key].image;
					URLImage = ads.allAds[u.Key].imageURL;
					URLLoad = ads.allAds[u.Key].URL;
					if (nagScreenPic.renderer.material.mainTexture == null)
					{
						StartCoroutine(LoadTexture());
						
					}
				}
			}
			
			bool dateChange = false;
			int dateLast = PlayerPrefs.GetInt("DateLast");
			// Only the day of the month is compared, so the same day number in another month
			// counts as no change.
			if (dateLast != DateTime.Now.Day)
			{
				dateChange = true;
			}
			// Each check adds one to the counter on top of the one added in Start.
			PlayerPrefs.SetInt("CountOpenGame",PlayerPrefs.GetInt("CountOpenGame")+1);
			int count = PlayerPrefs.GetInt("CountOpenGame");
			// Shown on the first check of a day, else once launches and checks since the last
			// showing reach 3.
			if (count >= 3 || dateChange)
			{
				shown = true;
				Open();
				PlayerPrefs.SetInt("CountOpenGame",0);
				PlayerPrefs.SetInt("DateLast",DateTime.Now.Day);
				
				// Looks up the camera by name on each showing, so the buttons take input through
				// whichever camera has that name in the current scene.
				Camera displayCamera = GameObject.Find(cameraName).GetComponent<Camera>();
				for (int i = 0; i < button.Length; i++)
				{
					button[i].viewCamera = displayCamera;
				}
				return shown;
			}
		}
		// Returns false when the ads are not loaded or the rule is not met; in the second case the
		// counter has still been raised.
		return shown;
	}
	
	IEnumerator LoadTexture()
	{
		WWW web = new WWW(URLImage);
		web.threadPriority = ThreadPriority.High;
		yield return web;
		if (web.error == null)
		{
			nagScreenPic.renderer.material.mainTexture = web.texture;
		}
	}
		
	private void Getit()
	{
		Application.OpenURL(URLLoad);
		Close();
	}
}
