/*
 * One entry in the more-games list. SetData writes the name, the description, the price and the
 * icon texture into tk2d text meshes and the icon's material, and stores the store link and the
 * image link. If the icon ends up without a texture, LoadTexture downloads it from UrlImage.
 * OpenLinkLoadGame opens the stored store link.
 */
using UnityEngine;
using System.Collections;

public class MoreGameObject : MonoBehaviour {

	public tk2dTextMesh GameName;
	public tk2dTextMesh GameDiscribe1;
	public tk2dTextMesh GameDiscribe2;
	
	public GameObject GameICon;
	
	public string UrlString;
	public string UrlImage;
	
	public tk2dTextMesh priceText;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void SetData(string gameName,string gameDiscribe,Texture texture,string urlstring, string urlImage, string price)
	{
		GameName.text = gameName;
		GameName.Commit();
		// A "newline" marker splits the description over two lines. Example: "Shoot
		// hoopsnewlineBeat the clock" gives "Shoot hoops" and "Beat the clock". Without the
		// marker, line two is cleared.
		int splitIndex = gameDiscribe.IndexOf("newline");
		if (splitIndex != -1)
		{
			Debug.Log("Moregame : "+gameName+splitIndex);
			string text1 = gameDiscribe.Substring(0,splitIndex);
			Debug.Log(gameDiscribe.Length);
			string text2 = gameDiscribe.Substring(splitIndex + "newline".Length, gameDiscribe.Length - splitIndex - "newline".Length);
			GameDiscribe1.text = text1;
			GameDiscribe1.Commit();
			
			GameDiscribe2.text = text2;
			GameDiscribe2.Commit();
		}
		else
		{
			GameDiscribe1.text = gameDiscribe;
			GameDiscribe1.Commit();
			
			GameDiscribe2.text = string.Empty;
			GameDiscribe2.Commit();
		}
		
		GameICon.renderer.material.mainTexture = texture;
		priceText.text = price;
		priceText.Commit();
		
		UrlString = urlstring;
		UrlImage = urlImage;
		// Checked after assignment, so a null texture passed in starts the download.
		if (GameICon.renderer.material.mainTexture == null)
		{
			StartCoroutine(LoadTexture());
		}
	}

	IEnumerator LoadTexture()
	{
		
		WWW web = new WWW(UrlImage);
		web.threadPriority = ThreadPriority.High;
		yield return web;
		// On a download error the icon is left as it is.
		if (web.error == null)
		{
			GameICon.renderer.material.mainTexture = web.texture;
		}
	}
	
	private void OpenLinkLoadGame()
	{
		Application.OpenURL(UrlString);
	}
}
