/*
 * Main menu screen that links the game to the Tapjoy plugin. It connects on Android, subscribes
 * its handlers on entry and removes them on leave. On entry it asks for the player's tap points
 * and a full-screen ad. Tap points reported by Tapjoy are spent in full, and the spent amount is
 * added to shopSkindItems.menuCoins and saved, so Tapjoy currency becomes in-game coins. Audio
 * pauses while a Tapjoy view is open, and the back key quits the application.
 */
using UnityEngine;

public class menuScreen : QuiScreen {





	protected override void FirstPreUpdate ()
	{
		base.FirstPreUpdate ();
			Debug.Log (gameObject.name);
		if(Application.platform == RuntimePlatform.Android)
		{
		// Attaches the current thread to the JVM before plugin calls go through JNI on Android.
		AndroidJNI.AttachCurrentThread();
		}
		if (Application.platform == RuntimePlatform.Android) {
			TapjoyPlugin.RequestTapjoyConnect ("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY");
		}
				// This runs on every platform and registers this GameObject's name as the plugin's
				// callback handler.
				TapjoyPlugin.SetCallbackHandler (gameObject.name);
	}



	/// <summary>
	/// Each subscription here is matched by a removal in OnLeave. Without that, re-entering the
	/// menu would add the handlers again, and one spend event would credit coins more than once.
	/// </summary>
	public override void OnEnter ()
	{
		MonoBehaviour.print("Awaking and adding Tapjoy Events");
		TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
		
		TapjoyPlugin.getTapPointsSucceeded += HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed += HandleGetTapPointsFailed;
		
		TapjoyPlugin.spendTapPointsSucceeded += HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed += HandleSpendTapPointsFailed;
		
		TapjoyPlugin.awardTapPointsSucceeded += HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed += HandleAwardTapPointsFailed;
		
		TapjoyPlugin.tapPointsEarned += HandleTapPointsEarned;
		
		TapjoyPlugin.getFullScreenAdSucceeded += HandleGetFullScreenAdSucceeded;
		TapjoyPlugin.getFullScreenAdFailed += HandleGetFullScreenAdFailed;
		
		TapjoyPlugin.getDisplayAdSucceeded += HandleGetDisplayAdSucceeded;
		TapjoyPlugin.getDisplayAdFailed += HandleGetDisplayAdFailed;
		
		TapjoyPlugin.videoAdStarted += HandleVideoAdStarted;
		TapjoyPlugin.videoAdFailed += HandleVideoAdFailed;
		TapjoyPlugin.videoAdCompleted += HandleVideoAdCompleted;
		
		TapjoyPlugin.viewOpened += HandleViewOpened;
		TapjoyPlugin.viewClosed += HandleViewClosed;
		TapjoyPlugin.showOffersFailed += HandleShowOffersFailed;
		// Starts the credit flow: the reply reaches HandleGetTapPointsSucceeded, which spends the
		// whole balance.
		TapjoyPlugin.GetTapPoints();
		TapjoyPlugin.GetFullScreenAd();
		// Audio resumes only when levelstats.SoundOn is set; HandleViewOpened may have paused it.
		if(levelstats.SoundOn)
		{
			AudioListener.pause = false;
		}

	}
	public override void OnLeave ()
	{
		MonoBehaviour.print("Disabling and removing Tapjoy Events");
		
		TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;
		
		TapjoyPlugin.getTapPointsSucceeded -= HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed -= HandleGetTapPointsFailed;
		
		TapjoyPlugin.spendTapPointsSucceeded -= HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed -= HandleSpendTapPointsFailed;
		
		TapjoyPlugin.awardTapPointsSucceeded -= HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed -= HandleAwardTapPointsFailed;
		
		TapjoyPlugin.tapPointsEarned -= HandleTapPointsEarned;
		
		TapjoyPlugin.getFullScreenAdSucceeded -= HandleGetFullScreenAdSucceeded;
		TapjoyPlugin.getFullScreenAdFailed -= HandleGetFullScreenAdFailed;
		
		TapjoyPlugin.getDisplayAdSucceeded -= HandleGetDisplayAdSucceeded;
		TapjoyPlugin.getDisplayAdFailed -= HandleGetDisplayAdFailed;
		
		TapjoyPlugin.videoAdStarted -= HandleVideoAdStarted;
		TapjoyPlugin.videoAdFailed -= HandleVideoAdFailed;
		TapjoyPlugin.videoAdCompleted -= HandleVideoAdCompleted;
		
		TapjoyPlugin.viewOpened -= HandleViewOpened;
		TapjoyPlugin.viewClosed -= HandleViewClosed;
		TapjoyPlugin.showOffersFailed -= HandleShowOffersFailed;
	}
	
