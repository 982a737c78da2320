// Stand-in for the Facebook sharing service: nobody is signed in here, so every share fails.
using UnityEngine;

public class SocialShare : MonoBehaviour
{
	void Share()
	{
		Debug.Log("[share] nobody is signed in: sharing failed");
		SendMessage("ShareFacebookFailed");
	}
}
