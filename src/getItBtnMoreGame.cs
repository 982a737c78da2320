using UnityEngine;

public class getItBtnMoreGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		tk2dButton button = GetComponent<tk2dButton>();
		
		// Falls back to the scene object Camera_MoreGamesSlot, which must exist.
		if(button.viewCamera==null)
			button.viewCamera = GameObject.Find("Camera_MoreGamesSlot").GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
