using UnityEngine;

/// <summary>
/// The rating panel. Show slides it in through the MenuMovementMoreGames on the same object.
/// </summary>
public class CheckRating : MonoBehaviour {
	
	public void Show()
	{
		this.gameObject.SendMessage("Show");
	}
}
