// Stand-in for the Unity player: the "Game" scene, where the run happens, built in code with
// placeholder art: the HUD, pause, game over, settings, achievements and tutorial screens, the seven
// animals (characterSelection shows the saved one), each with its own camera rig, the track
// sections PhaseManager chains with the children and tagged triggers the scripts read, the vehicle
// pool, the power-ups, the dart and the decorations.
using UnityEngine;
using B = UnityPlayer.Build;

namespace UnityPlayer
{
	public static class GameScene
	{
		/// <summary>Lanes run at x = -Lane and +Lane of a section; R is the runner's radius.</summary>
		const float Lane = 1.5f, R = 0.4f;
		/// <summary>Junction distance of a running section and of a side-view one (the camera
		/// watches from the side, the runner goes at the side speed and turns left by itself).</summary>
		const float Long = 60, Short = 34;

		/// <summary>What every animal is wired to.</summary>
		class Shared
		{
			public GameObject start, parking, dart, board, splash, bonus;
			public GameObject expl, spark, poof, blast, scary;
			public GameObject[] phases, powers, powers2;
		}

		public static void Build()
		{
			// The state machine and the run's watchers come first, so their Update precedes the
			// runner's and characterSelection starts before any animal.
			GameObject game = B.Obj("GameManager");
			game.AddComponent<PlayerStateManager>();
			game.AddComponent<InGameHud>().ScoreSkin = new GUISkin();
			game.AddComponent<Achievement>();
			game.AddComponent<SwipeDetector>();
			game.AddComponent<SwipScript>().max_swipe = 50;
			game.AddComponent<ScreenShots>();
			characterSelection selection = game.AddComponent<characterSelection>();
			Screens();

			// quimanage shows the UIToolkit jump button (only in the side view).
			UIToolkit toolkit = B.Obj("UIToolkit").AddComponent<UIToolkit>();
			quimanage ui = B.Obj("quimanage").AddComponent<quimanage>();
			ui._firstScreen = "jumpBtn";
			B.Obj("jumpBtn", ui.transform).AddComponent<jumpBtn>().forJump = toolkit;

			var sh = new Shared();
			sh.expl = B.Prefab("explosion");
			sh.spark = B.Prefab("coinSpark");
			sh.poof = B.Prefab("hitPoof");
			sh.blast = B.Prefab("crateBlast");
			sh.scary = B.Prefab("scaryEffect");
			sh.parking = B.Obj("VehicleParking", null, null, 0, 100, 0);
			sh.board = Far(B.Visual("SkateBoard"));
			sh.splash = Far(B.Visual("splash"));
			SpriteSheet sheet = sh.splash.AddComponent<SpriteSheet>();
			sheet._uvTieX = 4;
			sheet._uvTieY = 1;
			sheet._fps = 0.05f;
			sh.dart = Part(null, "Dart", null, 0, 100, 0, 0.3f, 0.3f, 1);
			sh.dart.AddComponent<DartScript>().DartHit = B.Prefab("dartHit");
			sh.dart.SetActive(false);

			ObjectPool pool = B.Obj("ObjectPool").AddComponent<ObjectPool>();
			pool.beetle = Asset(Car<Beetle>(null, "Beetle", 0, 0, 1.4f, 1.5f, 3, 3));
			pool.truck = Asset(Car<Truck>(null, "Truck", 0, 0, 1.6f, 2.5f, 5, 2));
			pool.byk = Asset(Car<Byk>(null, "Byk", 0, 0, 0.6f, 1.2f, 1.8f, 4));
			sh.powers = new[] { Pickup("ballroll"), Pickup("scaryscary"), Pickup("skateboard"), Pickup("invisible") };
			sh.powers2 = new[] { sh.powers[0], sh.powers[2] };

			sh.bonus = Bonus();
			GameObject city = Section("city", Long, true, true, false, City);
			sh.phases = new[]
			{
				city,
				Section("leftTurnPhase", Long, true, false, false, t =>
				{
					Part(t, "slidecollider", "slidecollider", 0, 0, 12, 6, 0.2f, 2);
					Part(t, "slideobstacle", "slideobstacle", 0, 1.2f, 16, 6, 1.3f, 1);
					Coins(t, -Lane, 24, 4);
				}),
				Section("cityBus", Short, true, true, false, t =>
				{
					BusStopScript stop = Part(t, "busStop", "busStop", 0, 0, 8, 6, 3, 1).AddComponent<BusStopScript>();
					stop.bus = new[] { Car<AIManager>(t, "bus1", Lane, 18, 1.8f, 2.6f, 6, 0).gameObject,
						Car<AIManager>(t, "bus2", Lane, 25, 1.8f, 2.6f, 6, 0).gameObject };
					stop.endPosition = 6;
					Crate(t, -Lane, 12);
				}),
				Section("RightTurnPhase", Long, false, true, false, t =>
				{
					Coins(t, Lane, 10, 4);
					Part(t, "water", "watercollider", -Lane, 0, 20, 2.4f, 0.1f, 3);
					Crate(t, Lane, 30);
				}),
				Section("farm", Short, true, true, false, t =>
				{
					GameObject tractor = Car<TractorScript>(t, "tractor", Lane, 14, 1.6f, 2, 3, 1.5f).gameObject;
					tractor.AddComponent<VehicleChangePath>();
					NPC2 farmer = B.Visual("farmer", t).AddComponent<NPC2>();
					farmer.transform.localPosition = new Vector3(5, 0, 10);
					farmer.WalkForward = true;
					farmer.manSpeed = 1;
					farmer.maxDist = new Vector3(0, 0, 8);
					Crate(t, -Lane, 18);
				}),
				city,
				Section("bonusPhase", Long, true, true, true, t =>
				{
					Part(t, "doortrigger", "doortrigger", 0, 0, Long - 20, 6, 3, 1);
					GameObject door = B.Visual("door", t);
					door.transform.localPosition = new Vector3(0, 0, Long + 3);
					door.AddComponent<BonusDoorScript>().endPosition = 4;
					B.Obj("endPivotBonus", t, null, 0, 0, Long + 3);
					Coins(t, Lane, 12, 6);
				}),
				Section("CityObstacle", Long, true, true, false, t =>
				{
					Crate(t, -Lane, 14);
					Crate(t, Lane, 22);
					Crate(t, -Lane, 30);
					Crate(t, Lane, 34);
				}),
				Section("harbour", Short, true, true, false, t =>
				{
					Part(t, "fly", "fly", 0, 0, 10, 6, 3, 1);
					Part(t, "water", "watercollider", Lane, 0, 12, 2.4f, 0.1f, 3);
					Part(t, "lean", "lean", 0, 0, 18, 6, 3, 1);
					GameObject boat = B.Visual("boat", t);
					boat.transform.localPosition = new Vector3(6, -0.5f, 15);
					boat.AddComponent<Rigidbody>();
					Floater floater = boat.AddComponent<Floater>();
					floater.floatHeight = 1;
					floater.bounceDamp = 0.05f;
					GameObject ball = Part(t, "ball", "obstacle", 4.5f, 0, 20, 1, 1, 1);
					ball.AddComponent<Rigidbody>();
					ball.AddComponent<Sphere>();
				}),
				Section("cityFlower", Short, true, true, false, t =>
				{
					Walker(t, -4.5f, 10);
					Crate(t, -Lane, 14);
					Car<Man>(t, "man", Lane, 16, 0.8f, 1.8f, 0.8f, 0);
					Coins(t, Lane, 10, 3);
				}),
				Section("tunnel", Short, true, true, false, t =>
				{
					Crate(t, -Lane, 12);
					Crate(t, -Lane, 18);
					Coins(t, Lane, 10, 5);
				}),
			};

			// The run starts in a city section of the scene: coins ahead in the runner's lane, a
			// crate in the other one, nothing else until the junction.
			sh.start = Section("startSection", Long, true, true, false, t =>
			{
				Coins(t, -Lane, 8, 5);
				Crate(t, Lane, 24);
				Walker(t, 4.5f, 15);
				eliMove eli = B.Visual("eli", t).AddComponent<eliMove>();
				eli.transform.localPosition = new Vector3(-5, 0, 20);
				eli.playerSpeed = 3;
				Part(t, "paniGround", null, -7, -1, 12, 2, 1, 2, true);
				GameObject pani = B.Obj("pani", t, null, -7, 0, 12);
				CharacterController cc = pani.AddComponent<CharacterController>();
				cc.height = 1;
				cc.radius = R;
				cc.center = new Vector3(0, 0.5f, 0);
				pani.AddComponent<animationState>();
				pani.AddComponent<jumppani>();
				B.Visual("paniBall", pani.transform).AddComponent<ballOOR>().lookAtpos = pani;
			}, false);
			sh.start.tag = "city";

			selection.tiger = Animal<TigerControl>("Tiger", sh, true).gameObject;
			selection.elephant = Animal<ElephantControl>("Elephant", sh).gameObject;
			selection.rhino = Animal<RhinoControll>("Rhino", sh).gameObject;
			selection.afriEle = Animal<AfricanEleControll>("AfricanElephant", sh).gameObject;
			selection.hippo = Animal<HippoControll>("Hippo", sh).gameObject;
			selection.ostrich = Animal<OstrichControll>("Ostrich", sh).gameObject;
			selection.fox = Animal<cameraScript>("Fox", sh).gameObject;

			// The keeper chases the animal down the first section and gives up at the junction.
			careTaker2 keeper = B.Visual("careTaker2").AddComponent<careTaker2>();
			keeper.transform.position = new Vector3(-Lane, 0, -6);
			keeper.leftLerpPath = sh.start.transform.FindChild("leftpath");
			keeper.rightLerpPath = sh.start.transform.FindChild("rightPath");
		}

