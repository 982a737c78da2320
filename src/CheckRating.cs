using UnityEngine;

/// <summary>
/// The rating panel. Show slides it in through the MenuMovementMoreGames on the same object; a
/// message would come back to this Show, so the panel is called directly.
/// </summary>
public class CheckRating : MonoBehaviour {
	
	public void Show()
	{
		GetComponent<MenuMovementMoreGames>().Show();
	}
}
