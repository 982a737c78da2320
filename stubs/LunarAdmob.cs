// Stand-in for the LunarAdmob ad service: shows no ads, only says on the console what it would show.
using UnityEngine;

public static class LunarAdmob
{
	public static void ShowBanner() { Debug.Log("[ad] banner shown"); }
	public static void HideBanner() { Debug.Log("[ad] banner hidden"); }
	public static void ShowFullScreen() { Debug.Log("[ad] full-screen ad shown"); }
	public static void ShowFullScreenWithCount() { Debug.Log("[ad] full-screen ad shown (counted)"); }
}