		/// <summary>
		/// An animal: its control script, CharacterController, PhaseManager, VehicleSpawnScript and
		/// audio on the root (tag Player); the model that InvisibleModeScript dresses and ballRoll
		/// spins, with the accessories; the target point, the shadow, and its camera with the
		/// points cameraPath moves it to. Only Tiger, the default, starts active.
		/// </summary>
		static T Animal<T>(string name, Shared sh, bool active = false) where T : PlayerManager
		{
			GameObject a = B.Obj(name, null, "Player", -Lane, 0, 2);
			a.SetActive(active);
			CharacterController cc = a.AddComponent<CharacterController>();
			cc.height = 2;
			cc.radius = R;
			cc.center = new Vector3(0, 1, 0);
			a.AddComponent<AudioSource>();
			T pm = a.AddComponent<T>();
			pm.explPrefab = sh.expl;
			pm.coinSpark = sh.spark;
			pm.hitPoof = sh.poof;
			pm.hitCrateBlast = sh.blast;
			pm.scaryEffect = sh.scary;
			pm.splashObj = sh.splash;
			// The pointer is the runner's child, as PlayerManager sets its local yaw (0: the
			// runner's heading) and TargetScript gives the dart its world yaw. It is green for two
			// seconds, then the dart flies for three: it can reach a runner that slipped or scraped
			// a vehicle before the junction turns the target off.
			pm.TargetPointer = B.Visual("TargetPointer", a.transform);
			TargetScript target = pm.TargetPointer.AddComponent<TargetScript>();
			target.Dart = sh.dart;
			target.greenTime = 60;
			target.redTime = 90;
			pm.SkateBoard = sh.board;
			pm.targetRight = B.Obj("targetRight", a.transform, null, 0, 0.8f, -2);
			pm.shadowObj = B.Visual("shadow", a.transform);
			PhaseManager phases = a.AddComponent<PhaseManager>();
			phases.Phases = sh.phases;
			phases.currentPhase = sh.start;
			VehicleSpawnScript spawn = a.AddComponent<VehicleSpawnScript>();
			spawn.tempObj = sh.parking;
			spawn.powers = sh.powers;
			spawn.powers2 = sh.powers2;
			spawn.BonusPhase = sh.bonus;
			PlayerAudio sounds = a.AddComponent<PlayerAudio>();
			sounds.CoinPickUpSound = new AudioClip();
			sounds.HitSound = new AudioClip();
			sounds.cratesExplosion = new AudioClip();
			sounds.HitSide = new AudioClip();
			sounds.backGrnd = new AudioClip();

			GameObject model = B.Visual(name + "Model", a.transform);
			InvisibleModeScript invisible = model.AddComponent<InvisibleModeScript>();
			invisible.Visible = Paint(1, 1, 1);
			invisible.Invisible = Paint(1, 1, 1, 0.3f);
			model.AddComponent<ballRoll>().lookAT = a;
			// The accessories each control script dresses in the saved set's material.
			GameObject Wear(string part) { return B.Visual(part, model.transform); }
			GameObject[] Boots() { return new[] { Wear("bootLeft"), Wear("bootRight") }; }
			switch ((PlayerManager)pm)
			{
				case TigerControl c:
					c.boots = Boots(); c.specs = Wear("specs"); c.hat = Wear("hat");
					c.blue = Paint(0, 0, 1); c.green = Paint(0, 1, 0); c.red = Paint(1, 0, 0); c.yellow = Paint(1, 1, 0);
					break;
				case ElephantControl c:
					c.boots = Boots(); c.specs = Wear("specs"); c.hat = Wear("hat");
					c.perp = Paint(0.5f, 0, 0.5f); c.Dpink = Paint(0.8f, 0.1f, 0.5f); c.brown = Paint(0.5f, 0.3f, 0); c.pink = Paint(1, 0.6f, 0.8f);
					break;
				case RhinoControll c:
					c.boots = Boots(); c.specs = Wear("specs");
					c.brown = Paint(0.5f, 0.3f, 0); c.dbrown = Paint(0.3f, 0.2f, 0); c.orang = Paint(1, 0.5f, 0); c.skyblue = Paint(0.5f, 0.8f, 1);
					break;
				case AfricanEleControll c:
					c.boots = Boots(); c.specs = Wear("specs"); c.hat = Wear("hat");
					c.blue = Paint(0, 0, 1); c.green = Paint(0, 1, 0); c.skyblue = Paint(0.5f, 0.8f, 1); c.white = Paint(1, 1, 1);
					break;
				case HippoControll c:
					c.boots = Boots(); c.specs = Wear("specs"); c.hat = Wear("hat");
					c.blue = Paint(0, 0, 1); c.green = Paint(0, 1, 0); c.orang = Paint(1, 0.5f, 0); c.pink = Paint(1, 0.6f, 0.8f);
					break;
			}

			GameObject back = B.Obj("BackCamera", a.transform, null, 0, 3, -6);
			GameObject cam = B.Obj("Main Camera", a.transform, "MainCamera", 0, 3, -6);
			cam.AddComponent<Camera>();
			cam.AddComponent<AudioSource>();
			cameraPath path = cam.AddComponent<cameraPath>();
			path.Charatcer = a;
			path.BackCamera = back;
			path.SidecameraL = B.Obj("SidecameraL", a.transform, null, -13, 4, 2);
			path.SidecameraR = B.Obj("SidecameraR", a.transform, null, 13, 4, 2);
			path.skidCam = B.Obj("skidCam", a.transform, null, 0, 1.5f, -3.5f).transform;
			cam.AddComponent<rayCastDestroy>().explodPreab = sh.blast;
			return pm;
		}

