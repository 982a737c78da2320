// Stand-in for the app store's in-app billing: nothing is paid here. Only a test's own call may
// make the store answer paid.
using UnityEngine;

public static class InAppBilling
{
	static bool paid;

	/// <summary>Asks the store to sell a product; true only when it was paid.</summary>
	public static bool Purchase(string product)
	{
		Debug.Log("[billing] " + product + ": " + (paid ? "paid" : "not paid"));
		return paid;
	}

	/// <summary>For tests only: makes the store answer paid (or unpaid again).</summary>
	public static void SetPaidForTest(bool value) { paid = value; }
}
