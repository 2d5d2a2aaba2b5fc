using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityPlayer;
using Xunit;

/// <summary>
/// The menu scenes as a player meets them: Host.Boot("MainMenu"), taps on the crates and on what the
/// screens draw, and what the screens, PlayerPrefs and the scene then show. Script exceptions fail a test.
/// </summary>
public class MenuTests : IDisposable
{
	readonly StringWriter log = new StringWriter();

	/// <summary>A fresh start of the app: engine, plugins, the shop's static unlock flags and the run's
	/// state manager instance (none until a scene makes one).</summary>
	public MenuTests()
	{
		Runtime.Reset();
		Runtime.LogWriter = log;
		TapjoyPlugin.Reset();
		FacebookAndroid.Reset();
		FacebookAndroid.dataFile = "";
		TwitterAndroid.Reset();
		UIButton.Clear();
		foreach (FieldInfo f in typeof(shopScreen).GetFields(BindingFlags.Public | BindingFlags.Static))
			f.SetValue(null, f.FieldType == typeof(bool) ? (object)false : null);
		typeof(PlayerStateManager).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public void Dispose()
	{
		Runtime.LogWriter = null;
		FacebookAndroid.dataFile = null;
		Assert.DoesNotContain("Exception in", log.ToString());
	}

	static QuiScreen Screen(string name)
	{
		return QuiManager.pInstance.FindScreen(name);
	}

	/// <summary>The first control drawn with that caption (after the one captioned `after`).</summary>
	static GUI.Record Drawn(string caption, string after = null)
	{
		int from = 0;
		if (after != null)
		{
			from = GUI.Drawn.FindIndex(r => r.Caption == after) + 1;
			Assert.True(from > 0, "nothing drawn as \"" + after + "\"");
		}
		GUI.Record found = GUI.Drawn.Skip(from).FirstOrDefault(r => r.Caption == caption);
		Assert.True(found != null, "nothing drawn as \"" + caption + "\"");
		return found;
	}

	/// <summary>Taps the middle of a drawn control, then runs a frame so the next screen is drawn.</summary>
	static void Tap(string caption, string after = null)
	{
		Rect p = Drawn(caption, after).Pixels;
		Host.Tap(p.x + p.width / 2, p.y + p.height / 2);
		Runtime.Step();
	}

	static GameObject Crate(string name)
	{
		return Runtime.AllObjects().First(o => o.name == name);
	}

	/// <summary>Taps a 3D menu crate where the main camera shows it.</summary>
	static void TapCrate(string name)
	{
		Vector3 p = Camera.mainCamera.WorldToScreenPoint(Crate(name).transform.position);
		Host.Tap(p.x, UnityEngine.Screen.height - p.y);
	}

	static void OpenByCrate(string crate, string screen)
	{
		TapCrate(crate);
		Runtime.Run(1.5f);
		Assert.True(QuiManager.pInstance.IsScreenActive(screen));
	}

	[Fact]
	public void TappingADecorationLeavesTheCratesAnswering()
	{
		Host.Boot();
		Build.Box(Crate("crane"), 2, 2, 2);
		TapCrate("crane");
		Runtime.Run(1.5f);
		Assert.True(QuiManager.pInstance.IsScreenActive("Menu"));
		OpenByCrate("shop", "Shop");
	}

	[Fact]
	public void TappingTheShopCrateOpensTheShopAfterItsShake()
	{
		Host.Boot();
		TapCrate("shop");
		Assert.True(Crate("shop").GetComponent<shakeCrate>().shakeCrates);
		Runtime.Run(1f);
		Assert.NotEqual(0f, Crate("shop").transform.localRotation.eulerAngles.z);
		Assert.True(QuiManager.pInstance.IsScreenActive("Menu"));

		Runtime.Run(0.5f);
		Assert.True(QuiManager.pInstance.IsScreenActive("Shop"));
		Assert.False(Crate("shop").GetComponent<shakeCrate>().shakeCrates);
		Drawn("Skin shop");

		// Back returns to the crates with the camera on again.
		Tap("Back");
		Assert.True(QuiManager.pInstance.IsScreenActive("Menu"));
		Assert.NotNull(Camera.mainCamera);
	}

	[Theory]
	[InlineData(1000, true)]
	[InlineData(999, false)]
	public void AnElephantSetCosts1000Coins(int coins, bool bought)
	{
		PlayerPrefs.SetInt("Coins", coins);
		Host.Boot();
		OpenByCrate("shop", "Shop");
		Tap("1000 Coins");

		Assert.Equal(bought ? "Selected" : "1000 Coins", Screen("Shop").FindItem("Buy1Btn")._Caption);
		Assert.Equal("1000 Coins", Screen("Shop").FindItem("Buy2Btn")._Caption);
		Assert.Equal(bought ? "True" : "", PlayerPrefs.GetString("ElephantSet1"));
		Assert.Equal(bought ? "set1" : "", PlayerPrefs.GetString("ElephantSelectedSet"));
		Assert.Equal(bought ? 0 : 999, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(bought ? "0" : "999", Screen("Shop").FindItem("Coins_txt")._Caption);
		if (bought)
			Assert.True(ElephantControl.set1 && !ElephantControl.set2);
	}

	[Fact]
	public void BuyingAndSelectingAnAnimal()
	{
		PlayerPrefs.SetInt("Coins", 5000);
		Host.Boot();
		OpenByCrate("CharacterSelection", "CharacterSelection");
		Assert.Equal("Selected", Drawn("Selected", "Tiger").Caption);

		Tap("Buy", "Rhino");
		Assert.Equal("Selected", Screen("CharacterSelection").FindItem("RhinoCharBuy")._Caption);
		Assert.Equal("Select", Screen("CharacterSelection").FindItem("TigerCharBuy")._Caption);
		Assert.Equal("True", PlayerPrefs.GetString("RhinoBought"));
		Assert.Equal("Rhino", PlayerPrefs.GetString("CharacterSelected"));
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));

		Tap("Select", "Tiger");
		Assert.Equal("Selected", Screen("CharacterSelection").FindItem("TigerCharBuy")._Caption);
		Assert.Equal("Select", Screen("CharacterSelection").FindItem("RhinoCharBuy")._Caption);
		Assert.Equal("Tiger", PlayerPrefs.GetString("CharacterSelected"));
	}