		/// <summary>
		/// A track section along local +z from its origin, where the previous junction leaves the
		/// runner, to a junction at z = L with the given exits (a straight one leads into the bonus
		/// phase). It holds the children PlayerManager, PhaseManager and VehicleSpawnScript find and
		/// the triggers they handle, in running order: the clean-up trigger behind, "destroy" (the
		/// previous section goes), the marker that allows the next turn, the lanes, the content,
		/// then "phaseloop", "rotationTrigger" (turns may be chosen), "rotate" inside
		/// "rotationTriggerStay" (the turn happens) and "endblock" on every side without an exit.
		/// </summary>
		static GameObject Section(string tag, float L, bool left, bool right, bool straight,
			System.Action<Transform> content, bool asset = true)
		{
			GameObject s = asset ? B.Prefab(tag + "Section", tag) : B.Obj(tag);
			Transform t = s.transform;
			Part(t, "ground", null, 0, -1, L / 2, 6, 1, L + 6, true);
			B.Obj("leftpath", t, null, -Lane, 0, 0);
			B.Obj("rightPath", t, null, Lane, 0, 0);
			B.Obj("backUpPos", t, null, -Lane, 0, 8);
			B.Obj("endPivotLeft", t, null, 0, 0, L);
			B.Obj("endPivotRight", t, null, 0, 0, L);
			Part(t, "Destroy", null, 0, 0, -3, 6, 3, 1).AddComponent<Destroy>();
			Part(t, "destroy", "destroy", 0, 0, 5, 6, 3, 1);
			Marker(t, 7);
			// Turned runners arrive beside the junction square, so a spawned section's lanes begin
			// after it; the runner starts inside the first section's left lane.
			Lanes(t, asset ? 3 : -3, L - 6);
			content(t);
			B.Obj("rayCastLeft", t, null, -Lane, 1, L - 14).AddComponent<rayCastLeft>();
			B.Obj("rayCastRight", t, null, Lane, 1, L - 14).AddComponent<rayCastRight>();
			Part(t, "phaseloop", "phaseloop", 0, 0, L - 13, 6, 3, 1);
			Part(t, "rotationTrigger", "rotationTrigger", 0, 0, L - 12, 6, 3, 1);
			Part(t, "rotationTriggerStay", "rotationTriggerStay", 0, 0, L, 6, 3, 4);
			Part(t, "rotate", "rotate", 0, 0, L - 0.85f, 6, 3, 0.5f);
			if (!straight)
				Part(t, "endblock", "endblock", 0, 0, L + 3, 6, 3, 1);
			if (!left)
				Part(t, "endblockLeft", "endblock", -3.5f, 0, L, 1, 3, 6);
			if (!right)
				Part(t, "endblockRight", "endblock", 3.5f, 0, L, 1, 3, 6);
			return asset ? Asset(s) : s;
		}

