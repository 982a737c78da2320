// Stand-in for the 2D Toolkit sprite, text and button components: plain state, no drawing.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	/// <summary>The sprite names of this sprite's collection, as the host gives them; the id is the index.</summary>
	public List<string> spriteNames = new List<string>();
	public int spriteId;
	public Color color = Color.white;

	public int GetSpriteIdByName(string spriteName) { return spriteNames.IndexOf(spriteName); }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	/// <summary>The text on screen: what was set when Commit was last called.</summary>
	public string shownText = "";

	public void Commit() { shownText = text; }
}

public class tk2dButton : MonoBehaviour
{
	public Camera viewCamera;
}
