using UnityEngine;

public class ScriptEnvolopmentManager : MonoBehaviour {

	public ParticleSystem effectSmoke;

	// Use this for initialization
	void Start () {
		// Emission starts off; other logic must re-enable it to show smoke.
		effectSmoke.enableEmission = false;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