		/// <summary>
		/// The bonus phase VehicleSpawnScript puts beyond a bonusPhase junction: "destroyBonus"
		/// makes it the current section, "destroy" removes the section it came from, and
		/// "bonusLoop" chains the next section at its end.
		/// </summary>
		static GameObject Bonus()
		{
			GameObject s = B.Prefab("BonusPhase", "bonus");
			Transform t = s.transform;
			const float L = 30;
			Part(t, "ground", null, 0, -1, L / 2, 6, 1, L, true);
			B.Obj("leftpath", t, null, -Lane, 0, 0);
			B.Obj("rightPath", t, null, Lane, 0, 0);
			B.Obj("backUpPos", t, null, -Lane, 0, 6);
			B.Obj("endPivotLeft", t, null, 0, 0, L);
			Part(t, "destroyBonus", "destroyBonus", 0, 0, 2, 6, 3, 1);
			Part(t, "destroy", "destroy", 0, 0, 5, 6, 3, 1);
			Marker(t, 7);
			Lanes(t, 0, L);
			Coins(t, -Lane, 9, 8);
			Coins(t, Lane, 9, 8);
			Part(t, "bonusLoop", "bonusLoop", 0, 0, L - 4, 6, 3, 1);
			return Asset(s);
		}

		/// <summary>Where a city section's spawn points stand along it, and in which lane. The pool puts
		/// two beetles on points 1 to 3 and two slower trucks on 4 to 6: point 1 stands alone in the
		/// right lane, 2 to 4 in the left one far enough behind it to change lanes between them, and
		/// trucks on 5 and 6 are past the junction before the runner turns there. Nothing places on 7 and 8.</summary>
		static readonly float[] CitySpawnZ = { 6, 16, 26, 36, 55, 60, 31, 46 };
		static readonly bool[] CitySpawnRight = { true, false, false, false, true, true, true, true };

