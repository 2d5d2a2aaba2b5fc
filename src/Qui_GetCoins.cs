/*
 * A QuiScreen that starts in-app purchase queries, opens an offer wall and turns spent offer
 * points into coins. FirstPreUpdate caches the buy items and initialises GoogleIAB. OnEnter
 * subscribes the handlers to the TapjoyPlugin events, and OnDisable unsubscribes them. A buy click
 * records its SKU in GameStats.item_to_purchase and asks GoogleIAB to query the inventory. When an
 * offer view closes, the screen requests the point balance, spends it, and adds the spent points
 * to shopSkindItems.menuCoins, saving them under the Coins key.
 */
using UnityEngine;
using System;

public class Qui_GetCoins : QuiScreen {
	
	
	QuiItem back;
	QuiItem coinValetBuy;
	QuiItem coinSuperValetBuy;
	QuiItem coinMegaValetBuy;
	QuiItem coinUltraValetBuy;
	QuiItem coinUltimateValet;

	
	protected override void FirstPreUpdate()
	{
		base.FirstPreUpdate ();

		back = FindItem ("back");
		coinValetBuy = FindItem ("buy1");
		coinSuperValetBuy = FindItem ("buy2");
		coinMegaValetBuy = FindItem ("buy3");
		coinUltraValetBuy = FindItem ("buy4");
		coinUltimateValet = FindItem ("buy5");

		GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
	}

	/// <summary>
	/// Handlers are added when the screen is entered rather than in Awake. OnDisable, run when the
	/// component or its object is disabled, removes them.
	/// </summary>
	public override void OnEnter()
	{
		print("Awaking and adding Tapjoy Events");
		TapjoyPlugin.connectCallSucceeded  += HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed  += HandleTapjoyConnectFailed;
		TapjoyPlugin.getTapPointsSucceeded  += HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed  += HandleGetTapPointsFailed;
		TapjoyPlugin.spendTapPointsSucceeded  += HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed  += HandleSpendTapPointsFailed;
		TapjoyPlugin.awardTapPointsSucceeded  += HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed  += HandleAwardTapPointsFailed;
		TapjoyPlugin.tapPointsEarned  += HandleTapPointsEarned;
		TapjoyPlugin.getFullScreenAdSucceeded  += HandleGetFullScreenAdSucceeded;
		TapjoyPlugin.getFullScreenAdFailed  += HandleGetFullScreenAdFailed;
		TapjoyPlugin.getDisplayAdSucceeded  += HandleGetDisplayAdSucceeded;
		TapjoyPlugin.getDisplayAdFailed  += HandleGetDisplayAdFailed;
		TapjoyPlugin.videoAdStarted  += HandleVideoAdStarted;
		TapjoyPlugin.videoAdFailed  += HandleVideoAdFailed;
		TapjoyPlugin.videoAdCompleted  += HandleVideoAdCompleted;
		TapjoyPlugin.viewOpened  += HandleViewOpened;
		TapjoyPlugin.viewClosed  += HandleViewClosed;
		TapjoyPlugin.showOffersFailed  += HandleShowOffersFailed;	
	}

	void OnDisable()
	{
		print("Disabling and removing Tapjoy Events");
		TapjoyPlugin.connectCallSucceeded  -= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed  -= HandleTapjoyConnectFailed;
		TapjoyPlugin.getTapPointsSucceeded  -= HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed  -= HandleGetTapPointsFailed;
		TapjoyPlugin.spendTapPointsSucceeded  -= HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed  -= HandleSpendTapPointsFailed;
		TapjoyPlugin.awardTapPointsSucceeded  -= HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed  -= HandleAwardTapPointsFailed;
		TapjoyPlugin.tapPointsEarned  -= HandleTapPointsEarned;
		TapjoyPlugin.getFullScreenAdSucceeded  -= HandleGetFullScreenAdSucceeded;
		TapjoyPlugin.getFullScreenAdFailed  -= HandleGetFullScreenAdFailed;
		TapjoyPlugin.getDisplayAdSucceeded  -= HandleGetDisplayAdSucceeded;
		TapjoyPlugin.getDisplayAdFailed  -= HandleGetDisplayAdFailed;
		TapjoyPlugin.videoAdStarted  -= HandleVideoAdStarted;
		TapjoyPlugin.videoAdFailed  -= HandleVideoAdFailed;
		TapjoyPlugin.videoAdCompleted  -= HandleVideoAdCompleted;
		TapjoyPlugin.viewOpened  -= HandleViewOpened;
		TapjoyPlugin.viewClosed  -= HandleViewClosed;
		TapjoyPlugin.showOffersFailed  -= HandleShowOffersFailed;	
	}

	public override void OnBackKey()
	{
		base.OnBackKey ();
		ProcessEvents(back);
	}
	
