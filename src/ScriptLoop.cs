using UnityEngine;

/// <summary>
/// Has no logic of its own; Start and Update do nothing.
/// </summary>
public class ScriptLoop : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