		/// <summary>A city section: the eight vehicle spawn points, coins and a walker.</summary>
		static void City(Transform t)
		{
			for (int i = 0; i < 8; i++)
				B.Obj("VehicleSpawnPoint" + (i + 1), t, null, CitySpawnRight[i] ? Lane : -Lane, 0, CitySpawnZ[i]);
			Coins(t, Lane, 12, 4);
			Walker(t, -4.5f, 12);
		}

		/// <summary>
		/// Lane strips tagged "leftpath" and "rightpath": a runner moving over touches the strip
		/// just before it reaches the lane's line, which ends the move. They lie flat, so the
		/// side camera's taps reach the crates behind them.
		/// </summary>
		static void Lanes(Transform t, float from, float to)
		{
			float x = Lane + R - 0.15f + 1;
			Part(t, "leftLane", "leftpath", -x, 0, (from + to) / 2, 2, 0.3f, to - from);
			Part(t, "rightLane", "rightpath", x, 0, (from + to) / 2, 2, 0.3f, to - from);
		}

		/// <summary>A marker across the road; in the side view it sets the runner onto the left lane.</summary>
		static void Marker(Transform t, float z)
		{
			Part(t, "lmarker1", "lmarker1", -Lane, 0, z, 6, 3, 0.5f).GetComponent<BoxCollider>().center = new Vector3(Lane, 1.5f, 0);
		}