	public void HandleTapjoyConnectSuccess() {
		MonoBehaviour.print("HandleTapjoyConnectSuccess");
	}
	
	public void HandleTapjoyConnectFailed() {
		MonoBehaviour.print("HandleTapjoyConnectFailed");
	}
	
	private void HandleGetTapPointsSucceeded(int points)
	{
		MonoBehaviour.print("HandleGetTapPointsSucceeded: " + points);
		
		// Spends the balance returned by QueryTapPoints rather than the points argument. For
		// example, a balance of 50 is spent, and on success 50 coins are added locally.
		int currencyEarned = TapjoyPlugin.QueryTapPoints();
		TapjoyPlugin.SpendTapPoints (currencyEarned);
	}
	
	
	public void HandleGetTapPointsFailed()
	{
		MonoBehaviour.print("HandleGetTapPointsFailed");
	}
	
	/// <summary>
	/// Coins are credited only after the spend succeeds; a failed spend adds nothing.
	/// </summary>
	public void HandleSpendTapPointsSucceeded(int points)
	{	shopSkindItems.menuCoins += points;
		PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
		MonoBehaviour.print("HandleSpendTapPointsSucceeded: " + points);
	}
	
	
	public void HandleSpendTapPointsFailed()
	{
		MonoBehaviour.print("HandleSpendTapPointsFailed");
	}
	
	public void HandleAwardTapPointsSucceeded()
	{
		MonoBehaviour.print("HandleAwardTapPointsSucceeded");
	}
	
	public void HandleAwardTapPointsFailed()
	{
		MonoBehaviour.print("HandleAwardTapPointsFailed");
	}
	
	public void HandleTapPointsEarned(int points)
	{
		MonoBehaviour.print("CurrencyEarned: " + points);
	}
	
	
	public void HandleGetFullScreenAdSucceeded()
	{
		MonoBehaviour.print("HandleGetFullScreenAdSucceeded");
		// Shows the ad as soon as it is fetched.
		TapjoyPlugin.ShowFullScreenAd();
		
	}
	
	public void HandleGetFullScreenAdFailed()
	{
		MonoBehaviour.print("HandleGetFullScreenAdFailed");
	}
	
	public void HandleGetDisplayAdSucceeded()
	{
		MonoBehaviour.print("HandleGetDisplayAdSucceeded");
	}
	
	public void HandleGetDisplayAdFailed()
	{
		MonoBehaviour.print("HandleGetDisplayAdFailed");
	}
	
	public void HandleVideoAdStarted()
	{
		MonoBehaviour.print("HandleVideoAdStarted");
	}
	
	public void HandleVideoAdFailed()
	{
		MonoBehaviour.print("HandleVideoAdFailed");
	}
	
	public void HandleVideoAdCompleted()
	{
		MonoBehaviour.print("HandleVideoAdCompleted");
		
	}
	
	public void HandleViewOpened(TapjoyViewType viewType)
	{
		MonoBehaviour.print("HandleViewOpened of view type " + viewType.ToString());
		
		// Pauses game audio while a Tapjoy view is open.
		AudioListener.pause = true;
	}
	
	public void HandleViewClosed(TapjoyViewType viewType)
	{
		MonoBehaviour.print("HandleViewClosed of view type " + viewType.ToString());
	
		if(levelstats.SoundOn)
		{
			AudioListener.pause = false;
		}
		// Queries the balance again after a view closes, so points earned while it was open are
		// converted right away.
		TapjoyPlugin.GetTapPoints();
	}
	
	public void HandleShowOffersFailed()
	{
		print("HandleShowOffersFailed");
	}


	public override void OnBackKey ()
	{
		base.OnBackKey ();
		// The back key on the main menu exits the application.
		Application.Quit ();
	}
}