	[Fact]
	public void UpgradingAPowerUp()
	{
		PlayerPrefs.SetInt("Coins", 600);
		Host.Boot();
		Tap("Power-ups");
		Assert.Equal("Level1", Drawn("Level1", "Ball roll").Caption);

		Tap("500 coins");
		Assert.Equal("Level 2", Screen("PowerUps").FindItem("ballroll_Txt")._Caption);
		Assert.Equal("1000 Coins", Screen("PowerUps").FindItem("BallRoll_Buy")._Caption);
		Assert.Equal("lvl2", PlayerPrefs.GetString("BallRollLvl"));
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		Drawn("100");
		Assert.True(GameStats.ballLevel2 && !GameStats.ballLevel1);
	}

	[Fact]
	public void TheSettingsSoundToggle()
	{
		Host.Boot();
		OpenByCrate("settings", "Settings");
		var settings = (Qui_Settings)Screen("Settings");
		GUISkin skin = settings.FindItem("soundCheckBox")._skin;

		Tap("On/Off");
		Assert.True(AudioListener.pause);
		Assert.Same(settings.checkBoxOff, skin.button.normal.background);
		Tap("On/Off");
		Assert.False(AudioListener.pause);
		Assert.Same(settings.checkBoxOn, skin.button.normal.background);
	}