		static void Coins(Transform t, float x, float z, int count)
		{
			for (int i = 0; i < count; i++)
				Part(t, "coin", "coins", x, 0.7f, z + 2 * i, 0.6f, 0.6f, 0.6f).AddComponent<CoinScript>();
		}

		/// <summary>A crate low enough to jump over.</summary>
		static void Crate(Transform t, float x, float z)
		{
			Part(t, "crate", "crates", x, 0, z, 1, 0.4f, 1);
		}

		static void Walker(Transform t, float x, float z)
		{
			NPC walker = B.Visual("walker", t).AddComponent<NPC>();
			walker.transform.localPosition = new Vector3(x, 0, z);
			walker.EndOffset = new Vector3(0, 0, 6);
			walker.Speed = 0.1f;
		}

		/// <summary>
		/// A vehicle (tag vehicle_T) with its AIManager; its "sides" box (slowColliders) is wider
		/// and shorter, so a runner changing lanes into it is bounced back while one running into
		/// its back crashes.
		/// </summary>
		static T Car<T>(Transform parent, string name, float x, float z, float w, float h, float length, float speed) where T : AIManager
		{
			GameObject v = Part(parent, name, "vehicle_T", x, 0, z, w, h, length);
			Part(v.transform, "sides", "slowColliders", 0, 0, 0, w + 1, h, length - 0.6f);
			T ai = v.AddComponent<T>();
			ai.VehicleSpeed = speed;
			return ai;
		}

		static GameObject Pickup(string tag)
		{
			GameObject p = B.Prefab(tag + "Pickup", tag);
			B.Box(p, 1, 1, 1).center = new Vector3(0, 1, 0);
			p.AddComponent<powerScript>();
			return p;
		}

		/// <summary>An object at x,y,z with a box collider of w,h,d standing on y (a trigger unless solid).</summary>
		static GameObject Part(Transform parent, string name, string tag, float x, float y, float z, float w, float h, float d, bool solid = false)
		{
			GameObject go = B.Obj(name, parent, tag, x, y, z);
			B.Box(go, w, h, d, solid).center = new Vector3(0, h / 2, 0);
			return go;
		}

