/*
 * Shop screen where the player spends coins to raise four powers from level 1 to level 4 and to
 * buy backup charges. Each power's level is kept in PlayerPrefs as a string such as "lvl2".
 * FirstPreUpdate reads these strings to set the level and price captions and the matching
 * GameStats flags. OnItemClicked advances a power one step when shopSkindItems.menuCoins covers
 * the price. Every purchase subtracts from menuCoins and writes the new balance to the "Coins"
 * key, and GUIUpdate shows menuCoins on the coin label. The static backUpCount is shared with
 * pausePush, which reloads it from PlayerPrefs and spends it during play.
 */
using UnityEngine;
using System.Collections;

public class PowersScreen : QuiScreen {
	QuiItem BallRollBuy;
	QuiItem SkateBuy;
	QuiItem InviBuy;
	QuiItem ScaryBuy;
	QuiItem BallRollLevel;
	QuiItem scaryscarylLevel;
	QuiItem skatelLevel;
	QuiItem InviLevel;
	QuiItem coins;
	QuiItem Back_count;
	/// <summary>
	/// Backup charges owned. It is static so pausePush can read and decrement it.
	/// pausePush.FirstPreUpdate loads it from the "backUpCount" key, and each purchase here reloads
	/// it before adding one.
	/// </summary>
	public   static int backUpCount = 0;
	/// <summary>
	/// Caches the UI items by name, then mirrors each stored power level into captions and
	/// GameStats flags. An unset key reads as "lvl1" here. This must run before OnItemClicked and
	/// GUIUpdate, which use the cached fields.
	/// </summary>
	protected override void FirstPreUpdate ()
	{
		base.FirstPreUpdate ();
		BallRollBuy = FindItem ("BallRoll_Buy");
		SkateBuy= FindItem ("Skate_Buy");
		InviBuy = FindItem ("Invi_Buy");
		ScaryBuy = FindItem ("Scary_Buy");
		BallRollLevel = FindItem ("ballroll_Txt");
		scaryscarylLevel = FindItem ("Scary_Txt");
		skatelLevel = FindItem ("Skate_Txt");
		InviLevel = FindItem ("Invi_Txt");
		Back_count = FindItem ("Back_count");
		coins = FindItem ("Coins_txt");
		// The coin label starts from the saved balance; GUIUpdate replaces it with
		// shopSkindItems.menuCoins on later updates.
		coins._Caption = PlayerPrefs.GetInt ("Coins").ToString();
		string ballROll_level = PlayerPrefs.GetString("BallRollLvl","lvl1");
		string skate_level = PlayerPrefs.GetString("SkateBoardLvl","lvl1");
		string inviLevel = PlayerPrefs.GetString ("InviLvl", "lvl1");
		string scaryLevel = PlayerPrefs.GetString ("ScaryLvl", "lvl1");
		// For each power, the buy caption shows the price of the next level, or "Max" at lvl4. A
		// stored value outside lvl1 to lvl4 matches no branch and leaves the captions and flags as
		// they were.
		if(ballROll_level == "lvl2")
		{
			Debug.Log ("lvl2");
			BallRollLevel._Caption = "Level2";
			GameStats.ballLevel2 = true;
			GameStats.ballLevel1 = false;
			BallRollBuy._Caption = "1000 coins";
		}
		else if(ballROll_level == "lvl3")
		{
			BallRollLevel._Caption = "Level3";
			GameStats.ballLevel3 = true;
			GameStats.ballLevel2 = false;
			GameStats.ballLevel1 = false;
			BallRollBuy._Caption = "2000 coins";
		}
		else if(ballROll_level == "lvl4")
		{
			BallRollLevel._Caption = "Level4";
			GameStats.ballLevel4 = true;
			GameStats.ballLevel3 = false;
			GameStats.ballLevel2 = false;
			GameStats.ballLevel1 = false;
            BallRollBuy._Caption = "Max";
		}
		else if(ballROll_level == "lvl1")
		{
			BallRollLevel._Caption = "Level1";
			GameStats.ballLevel1 = true;
			BallRollBuy._Caption = "500 coins";
		}
		
		if(skate_level == "lvl2")
		{
			skatelLevel._Caption = "Level2";
			GameStats.skateLevel2 = true;
			GameStats.skateLevel1 = false;
			SkateBuy._Caption = "1000 Coins";
		}
		else if(skate_level == "lvl3")
		{
			skatelLevel._Caption = "Level3";
			GameStats.skateLevel3 = true;
			GameStats.skateLevel2 = false;
			GameStats.skateLevel1 = false;
			SkateBuy._Caption = "2000 Coins";
		}
		else if(skate_level == "lvl4")
		{
			skatelLevel._Caption = "Level4";
			GameStats.skateLevel4 = true;
			GameStats.skateLevel1 = false;
			GameStats.skateLevel2 = false;
			GameStats.skateLevel3 = false;
			SkateBuy._Caption = "Max";
		}
		else if(skate_level == "lvl1")
		{
			skatelLevel._Caption = "Level1";
			GameStats.skateLevel1 = true;
			SkateBuy._Caption = "500 Coins";
		}
		
		
		// Invisibility prices are 1500, 2500 and 4000 coins for levels 2, 3 and 4, higher than
		// ball roll and skate.
		if(inviLevel == "lvl2")
		{
			InviLevel._Caption = "Level2";
			GameStats.inviLeve1 = false;
			GameStats.inviLevel2 = true;
			InviBuy._Caption = "2500 Coins";
		}
		else if(inviLevel == "lvl3")
		{
			InviLevel._Caption = "Level3";
			GameStats.inviLeve1 = false;
			GameStats.inviLevel2 = false;
			GameStats.inviLevel3 = true;
			InviBuy._Caption = "4000 Coins";
		}
		else if(inviLevel == "lvl4")
		{
			InviLevel._Caption = "Level4";
			GameStats.inviLeve1 = false;
			GameStats.inviLevel2 = false;
			GameStats.inviLevel3 = false;
			GameStats.inviLevel4 = true;
            InviBuy._Caption = "Max";
		}
		else if(inviLevel == "lvl1")
		{
			InviLevel._Caption = "Level1";
			GameStats.inviLeve1 = true;
			InviBuy._Caption = "1500 Coins";
		}
		
		
		// Scary prices are 2000, 3500 and 5000 coins for levels 2, 3 and 4.
		if(scaryLevel == "lvl2")
		{
			scaryscarylLevel._Caption = "Level2";
			GameStats.scaryLevel1 = false;
			GameStats.scaryLevel2 = true;
			ScaryBuy._Caption = "3500 Coins";
		}
		else if(scaryLevel == "lvl3")
		{
			scaryscarylLevel._Caption = "Level3";
			GameStats.scaryLevel1 = false;
			GameStats.scaryLevel2 = false;
			GameStats.scaryLevel3 = true;
			ScaryBuy._Caption = "5000 Coins";
		}
		else if(scaryLevel == "lvl4")
		{
			scaryscarylLevel._Caption = "Level4";
			GameStats.scaryLevel1 = false;
			GameStats.scaryLevel2 = false;
			GameStats.scaryLevel3 = false;
			GameStats.scaryLevel4 = true;
            ScaryBuy._Caption = "Max";
		}
		else if(scaryLevel == "lvl1")
		{
			scaryscarylLevel._Caption = "Level1";
			GameStats.scaryLevel1 = true;
			ScaryBuy._Caption = "2000 Coins";
		
		}
		
	}
	/// <summary>
	/// Handles a buy tap. Each tap raises a power by one level, chosen by its current stored
	/// string; if the balance is below the price, nothing changes. For example, with ball roll at
	/// "lvl2" and 1200 coins, the lvl2 branch stores "lvl3", leaves 200 coins and shows "2000
	/// coins" as the next price.
	/// </summary>
	public override void OnItemClicked (QuiItem it)
	{
		base.OnItemClicked (it);
		if(it._Name == "BallRoll_Buy")
		{
			// At "lvl4" no branch runs, so taps on a maxed power cost nothing.
			if(PlayerPrefs.GetString("BallRollLvl")!="lvl4")
			{
				// The first purchase is matched by an empty string, not "lvl1", because GetString
				// without a default returns empty for an unset key and "lvl1" is never written
				// here. Buying stores "lvl2" directly.
				if(PlayerPrefs.GetString("BallRollLvl")==string.Empty && shopSkindItems.menuCoins>=500)
				{

					PlayerPrefs.SetString("BallRollLvl","lvl2");
					GameStats.ballLevel2 = true;
					GameStats.ballLevel1 = false;
					BallRollLevel._Caption = "Level 2";
					shopSkindItems.menuCoins-=500;
					// Saving right after subtracting keeps the "Coins" key equal to menuCoins,
					// which FirstPreUpdate shows on the next visit.
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
					BallRollBuy._Caption = "1000 Coins";
					
				}
				else if(PlayerPrefs.GetString("BallRollLvl")=="lvl2" && shopSkindItems.menuCoins>=1000)
				{
					PlayerPrefs.SetString("BallRollLvl","lvl3");
					BallRollLevel._Caption = "Level 3";
					GameStats.ballLevel3 = true;
					GameStats.ballLevel2 = false;
					GameStats.ballLevel1 = false;
					shopSkindItems.menuCoins-=1000;
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
					BallRollBuy._Caption = "2000 coins";
				}
				else if(PlayerPrefs.GetString("BallRollLvl")=="lvl3" && shopSkindItems.menuCoins>=2000)
				{

					PlayerPrefs.SetString("BallRollLvl","lvl4");
					BallRollLevel._Caption = "Level 4";
					GameStats.ballLevel4 = true;
					GameStats.ballLevel3 = false;
					GameStats.ballLevel2 = false;
					GameStats.ballLevel1 = false;
                    BallRollBuy._Caption = "Max";
					shopSkindItems.menuCoins-=2000;
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
				}
			}
		}
		else if(it._Name == "Skate_Buy")
		{
			if(PlayerPrefs.GetString("SkateBoardLvl")!="lvl4")
			{
				if(PlayerPrefs.GetString("SkateBoardLvl")==string.Empty && shopSkindItems.menuCoins>=500)
				{
					PlayerPrefs.SetString("SkateBoardLvl","lvl2");
					skatelLevel._Caption = "Level 2";
					GameStats.skateLevel2 = true;
					GameStats.skateLevel1 = false;
					shopSkindItems.menuCoins-=500;
					SkateBuy._Caption = "1000 Coins";
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
				}
				else if(PlayerPrefs.GetString("SkateBoardLvl")=="lvl2" && shopSkindItems.menuCoins>=1000)
				{
					PlayerPrefs.SetString("SkateBoardLvl","lvl3");
					skatelLevel._Caption = "Level 3";
					GameStats.skateLevel3 = true;
					GameStats.skateLevel2 = false;
					GameStats.skateLevel1 = false;
					shopSkindItems.menuCoins-=1000;
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
					SkateBuy._Caption = "2000 Coins";
				}
				else if(PlayerPrefs.GetString("SkateBoardLvl")=="lvl3" && shopSkindItems.menuCoins>=2000)
				{
					PlayerPrefs.SetString("SkateBoardLvl","lvl4");
					skatelLevel._Caption = "Level 4";
					GameStats.skateLevel4 = true;
					GameStats.skateLevel3 = false;
					GameStats.skateLevel2 = false;
					GameStats.skateLevel1 = false;
					SkateBuy._Caption = "Max";
					shopSkindItems.menuCoins-=2000;
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
				}
			}
		}
		else if(it._Name == "Invi_Buy")
		{
			if(PlayerPrefs.GetString("InviLvl")!="lvl4")
			{
				if(PlayerPrefs.GetString("InviLvl")==string.Empty && shopSkindItems.menuCoins>=1500)
				{

					PlayerPrefs.SetString("InviLvl","lvl2");
					InviLevel._Caption = "Level 2";
					GameStats.inviLevel2 = true;
					GameStats.inviLeve1 = false;
					InviBuy._Caption = "2500 Coins";
					shopSkindItems.menuCoins-=1500;
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
				}
				else if(PlayerPrefs.GetString("InviLvl")=="lvl2" && shopSkindItems.menuCoins>=2500)
				{

					PlayerPrefs.SetString("InviLvl","lvl3");
					InviLevel._Caption = "Level 3";
					GameStats.inviLevel3 = true;
					GameStats.inviLevel2 = false;
					GameStats.inviLeve1 = false;
					InviBuy._Caption = "4000 Coins";
					shopSkindItems.menuCoins-=2500;
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
				}
				else if(PlayerPrefs.GetString("InviLvl")=="lvl3" && shopSkindItems.menuCoins>=4000)
				{

					PlayerPrefs.SetString("InviLvl","lvl4");
					InviLevel._Caption = "Level 4";
					GameStats.inviLevel4 = true;
					GameStats.inviLevel3 = false;
					GameStats.inviLevel2 = false;
					GameStats.inviLeve1 = false;
					InviBuy._Caption = "Max";
					shopSkindItems.menuCoins-=4000;
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
				}
			}
		}
		else if(it._Name == "Scary_Buy")
		{
			if(PlayerPrefs.GetString("ScaryLvl")!="lvl4")
			{
				if(PlayerPrefs.GetString("ScaryLvl")==string.Empty && shopSkindItems.menuCoins>=2000)
				{

					PlayerPrefs.SetString("ScaryLvl","lvl2");
					scaryscarylLevel._Caption = "Level 2";
					GameStats.scaryLevel2 = true;
					GameStats.scaryLevel1 = false;
					shopSkindItems.menuCoins-=2000;
					ScaryBuy._Caption = "3500 Coins";
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
				}
				else if(PlayerPrefs.GetString("ScaryLvl")=="lvl2" && shopSkindItems.menuCoins>=3500)
				{

					PlayerPrefs.SetString("ScaryLvl","lvl3");
					scaryscarylLevel._Caption = "Level 3";
					GameStats.scaryLevel3 = true;
					GameStats.scaryLevel2 = false;
					GameStats.scaryLevel1 = false;
					shopSkindItems.menuCoins-=3500;
					ScaryBuy._Caption = "5000 Coins";
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
				}
				else if(PlayerPrefs.GetString("ScaryLvl")=="lvl3" && shopSkindItems.menuCoins>=5000)
				{

					PlayerPrefs.SetString("ScaryLvl","lvl4");
					scaryscarylLevel._Caption = "Level 4";
					GameStats.scaryLevel4 = true;
					GameStats.scaryLevel3 = false;
					GameStats.scaryLevel2 = false;
					GameStats.scaryLevel1 = false;
					ScaryBuy._Caption = "Max";
					shopSkindItems.menuCoins-=5000;
					PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
				}
			}
		}
		else if(it._Name == "Back_Buy" &&shopSkindItems.menuCoins >= 1000 )
		{
				it._Caption = "Bought";
				// The stored count is reloaded before incrementing, so the saved value is the base
				// rather than the static.
				backUpCount = PlayerPrefs.GetInt("backUpCount");
				backUpCount++;
				PlayerPrefs.SetInt ("backUpCount",backUpCount);
			Debug.Log(PlayerPrefs.GetInt("backUpCount"));
				// Shows "Bought" for one second; the coroutine then restores the price caption.
				StartCoroutine(caption(it));
				shopSkindItems.menuCoins-=1000;
				PlayerPrefs.SetInt("Coins",shopSkindItems.menuCoins);
				
		}
	}
	/// <summary>
	/// WaitForSeconds counts scaled time, so the caption resets one second of game time after the
	/// purchase.
	/// </summary>
	IEnumerator caption(QuiItem it)
	{
		yield return new WaitForSeconds(1.0f);
		it._Caption = "1000 Coins";
	}
	public override void GUIUpdate ()
	{
		base.GUIUpdate ();
		// At zero the count label keeps whatever caption it already had; otherwise it shows, for
		// example, "x 3".
		if(backUpCount > 0)
		{
			Back_count._Caption = "x "+backUpCount;
		}
			// Refreshes the coin label on each update, so purchases and coins added elsewhere,
			// such as menuScreen's Tapjoy credits, appear without reopening the screen.
			coins._Caption = shopSkindItems.menuCoins.ToString();
	}
}