	[Fact]
	public void TheCoinStoreBuysNothingAndFreeCoinsOpensTheOfferWall()
	{
		PlayerPrefs.SetInt("Coins", 250);
		Host.Boot();
		Tap("Get coins");
		foreach (string wallet in new[] { "Coin wallet", "Super wallet", "Mega wallet", "Ultra wallet", "Ultimate wallet" })
			Tap(wallet);
		Assert.Equal("coin_ultimate_wallet", GameStats.item_to_purchase);
		Runtime.Run(0.5f);
		Assert.Equal(250, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(250, shopSkindItems.menuCoins);

		Assert.False(AudioListener.pause);
		Tap("Free coins");
		// The wall opened (its handler pauses the audio), closed, and the 0 points it paid came in.
		Assert.True(AudioListener.pause);
		Runtime.Run(0.5f);
		Assert.Equal(250, PlayerPrefs.GetInt("Coins"));
	}

	/// <summary>Signs in to the leaderboard with these friends (from a temporary file, since posting
	/// a score writes into it) and refreshes it; the session may close once the pictures are asked for.</summary>
	void OpenLeaderboard(string friends, bool logoutAtPictures = false)
	{
		string data = Path.Combine(Path.GetTempPath(), "menutests-friends-" + Guid.NewGuid() + ".json");
		File.WriteAllText(data, friends);
		try
		{
			FacebookAndroid.dataFile = data;
			Host.Boot();
			Tap("Leaderboard");
			Tap("Connect");      // signs in
			Tap("Connect");      // grants publishing
			Tap("Refresh");
			for (int i = 0; logoutAtPictures && i < 60 && !log.ToString().Contains("MOVING TO PIC"); i++)
				Runtime.Step();
			if (logoutAtPictures)
				FacebookAndroid.logout();
			Runtime.Run(1f);
		}
		finally
		{
			File.Delete(data);
		}
	}

	/// <summary>Cid has no score for this app and Dee a score of 0: neither is on the board. Pictures
	/// that fail to load (the session closed) show the default one.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheLeaderboardListsFriendsByScore(bool logoutAtPictures)
	{
		PlayerPrefs.SetInt("HighScore", 150);
		OpenLeaderboard(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", "friends.json")), logoutAtPictures);

		string[] names = { "Bob", "Me", "Ann" }, scores = { "300", "150", "90" };
		Assert.Equal(names, GUI.Drawn.Where(r => r.Kind == "Label" && (names.Contains(r.Caption) || r.Caption == "Cid" || r.Caption == "Dee"))
			.Select(r => r.Caption));
		for (int i = 0; i < names.Length; i++)
		{
			Assert.Equal(scores[i], Drawn(scores[i], names[i]).Caption);
			Assert.Equal(names[i], Drawn(names[i], (i + 1).ToString()).Caption);
		}
		Assert.DoesNotContain(GUI.Drawn, r => r.Caption == "Connect" || r.Caption == "Loading...");
	}

	[Fact]
	public void AFullLeaderboardShowsItsFirstPage()
	{
		// Eleven friends and the player: twelve entries for ten rows.
		OpenLeaderboard("{\"me\": {\"id\": \"1\", \"name\": \"Me\"}, \"friends\": [" + string.Join(",", Enumerable.Range(2, 11)
			.Select(i => "{\"id\": \"" + i + "\", \"name\": \"F" + i + "\", \"scores\": {\"YOUR_FACEBOOK_APP_ID\": " + i * 10 + "}}")) + "]}");

		Assert.Equal("F12", Drawn("F12", "1").Caption);
		QuiItem[] rows = Screen("LeaderBoard")._UiItems.Where(i => i._Type == QuiType.LeaderBoardTemplate && i._Visibility).ToArray();
		Assert.Equal(10, rows.Length);
		Assert.Equal(new[] { "10", "F3", "30" }, new[] { rows[9]._Caption, rows[9]._Name, rows[9]._highscore });
	}

	[Fact]
	public void TheLeaderboardWithoutAUserShowsTheConnectButton()
	{
		Host.Boot();
		Tap("Leaderboard");
		Tap("Connect");
		Assert.False(FacebookAndroid.isSessionValid());
		Drawn("Connect");
		Assert.DoesNotContain(GUI.Drawn, r => r.Kind == "Label" && r.Caption == "1");
	}

	[Fact]
	public void TheAchievementsScreenEnablesOnlyUnlockedEntries()
	{
		PlayerPrefs.SetString("Achievment2", "Unlocked");
		PlayerPrefs.SetString("Achievment10", "Unlocked");
		PlayerPrefs.SetString("Achievment19", "Unlocked");
		PlayerPrefs.SetString("Achievment5", "Locked");
		Host.Boot();
		Tap("Achievements");
		Runtime.Step();
		for (int n = 1; n <= 19; n++)
			Assert.Equal(n == 2 || n == 10 || n == 19, Screen("Achievements").FindItem("Achievment" + n)._Enable);
		// A swipe up over the list scrolls it 150 pixels: the tenth entry comes into the view (y 130 to 470).
		Host.Swipe("up");
		Assert.Contains(GUI.Drawn, r => r.Caption == "Unlocked" && r.Enabled && r.Pixels == new Rect(480, 385, 200, 40));
	}

	[Fact]
	public void TheIntroMenuShowsItsPlayButtonOnlyWhileShown()
	{
		Host.Boot("Intro");
		Runtime.Run(1f);
		Func<int> playButtons = () => UIButton.visibleButtons.Count(b => b.filename == "cutsceneplay1.png");
		Assert.Equal(1, playButtons());
		quimanage.pInstance.SwitchScreen("menu");
		Assert.Equal(0, playButtons());
		quimanage.pInstance.SwitchScreen("MainMenu");
		Assert.Equal(1, playButtons());
	}

	[Fact]
	public void PlayInTheCutsceneLoadsTheLoadingSceneThenTheGame()
	{
		Host.Boot();
		OpenByCrate("play", "cutscene");
		Runtime.Step();
		Assert.Contains(GUI.Drawn, r => r.Kind == "Label" && r.Caption.StartsWith("Not so long ago"));

		Rect play = Drawn("Play").Pixels;
		Host.Tap(play.x + 5, play.y + 5);
		Assert.Equal("loadingScreenMain", Application.loadedLevelName);
		Assert.Single(GameObject.FindGameObjectsWithTag("LoadingBar"));

		log.GetStringBuilder().Clear();      // the run's own scripts are GameTests' business
		Runtime.Step();
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Single(GameObject.FindGameObjectsWithTag("LoadingBar"));
		log.GetStringBuilder().Clear();
	}
}