		/// <summary>Makes an object with its children a prefab (Build.Prefab marks only the root).</summary>
		static GameObject Asset(Component c)
		{
			return Asset(c.gameObject);
		}

		static GameObject Asset(GameObject go)
		{
			Runtime.MarkPrefab(go);
			return go;
		}

		/// <summary>Parks an object far above the track.</summary>
		static GameObject Far(GameObject go)
		{
			go.transform.position = new Vector3(0, 100, 0);
			return go;
		}

		static Material Paint(float r, float g, float b, float a = 1)
		{
			return new Material { color = new Color(r, g, b, a) };
		}

		// ---- screens ----

		/// <summary>
		/// The QuiManager with the HUD (pausePush) first, pause, game over, settings and
		/// achievements (pushed with PushScreenA, so the screen below takes no clicks meanwhile),
		/// and the tutorial overlay beside it: the tutorial is its own screen, not the
		/// manager's (the manager would hide it for good), so pausePush and pausePop hide and show
		/// its object.
		/// </summary>
		static void Screens()
		{
			QuiManager manager = B.Manager("pausePush");
			Transform m = manager.transform;
			pausePush hud = B.Screen<pausePush>(m, "pausePush",
				B.Text("txt_Coins", 10, 10, 150, 30, "0"),
				B.Text("txt_Meters", 10, 45, 150, 30, "0"),
				B.Button("Pause", 690, 10, 100, 50, "Pause", B.Ev(QuiEventType.PushScreenA, "pausePop")),
				B.Button("JUMP", 680, 370, 110, 100, "Jump"),
				Hidden(B.Button("BackUp", 200, 300, 160, 60, "Back Up")));
			B.Screen<pausePop>(m, "pausePop",
				B.Text("title", 300, 60, 200, 40, "Paused"),
				B.Button("Resume", 300, 120, 200, 50, "Resume", B.Ev(QuiEventType.PopScreen)),
				B.Button("Settings", 300, 270, 200, 50, "Settings", B.Ev(QuiEventType.PushScreenA, "settingsScreen")),
				B.Button("MainMenu", 300, 330, 200, 50, "Main Menu"));
			B.Screen<GameOverScreen>(m, "GameOver",
				B.Text("title", 300, 30, 200, 40, "Game Over"),
				B.Text("coinsLabel", 250, 100, 150, 30, "Coins"),
				B.Text("CoinsNumber", 420, 100, 150, 30),
				B.Text("metersLabel", 250, 140, 150, 30, "Meters"),
				B.Text("MetersScore", 420, 140, 150, 30),
				B.Text("scoreLabel", 250, 180, 150, 30, "Score"),
				B.Text("Score_txt", 420, 180, 150, 30),
				B.Button("Achievment", 250, 250, 200, 50, "Achievements", B.Ev(QuiEventType.PushScreenA, "achievements")),
				Hidden(B.Text("Achievment!", 460, 250, 30, 50, "!")),
				B.Button("Play", 250, 320, 140, 50, "Play", B.Ev(QuiEventType.LoadScene, "loadingScreenMain")),
				B.Button("MainMenu", 410, 320, 140, 50, "Main Menu", B.Ev(QuiEventType.LoadScene, "MainMenu")),
				B.Text("loading", 300, 400, 200, 30, "Loading..."));
			settingsScreen settings = B.Screen<settingsScreen>(m, "settingsScreen",
				B.Text("title", 300, 60, 200, 40, "Settings"),
				B.Button("Sound", 300, 150, 200, 50, "Sound"),
				B.Item("SoundCheckBox", QuiType.Image, 510, 150, 50, 50),
				B.Text("tutorialLabel", 300, 210, 200, 50, "Tutorial"),
				B.Item("TutorialCheckBox", QuiType.Image, 510, 210, 50, 50),
				B.Button("back", 20, 410, 120, 50, "Back", B.Ev(QuiEventType.PopScreen)));
			settings.checkBoxOn = new Texture2D(1, 1);
			settings.checkBoxOff = new Texture2D(1, 1);
			Achievements(m);

			// The tutorial's items start hidden; tutorialScript shows each lesson's.
			tutorialScript tutorial = B.Screen<tutorialScript>(null, "tutorial",
				B.Item("imgBG", QuiType.Image, 150, 60, 500, 200),
				B.Text("LaneShift", 170, 80, 460, 60, "Swipe left or right to change lanes."),
				B.Text("updown", 170, 80, 460, 60, "Tap JUMP to jump over crates."),
				B.Text("Turning", 170, 80, 460, 60, "At a junction swipe left or right to turn."),
				B.Text("EvadeDart", 170, 80, 460, 60),
				B.Text("EvadeDart1", 170, 80, 460, 60),
				B.Text("EvadeDart2", 170, 80, 460, 60),
				B.Text("TapToDestroy", 170, 80, 460, 60),
				B.Button("Msg2Button", 330, 195, 140, 40, "Next"),
				B.Button("Msg3Button", 330, 195, 140, 40, "Next"),
				B.Button("ContinueButton", 330, 195, 140, 40, "Continue"),
				B.Button("skip", 570, 195, 70, 40, "Skip", B.Ev(QuiEventType.HideScreen)));
			foreach (QuiItem it in tutorial._UiItems)
				it._Visibility = false;
			hud.tutorialObj = tutorial.gameObject;
			settings.tutorial = tutorial.gameObject;
		}