	public override void OnItemClicked(QuiItem it)
	{
		base.OnItemClicked (it);

		// With no network, NoInternetScreen is pushed with PushScreenA, and the name checks below
		// still run for the same click.
		if (Application.internetReachability ==  NetworkReachability.NotReachable)
		{
			QuiManager.pInstance.PushScreenA("NoInternetScreen");
		}

		
		if(it._Name == "buy1")
		{
			// buy1 queries only its own SKU, while buy2 to buy5 each query all five wallet SKUs.
			// Each branch records its own SKU as the item to purchase.
			string[] skus = new string[] { "coin_wallet" };
			GoogleIAB.queryInventory( skus );
			GameStats.item_to_purchase = "coin_wallet";
			
		}
		if(it._Name == "buy2")
		{
			string[] skus = new string[] { "coin_wallet" , "coin_super_wallet", "coin_mega_wallet" ,"coin_ultra_wallet","coin_ultimate_wallet" };
			GoogleIAB.queryInventory( skus );
			GameStats.item_to_purchase = "coin_super_wallet";
			
			
		}
		if(it._Name == "buy3")
		{
			string[] skus = new string[] { "coin_wallet" , "coin_super_wallet", "coin_mega_wallet" ,"coin_ultra_wallet","coin_ultimate_wallet" };
			GoogleIAB.queryInventory( skus );
			GameStats.item_to_purchase = "coin_mega_wallet";
			
			
		}
		if(it._Name == "buy4")
		{
			string[] skus = new string[] { "coin_wallet" , "coin_super_wallet", "coin_mega_wallet" ,"coin_ultra_wallet","coin_ultimate_wallet" };
			GoogleIAB.queryInventory( skus );
			GameStats.item_to_purchase = "coin_ultra_wallet";
			
			
		}
		if(it._Name == "buy5")
		{
			string[] skus = new string[] { "coin_wallet" , "coin_super_wallet", "coin_mega_wallet" ,"coin_ultra_wallet","coin_ultimate_wallet" };
			GoogleIAB.queryInventory( skus );
			GameStats.item_to_purchase = "coin_ultimate_wallet";
			Debug.Log(System.DateTime.Now.TimeOfDay);
		}
		// Opens the offer wall; points earned there are collected when HandleViewClosed runs.
		if(it._Name == "freecoins")
		{
			TapjoyPlugin.ShowOffers();
		}
		
	}


	/// <summary>
	/// This handler and the others that only print log the callback and change no state.
	/// </summary>
	public void HandleTapjoyConnectSuccess()
	{
		print("HandleTapjoyConnectSuccess");
	
	} 
	
	public void HandleTapjoyConnectFailed()
	{
		print("HandleTapjoyConnectFailed");
		
	} 
	
	/// <summary>
	/// Spends the amount from TapjoyPlugin.QueryTapPoints rather than the points argument. Coins
	/// are credited later, in HandleSpendTapPointsSucceeded.
	/// </summary>
	void HandleGetTapPointsSucceeded (int points)
	{ 
		print("HandleGetTapPointsSucceeded: " + points);
		int currencyEarned = TapjoyPlugin.QueryTapPoints();
		TapjoyPlugin.SpendTapPoints(currencyEarned);
	}
	
	public void HandleGetTapPointsFailed()
	{
		print("HandleGetTapPointsFailed");
	
	} 
	
	 /// <summary>
	 /// Adds the spent points to the in-memory coin count and writes the total under Coins.
	 /// Example: 120 coins plus 30 spent points stores 150.
	 /// </summary>
	 public void HandleSpendTapPointsSucceeded(int points)
		{ 
		print("HandleSpendTapPointsSucceeded: " + points);
		 shopSkindItems.menuCoins+=points;
		 PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
		} 
		
		public void HandleSpendTapPointsFailed ()
		{
			print("HandleSpendTapPointsFailed");
			
		} 
		
		public void HandleAwardTapPointsSucceeded()
		{
			print("HandleAwardTapPointsSucceeded");
			
		} 
		
		public void HandleAwardTapPointsFailed()
		{
			print("HandleAwardTapPointsFailed");
			
		} 
		
		public void HandleTapPointsEarned(int points)
		{ 
			print("CurrencyEarned: " + points); 
			
		} 
		
		public void HandleGetFullScreenAdSucceeded()
		{
			print("HandleGetFullScreenAdSucceeded");
		}
		
		public void HandleGetFullScreenAdFailed()
		{
			print("HandleGetFullScreenAdFailed");
		}
		
		public void HandleGetDisplayAdSucceeded()
		{
			print("HandleGetDisplayAdSucceeded");
			
		} 
		
		public void HandleGetDisplayAdFailed()
		{
			print("HandleGetDisplayAdFailed");
			
		}
		
		public void HandleVideoAdStarted()
		{
			print("HandleVideoAdStarted");
			
		} 
		
		public void HandleVideoAdFailed()
		{
			print("HandleVideoAdFailed"); 
			
		} 
		
		public void HandleVideoAdCompleted()
		{
			print("HandleVideoAdCompleted"); 
			
		} 
		
		public void HandleViewOpened(TapjoyViewType viewType)
		{ 
			print("HandleViewOpened of view type " + viewType.ToString()); 
		// Audio stays paused while an offer view is open.
		AudioListener.pause=true;
			
		} 
		
		public void HandleViewClosed(TapjoyViewType viewType)
		{ 
			print("HandleViewClosed of view type " + viewType.ToString());
		// Audio resumes only if levelstats.SoundOn is set. GetTapPoints then requests the balance:
		// its success handler spends it, and the spend success handler credits the coins.
		if(levelstats.SoundOn)
			AudioListener.pause=false;

				TapjoyPlugin.GetTapPoints();

		} 
		
		public void HandleShowOffersFailed()
		{
		
			print("HandleShowOffersFailed");
			
} 

}
