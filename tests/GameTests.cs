using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityPlayer;
using Xunit;

/// <summary>The run, played through the Player's Game scene.</summary>
public class GameTests
{
	/// <summary>
	/// Boots the Game scene on an empty save; the tutorial lessons count as done unless asked, so
	/// they do not freeze the run.
	/// </summary>
	static Transform Boot(bool tutorialDone = true, Action save = null)
	{
		// The lesson prefs and the save callback run after the reset and before Host.Boot, so the
		// scene's scripts find them when they start.
		Runtime.Reset();
		if (tutorialDone)
			foreach (string lesson in new[] { "laneBool", "dartBool", "tapBool" })
				PlayerPrefs.SetString(lesson, "True");
		if (save != null)
			save();
		Host.Boot("Game");
		return Runner;
	}

	/// <summary>The animal characterSelection shows.</summary>
	static Transform Runner { get { return GameObject.FindGameObjectWithTag("Player").transform; } }

	/// <summary>
	/// Read fresh on each call, so it gives the state after the latest step, or right after an
	/// input that changed it.
	/// </summary>
	static ePlayerState State { get { return PlayerStateManager.pInstance.GameState; } }

	static bool Active(string screen) { return QuiManager.pInstance.IsScreenActive(screen); }

	/// <summary>
	/// Steps at most seconds × 30 frames, so it assumes 30 steps a second: 7 seconds allows up to
	/// 210 steps. It stops early once done is true, then asserts done, so a timeout fails the test.
	/// </summary>
	static void RunUntil(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 30 && !done(); i++)
			Runtime.Step();
		Assert.True(done());
	}

	/// <summary>Taps the centre of the control drawn with that caption.</summary>
	static void Tap(string caption)
	{
		// Takes the first record with that caption from the last drawn frame; the NotNull assert
		// fails the test if no such control was drawn.
		GUI.Record r = GUI.Drawn.Find(d => d.Caption == caption);
		Assert.NotNull(r);
		Host.Tap(r.Pixels.x + r.Pixels.width / 2, r.Pixels.y + r.Pixels.height / 2);
	}

	static bool Drawn(string caption) { return GUI.Drawn.Exists(d => d.Caption == caption); }

	[Theory]
	[InlineData("Tiger")]
	[InlineData("Elephant")]
	[InlineData("Rhino")]
	[InlineData("AfricanElephant")]
	[InlineData("Hippo")]
	[InlineData("Ostrich")]
	[InlineData("Fox")]
	public void RunningForwardRaisesMetersAndScore(string animal)
	{
		// The saved choice must decide which animal runs, and the runner's object name must equal
		// it.
		Transform runner = Boot(save: () => PlayerPrefs.SetString("CharacterSelected", animal));
		Assert.Equal(animal, runner.name);
		float z = runner.position.z;
		Runtime.Run(2);
		// 8 units a second; the score is twice the distance of the frame before.
		Assert.InRange(runner.position.z - z, 15.5f, 16.5f);
		Assert.Equal(16f, levelstats.meters);
		// With 30 steps a second, the frame before is at about 16 − 0.27 = 15.73, and twice that
		// is about 31.5, within 31 to 32.
		Assert.InRange(levelstats.score, 31, 32);
		// The HUD shows the score (the frame after).
		float score = levelstats.score;
		Runtime.Step();
		Assert.True(Drawn(score.ToString()));
		Assert.Equal(ePlayerState.Normal, State);
	}

	[Fact]
	public void SwipeMovesTheRunnerToTheOtherLane()
	{
		Transform runner = Boot();
		Host.Swipe("right");
		Runtime.Run(0.5f);
		// The range 1.2 to 1.5 lets the sideways move still be short of the lane centre at 1.5
		// after half a second.
		Assert.InRange(runner.position.x, 1.2f, 1.5f);
		// Both flags are checked, so exactly one lane is marked.
		Assert.True(PlayerManager.rightPath && !PlayerManager.leftPath);
		Host.Swipe("left");
		Runtime.Run(0.5f);
		Assert.InRange(runner.position.x, -1.5f, -1.2f);
		Assert.True(PlayerManager.leftPath && !PlayerManager.rightPath);
	}

	[Fact]
	public void TurningAtAJunctionSpawnsTheNextSectionAndTurnsTheRunner()
	{
		Transform runner = Boot();
		GameObject first = PhaseManager.PrefabPhase;
		// The next section is fixed by randomPhase before the turn, so the section spawned at the
		// junction must carry its tag.
		GameObject next = runner.GetComponent<PhaseManager>().Phases[PhaseManager.randomPhase];
		RunUntil(() => PlayerManager.EnableToRotate, 7);
		Host.Swipe("left");
		// Read straight after the swipe, with no step, so the section must be spawned while the
		// swipe is handled.
		GameObject spawned = PhaseManager.PrefabPhase;
		Assert.NotEqual(first, spawned);
		Assert.Equal(next.tag, spawned.tag);
		// At the junction (z 60), heading the way the runner turns.
		Assert.Equal(60, spawned.transform.position.z, 1);
		// A yaw of 270 degrees faces −x, so the runner turned left; the x below −6 confirms it
		// then ran that way.
		Assert.Equal(270, spawned.transform.eulerAngles.y, 1);
		Runtime.Run(2.5f);
		Assert.Equal(270, runner.eulerAngles.y, 1);
		Assert.True(runner.position.x < -6);
		Assert.InRange(runner.position.z, 57, 63);
		// Its "destroy" trigger removed the first section.
		Assert.True(first == null);
		Assert.Equal(ePlayerState.Normal, State);
	}

	[Fact]
	public void JumpClearsACrate()
	{
		Transform runner = Boot();
		Host.Swipe("right");
		RunUntil(() => runner.position.z >= 21, 4);
		Host.Jump();
		// Checked with no step after Jump, so the jump must lift the runner at once.
		Assert.True(runner.position.y > 0.1f);
		Assert.Equal(ePlayerState.jump, State);
		Runtime.Run(1);
		// One second at 8 units a second from z 21 or more takes the runner past z 26 without a
		// crash, and it lands again at y 0.
		Assert.True(runner.position.z > 26);
		Assert.Equal(0, runner.position.y, 2);
		Assert.Equal(ePlayerState.Normal, State);
	}

	[Fact]
	public void ACoinTriggerCountsACoin()
	{
		Boot();
		int coins = GameObject.FindGameObjectsWithTag("coins").Length;
		// Waits up to 2 seconds for one coin object to leave the scene, which marks the pickup.
		RunUntil(() => GameObject.FindGameObjectsWithTag("coins").Length < coins, 2);
		Assert.Equal(1, levelstats.Coins);
		Assert.Equal(coins - 1, GameObject.FindGameObjectsWithTag("coins").Length);
		Runtime.Step();
		// The HUD draws the new coin count of 1 on the next frame.
		Assert.True(Drawn("1"));
	}

	[Fact]
	public void HittingACrateEndsTheRunAndGameOverSavesCoinsAndHighScore()
	{
		// Saved coins start at 100, so the game over total must be 100 plus the coins from this
		// run.
		Boot(save: () => PlayerPrefs.SetInt("Coins", 100));
		Runtime.Run(1.3f);
		Host.Swipe("right");
		RunUntil(() => State == ePlayerState.Collisions, 3);
		int coins = levelstats.Coins;
		float score = levelstats.score;
		Assert.True(coins > 0);
		// The pause push screen must be up 1.8 seconds after the crash, and the game over screen
		// must have replaced it by 2.2 seconds.
		Runtime.Run(1.8f);
		Assert.True(Active("pausePush"));
		Runtime.Run(0.4f);
		Assert.True(Active("GameOver") && !Active("pausePush"));
		Assert.Equal(100 + coins, PlayerPrefs.GetInt("Coins"));
		// The high score is saved as the integer part of the score: 31.9 is saved as 31.
		Assert.Equal((int)score, PlayerPrefs.GetInt("HighScore"));
		Assert.True(Drawn((100 + coins).ToString()));
	}

	[Theory]
	[InlineData("ballroll")]
	[InlineData("scaryscary")]
	[InlineData("skateboard")]
	[InlineData("invisible")]
	public void APowerUpStartsAndEnds(string power)
	{
		Transform runner = Boot();
		// The invisibility timer is static and only zeroed when an invisibility ends; a new app
		// starts it at 0.
		InvisibleModeScript.tempTimer = 0;
		PlacePickup(runner, power);
		// Maps each power to its static on flag and to the player state expected while it lasts.
		Func<bool> on = () => power == "ballroll" ? GameStats.ballRollbool : power == "scaryscary" ? GameStats.ScaryAutoRotate
			: power == "skateboard" ? GameStats.skatebool : GameStats.invisibleOn;
		ePlayerState state = power == "ballroll" ? ePlayerState.Roll : power == "scaryscary" ? ePlayerState.scary
			: power == "skateboard" ? ePlayerState.SkateBoard : ePlayerState.Invisible;
		RunUntil(on, 1);
		// One more frame so the state manager has taken up the power.
		Runtime.Step();
		Assert.Equal(state, State);
		// The pickup was consumed, so no object with the power's tag remains.
		Assert.Empty(GameObject.FindGameObjectsWithTag(power));
		// Each power lasts powerTime seconds; invisibility blinks two more.
		Runtime.Run(levelstats.powerTime - 0.5f);
		Assert.True(on());
		RunUntil(() => !on(), 3);
		Assert.Equal(ePlayerState.Normal, State);
	}

	/// <summary>Puts a power-up pickup on the track 3 units ahead of the runner.</summary>
	static void PlacePickup(Transform runner, string power)
	{
		// Looks up the pickup prefab by tag in the runner's VehicleSpawnScript.powers; a tag with
		// no match gives null.
		GameObject pickup = Array.Find(runner.GetComponent<VehicleSpawnScript>().powers, p => p.tag == power);
		// runner.forward × 3 puts it ahead in whatever direction the runner faces, not only along
		// +z.
		UnityEngine.Object.Instantiate(pickup, runner.position + runner.forward * 3, Quaternion.identity);
	}

	[Theory]
	[InlineData("ballroll", ePlayerState.Roll)]
	[InlineData("skateboard", ePlayerState.Collisions)]
	public void ARollingRunnerPassesUnderASlideObstacleAndASkaterCrashes(string power, ePlayerState after)
	{
		Transform runner = Boot();
		PlacePickup(runner, power);
		// Either flag is accepted, since the theory covers both powers.
		RunUntil(() => GameStats.ballRollbool || GameStats.skatebool, 1);
		GameObject bar = Build.Obj("bar", null, "slideobstacle", 0, 1.2f, runner.position.z + 4);
		Build.Box(bar, 6, 1.3f, 1);
		// Ends once the runner is 2 units past the bar or has crashed. A rolling runner must still
		// be in Roll after passing under the bar, and a skater must be in Collisions.
		RunUntil(() => runner.position.z > bar.transform.position.z + 2 || State == ePlayerState.Collisions, 1);
		Runtime.Step();
		Assert.Equal(after, State);
	}

	/// <summary>Scary mode and ball roll clear a crate or vehicle ahead: it leaves the track and
	/// explodes where it stood.</summary>
	[Theory]
	[InlineData("scaryscary", "crates")]
	[InlineData("ballroll", "crates")]
	[InlineData("ballroll", "vehicle_T")]
	public void APoweredRunnerSmashesAnObstacleWhereItStands(string power, string obstacle)
	{
		Transform runner = Boot();
		PlacePickup(runner, power);
		RunUntil(() => GameStats.ballRollbool || GameStats.ScaryAutoRotate, 1);
		Vector3 at = runner.position + runner.forward * 4;
		GameObject hit = Build.Obj("obstacle", null, obstacle, at.x, 0, at.z);
		Build.Box(hit, 1, 0.4f, 1);
		// Searched on each call, because the explosion clone only appears during the run.
		Func<GameObject> explosion = () => Runtime.AllObjects().FirstOrDefault(o => o.name == "explosion(Clone)");
		RunUntil(() => explosion() != null, 1);
		// A precision of 0 compares z rounded to whole units.
		Assert.Equal(at.z, explosion().transform.position.z, 0);
		Assert.True(explosion().transform.position.y < 5);
		// The obstacle counts as cleared if it was destroyed or lifted above y 500.
		Assert.True(hit == null || hit.transform.position.y > 500);
		Assert.NotEqual(ePlayerState.Collisions, State);
	}

	[Fact]
	public void SideHitsInOneFrameSlowTheRunnerOnlyOnce()
	{
		Transform runner = Boot();
		// Two side colliders at the same spot, so both are hit in the same frame.
		for (int i = 0; i < 2; i++)
			Build.Box(Build.Obj("sides", null, "slowColliders", runner.position.x, 0, runner.position.z + 2), 2, 1.5f, 1);
		float slowest = float.MaxValue;
		for (int f = 0; f < 15; f++)
		{
			float z = runner.position.z;
			Runtime.Step();
			// Keeps the shortest distance covered in one frame over 15 frames.
			slowest = Math.Min(slowest, runner.position.z - z);
		}
		// 3 off the speed of 8 for that frame.
		Assert.Equal(5 * Time.deltaTime, slowest, 3);
	}

	[Fact]
	public void BonusLoopsWrapAroundTheSections()
	{
		Transform runner = Boot();
		GameObject[] phases = runner.GetComponent<PhaseManager>().Phases;
		// Starting from the last index, two loops must leave randomPhase at 1 with section 0
		// spawned, so the index wraps past the array's end.
		PhaseManager.randomPhase = phases.Length - 1;
		for (int i = 0; i < 2; i++)
			Build.Box(Build.Obj("loop", null, "bonusLoop", 0, 0, runner.position.z + 2 + 2 * i), 6, 3, 0.5f);
		Runtime.Run(1);
		Assert.Equal(1, PhaseManager.randomPhase);
		Assert.Equal(phases[0].tag, PhaseManager.PrefabPhase.tag);
	}

	[Fact]
	public void BeetlesAndTrucksNeverShareASpawnPoint()
	{
		Transform runner = Boot();
		// A copy of section 0 is placed at z 200, away from the run, for its spawn points
		// VehicleSpawnPoint1 to VehicleSpawnPoint8.
		GameObject city = (GameObject)UnityEngine.Object.Instantiate(runner.GetComponent<PhaseManager>().Phases[0], new Vector3(0, 0, 200), Quaternion.identity);
		Transform[] points = Enumerable.Range(1, 8).Select(i => city.transform.FindChild("VehicleSpawnPoint" + i)).ToArray();
		for (int n = 0; n < 20; n++)
		{
			ObjectPool.positioning(points);
			// Only the first two beetles and the first two trucks are compared, on each of the 20
			// calls.
			foreach (GameObject beetle in ObjectPool.beetles.Take(2))
				Assert.DoesNotContain(ObjectPool.trucks.Take(2), truck => truck.transform.position == beetle.transform.position);
		}
	}

	[Fact]
	public void AVehicleChangesIntoTheRunnersLane()
	{
		Boot();
		// An untagged tractor at z 40 in the middle lane; after 4 seconds it must sit at x −1.5,
		// the left lane the runner is in.
		GameObject tractor = Build.Obj("tractor", null, null, 0, 0, 40);
		tractor.AddComponent<VehicleChangePath>();
		Runtime.Run(4);
		Assert.True(PlayerManager.leftPath);
		Assert.Equal(-1.5f, tractor.transform.position.x, 1);
	}

	[Fact]
	public void AMouseDragReadsAsASwipe()
	{
		Boot();
		SwipScript swipe = Runtime.AllObjects().First(o => o.name == "GameManager").GetComponent<SwipScript>();
		// Press at x 400, drag 150 pixels right, then release; each change is followed by a frame,
		// and the swipe must read as right.
		Input.SetMouse(400, 240, true);
		Runtime.Step();
		Input.SetMouse(550, 240, true);
		Runtime.Step();
		Input.SetMouse(550, 240, false);
		Runtime.Step();
		Assert.True(swipe.swipe_right && !swipe.swipe_left);
	}

	[Fact]
	public void LoopingSpriteSheetsEachShowEveryFrame()
	{
		Boot();
		SpriteSheet[] sheets = new SpriteSheet[2];
		for (int i = 0; i < 2; i++)
		{
			sheets[i] = Build.Visual("sheet" + i).AddComponent<SpriteSheet>();
			// A 4 × 1 sheet has tiles at x offsets 0, 0.25, 0.5 and 0.75.
			sheets[i]._uvTieX = 4;
			sheets[i]._uvTieY = 1;
			sheets[i]._fps = 0.05f;
			sheets[i].loop = true;
		}
		var shown = new[] { new HashSet<float>(), new HashSet<float>() };
		for (int f = 0; f < 30; f++)
		{
			Runtime.Step();
			for (int i = 0; i < 2; i++)
				shown[i].Add(sheets[i].renderer.material.GetTextureOffset("_MainTex").x);
		}
		foreach (HashSet<float> offsets in shown)
			Assert.Equal(new[] { 0f, 0.25f, 0.5f, 0.75f }, offsets.OrderBy(x => x));
	}

	[Fact]
	public void PauseFreezesTimeResumeRestoresItAndMainMenuLoadsIndexOne()
	{
		Transform runner = Boot();
		Runtime.Run(0.5f);
		Tap("Pause");
		// Tap here does not step, so the pause must set timeScale to 0 at once.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("pausePop"));
		float z = runner.position.z;
		Runtime.Run(1);
		Assert.Equal(z, runner.position.z);
		Tap("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("pausePop"));
		Runtime.Run(0.5f);
		// At 8 units a second, half a second gives about 4 units, more than the 3 required.
		Assert.True(runner.position.z > z + 3);
		Tap("Pause");
		// Main Menu is tapped on the pause popup just opened.
		Tap("Main Menu");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ABackUpBringsTheRunnerBack()
	{
		Transform runner = Boot(save: () => PlayerPrefs.SetInt("backUpCount", 1));
		Host.Swipe("right");
		RunUntil(() => State == ePlayerState.Collisions, 4);
		Runtime.Run(0.5f);
		// The button caption carries the saved count of 1.
		Tap("Back Up: 1");
		Runtime.Step();
		// At the section's backUpPos, in the left lane, running again and shielded.
		Assert.Equal(-1.5f, runner.position.x, 1);
		Assert.Equal(8, runner.position.z, 1);
		Assert.True(GameStats.invisibleOn);
		// The backup was spent from the saved count.
		Assert.Equal(0, PlayerPrefs.GetInt("backUpCount"));
		Runtime.Run(3);
		Assert.True(runner.position.z > 25);
		Assert.True(Active("pausePush") && !Active("GameOver"));
	}

	/// <summary>The Game scene as a new app's first run has it: no lesson done yet.</summary>
	static Transform BootFirstRun()
	{
		// What an earlier run in this process left, as a new app would have it.
		tutorialScript.LaneBool = tutorialScript.dartBool = tutorialScript.TapBool = false;
		GameStats.turning = GameStats.dartInst = false;
		PhaseManager.level = 0;
		// Passing false writes no lesson prefs, so every lesson is still due.
		Transform runner = Boot(false);
		Runtime.Step();
		Assert.True(Drawn("Swipe left or right to change lanes."));
		return runner;
	}

	[Fact]
	public void TheFirstTutorialLessonShowsAndItsFlagIsSaved()
	{
		Transform runner = BootFirstRun();
		// The tutorial flag is saved as soon as the first lesson shows.
		Assert.Equal("True", PlayerPrefs.GetString("tutorial"));
		// At the first junction the turning lesson freezes the run until the runner turns.
		RunUntil(() => PlayerManager.EnableToRotate, 7);
		// The turning lesson freezes time at the junction; by then the lane lesson is saved as
		// done.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("True", PlayerPrefs.GetString("laneBool"));
		float z = runner.position.z;
		Runtime.Run(1);
		Assert.True(Drawn("At a junction swipe left or right to turn."));
		// Over a second of frames at timeScale 0 the runner does not move.
		Assert.Equal(z, runner.position.z);
		Host.Swipe("left");
		// The turn swipe restores timeScale without a step.
		Assert.Equal(1, Time.timeScale);
		Assert.False(Drawn("At a junction swipe left or right to turn."));
	}

	[Fact]
	public void ADartLessonBeforeTheFirstTurnHidesTheLaneHints()
	{
		Transform runner = BootFirstRun();
		// A slide collider 2 units ahead in the runner's lane starts the dart lesson, which
		// freezes time within a second.
		GameObject slide = Build.Obj("slide", null, "slidecollider", runner.position.x, 0, runner.position.z + 2);
		Build.Box(slide, 2, 1, 0.5f);
		RunUntil(() => Time.timeScale == 0, 1);
		Runtime.Step();
		Assert.True(Drawn("When you slip on water or bump the side of a vehicle, the dart appears."));
		// While the dart lesson shows, neither the lane hint nor its Skip button is drawn.
		Assert.False(Drawn("Swipe left or right to change lanes."));
		Assert.False(Drawn("Skip"));
	}
}
