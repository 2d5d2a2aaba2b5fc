// Stand-in for the Prime31 Google Play In-App Billing plugin (GoogleIAB), written from the calls
// in Qui_GetCoins.cs. The billing service answers unpaid: nothing is ever bought, and since src
// subscribes to no billing events there is nothing to raise. Each call leaves a log line.
using UnityEngine;

public static class GoogleIAB
{
	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB.init: billing asked to start");
	}

	public static void queryInventory(string[] skus)
	{
		Debug.Log("GoogleIAB.queryInventory: " + string.Join(", ", skus ?? new string[0]));
	}
}