		/// <summary>
		/// AchievementScreen enables _UiItems[24 + N] for achievement N, so the 19 rewards are
		/// items 25 to 43, after the frame (6 items) and the 19 goals, inside a scroll view.
		/// </summary>
		static void Achievements(Transform m)
		{
			string[] goals =
			{
				"Run 500 m without a crash", "Run 1500 m without a crash", "Run 3000 m without a crash",
				"Run 5000 m without a crash", "Hold 500 coins", "Hold 5000 coins", "Hold 10000 coins",
				"Hold 25000 coins", "Hold 50000 coins", "Score 1000", "Score 5000", "Score 10000",
				"Score 20000", "Score 80000", "Score 100000", "Run 2000 m", "Run 10000 m", "Run 50000 m",
				"Run 100000 m",
			};
			int[] rewards = { 100, 250, 500, 1000, 50, 100, 500, 1000, 1500, 100, 150, 200, 500, 1000, 2500, 100, 250, 500, 1000 };
			AchievementScreen screen = B.Screen<AchievementScreen>(m, "achievements",
				B.Item("bg", QuiType.Image, 0, 0, 800, 480),
				B.Text("title", 300, 20, 200, 40, "Achievements"),
				B.Button("btnBack", 20, 410, 120, 50, "Back", B.Ev(QuiEventType.PopScreen)),
				B.Text("rewardLabel", 520, 60, 160, 30, "Reward"),
				B.Text("lockedLabel", 520, 400, 160, 30, "Grey: locked"),
				B.Item("displayArea", QuiType.ScrollViewBegin, 100, 90, 600, 300));
			screen._ScrollVisibleArea = new Rect(0, 0, 580, 40 * goals.Length);
			for (int i = 0; i < goals.Length; i++)
				screen.AddItem(B.Text("goal" + (i + 1), 0, 40 * i, 400, 35, goals[i]));
			for (int i = 0; i < goals.Length; i++)
			{
				QuiItem reward = B.Text("Achievment" + (i + 1), 420, 40 * i, 160, 35, "+" + rewards[i] + " coins");
				reward._Enable = false;
				screen.AddItem(reward);
			}
			screen.AddItem(B.Item("displayAreaEnd", QuiType.ScrollViewEnd, 0, 0, 0, 0));
		}

		static QuiItem Hidden(QuiItem it)
		{
			it._Visibility = false;
			return it;
		}
	}
}
