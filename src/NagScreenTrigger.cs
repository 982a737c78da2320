using UnityEngine;

public class NagScreenTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Needs a scene object named NagScreenManager. That manager decides whether to show.
	/// </summary>
	public void OpenNagScreen() {
		NagScreenManager tempManager = GameObject.Find("NagScreenManager").GetComponent<NagScreenManager>();
		tempManager.CheckCanShowNagScreen();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
