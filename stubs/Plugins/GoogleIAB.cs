// Stand-in for the Prime31 Google Play In-App Billing plugin (GoogleIAB), written from the calls
// in Qui_GetCoins.cs. The billing service answers unpaid: nothing is ever bought, and since src
// subscribes to no billing events there is nothing to raise.
public static class GoogleIAB
{
	public static void init(string publicKey)
	{
	}

	public static void queryInventory(string[] skus)
	{
	}
}
