// Stand-in for the Tapjoy Unity plugin (TapjoyPlugin), written from the calls in menuScreen.cs and
// Qui_GetCoins.cs. An ad and offer service: connecting succeeds, the balance is 0 points, spending
// takes from that balance, the offer wall opens and closes at once, and there are no ads.
//
// Compiled by src/Game.csproj, not by Plugins.csproj: viewOpened/viewClosed carry TapjoyViewType,
// an enum declared in src (src/TapjoyViewType.cs), which the Plugins assembly cannot name because
// Game references Plugins and not the reverse. Game.csproj needs:
//   <Compile Include="../stubs/Plugins/TapjoyPlugin.cs" Link="Plugins/TapjoyPlugin.cs" />
//
// Every answer is raised on the next frame (PluginAnswers), as the plugin's messages
// from the Java side would arrive, to whoever is subscribed then.
using System;
using System.Reflection;

public static class TapjoyPlugin
{
	static int balance = 0;
	static readonly PluginAnswers answers = new PluginAnswers("Tapjoy");

	public static event Action connectCallSucceeded;
	public static event Action connectCallFailed;
	public static event Action<int> getTapPointsSucceeded;
	public static event Action getTapPointsFailed;
	public static event Action<int> spendTapPointsSucceeded;
	public static event Action spendTapPointsFailed;
	public static event Action awardTapPointsSucceeded;
	public static event Action awardTapPointsFailed;
	public static event Action<int> tapPointsEarned;
	public static event Action getFullScreenAdSucceeded;
	public static event Action getFullScreenAdFailed;
	public static event Action getDisplayAdSucceeded;
	public static event Action getDisplayAdFailed;
	public static event Action videoAdStarted;
	public static event Action videoAdFailed;
	public static event Action videoAdCompleted;
	public static event Action<TapjoyViewType> viewOpened;
	public static event Action<TapjoyViewType> viewClosed;
	public static event Action showOffersFailed;

	/// <summary>Host side (tests): a fresh app: balance 0, no answers pending, nobody subscribed.</summary>
	public static void Reset()
	{
		balance = 0;
		answers.Clear();
		foreach (FieldInfo f in typeof(TapjoyPlugin).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
			if (typeof(Delegate).IsAssignableFrom(f.FieldType))
				f.SetValue(null, null);
	}

	public static void RequestTapjoyConnect(string appId, string secretKey)
	{
		answers.Later(() => { if (connectCallSucceeded != null) connectCallSucceeded(); });
	}

	public static void SetCallbackHandler(string handlerName)
	{
	}

	/// <summary>The balance as last known (always 0 here).</summary>
	public static int QueryTapPoints()
	{
		return balance;
	}

	public static void GetTapPoints()
	{
		answers.Later(() => { if (getTapPointsSucceeded != null) getTapPointsSucceeded(balance); });
	}

	/// <summary>Spends points from the balance when it holds them; reports the amount spent.</summary>
	public static void SpendTapPoints(int points)
	{
		if (points >= 0 && points <= balance)
		{
			balance -= points;
			answers.Later(() => { if (spendTapPointsSucceeded != null) spendTapPointsSucceeded(points); });
		}
		else
			answers.Later(() => { if (spendTapPointsFailed != null) spendTapPointsFailed(); });
	}

	/// <summary>The offer wall opens on the next frame and closes on the one after.</summary>
	public static void ShowOffers()
	{
		answers.Later(() =>
		{
			if (viewOpened != null)
				viewOpened(TapjoyViewType.OFFERWALL);
			answers.Later(() => { if (viewClosed != null) viewClosed(TapjoyViewType.OFFERWALL); });
		});
	}

	/// <summary>There are no full-screen ads.</summary>
	public static void GetFullScreenAd()
	{
		answers.Later(() => { if (getFullScreenAdFailed != null) getFullScreenAdFailed(); });
	}

	public static void ShowFullScreenAd()
	{
		UnityEngine.Debug.Log("TapjoyPlugin.ShowFullScreenAd: there is no ad to show");
	}
}
