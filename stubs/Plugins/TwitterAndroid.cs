// Stand-in for the Prime31 Twitter plugin for Android (TwitterAndroid), written from the calls in
// menuRaycast.cs. Logging in succeeds locally at once; nothing is sent anywhere.
public static class TwitterAndroid
{
	static bool loggedIn;

	/// <summary>Host side (tests): logs out again.</summary>
	public static void Reset()
	{
		loggedIn = false;
	}

	public static void init(string consumerKey, string consumerSecret)
	{
	}

	public static void showLoginDialog()
	{
		loggedIn = true;
	}

	public static bool isLoggedIn()
	{
		return loggedIn;
	}
}
