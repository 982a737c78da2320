// Stand-in for the cross-promotion ad feed service. It reads the feed through WWW from a file or
// a loopback URL: one ad a line, "name|text|URL|imageURL", indexed by line order. The feed's
// address is the field URL or, when that is empty, the environment variable GAME_AD_FEED.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameAds : MonoBehaviour
{
	public class Ad
	{
		public int index;
		public string name, text, URL, imageURL;
		public Texture image;
	}

	public string URL;
	public bool loaded;
	public string errorText;
	public Dictionary<string, Ad> allAds = new Dictionary<string, Ad>();

	void Start()
	{
		if (string.IsNullOrEmpty(URL)) URL = Environment.GetEnvironmentVariable("GAME_AD_FEED");
		StartCoroutine(GetAds(URL, false));
	}

	public int AdCount() { return allAds.Count; }

	/// <summary>Reads the feed; when it is already loaded only a refresh reads it again.</summary>
	public IEnumerator GetAds(string url, bool refresh)
	{
		if (loaded && !refresh) yield break;
		if (string.IsNullOrEmpty(url))
		{
			errorText = "No ad feed is set";
			yield break;
		}
		WWW www = new WWW(url);
		yield return www;
		if (www.error != null)
		{
			errorText = www.error;
			yield break;
		}
		Dictionary<string, Ad> ads = new Dictionary<string, Ad>();
		foreach (string line in www.text.Split('\n'))
		{
			string[] parts = line.Trim('\r').Split('|');
			if (parts.Length < 4) continue;
			ads[ads.Count.ToString()] = new Ad { index = ads.Count, name = parts[0], text = parts[1], URL = parts[2], imageURL = parts[3] };
		}
		allAds = ads;
		errorText = null;
		loaded = true;
	}
}
