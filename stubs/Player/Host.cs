// Stand-in for the Unity player: registers the scenes built in code with the engine stand-in, runs
// the frames, turns the console commands into input and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

namespace UnityPlayer
{
	public static class Host
	{
		static bool registered;

		/// <summary>
		/// Loads a scene (build indices: Intro 0, MainMenu 1, loadingScreenMain 2, Game 3) and runs its
		/// first frame. PlayerPrefs are left as they are, so a caller may fill them first.
		/// </summary>
		public static void Boot(string scene = "MainMenu")
		{
			Register();
			Runtime.LoadScene(scene);
			Runtime.Step();
		}

		public static void Register()
		{
			if (registered)
				return;
			Runtime.RegisterScene("Intro", MenuScenes.Intro);
			Runtime.RegisterScene("MainMenu", MenuScenes.MainMenu);
			Runtime.RegisterScene("loadingScreenMain", MenuScenes.LoadingScreenMain);
			Runtime.RegisterScene("Game", GameScene.Build);
			registered = true;
		}

		public static void Tap(float x, float y)
		{
			Input.SetMouse(x, y, true);
			Runtime.Step();
			Input.SetMouse(x, y, false);
			Runtime.Step();
		}

		/// <summary>
		/// A one-finger swipe of 150 pixels from the screen centre, as touches and as the mouse.
		/// </summary>
		public static void Swipe(string direction)
		{
			float cx = Screen.width / 2f, cy = Screen.height / 2f, dx = 0, dy = 0;
			switch (direction)
			{
				case "left": dx = -150; break;
				case "right": dx = 150; break;
				case "up": dy = 150; break;
				case "down": dy = -150; break;
				default: throw new ArgumentException("swipe left|right|up|down");
			}
			Input.SetMouse(cx, Screen.height - cy, true);
			Input.SetTouches(new Touch(TouchPhase.Began, new Vector2(cx, cy)));
			Runtime.Step();
			Input.SetTouches(new Touch(TouchPhase.Moved, new Vector2(cx + dx / 2, cy + dy / 2)));
			Runtime.Step();
			Input.SetMouse(cx + dx, Screen.height - (cy + dy), false);
			Input.SetTouches(new Touch(TouchPhase.Ended, new Vector2(cx + dx, cy + dy)));
			Runtime.Step();
			Input.SetTouches();
			Runtime.Step();
		}

		public static void Key(KeyCode key)
		{
			Input.SetKey(key, true);
			Runtime.Step();
			Input.SetKey(key, false);
			Runtime.Step();
		}

		public static void Jump()
		{
			Input.SetButton("Jump", true);
			Runtime.Step();
			Input.SetButton("Jump", false);
			Runtime.Step();
		}

		/// <summary>
		/// Runs one command line; false for quit.
		/// </summary>
		public static bool Execute(string line)
		{
			string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				return true;
			switch (w[0])
			{
				case "tap": Tap(Num(w[1]), Num(w[2])); break;
				case "swipe": Swipe(w[1]); break;
				case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
				case "jump": Jump(); break;
				case "wait": Runtime.Run(Num(w[1])); break;
				case "show": Console.Write(Show()); break;
				case "quit": return false;
				default: throw new ArgumentException("unknown command " + w[0]);
			}
			return !Runtime.QuitRequested;
		}

		static float Num(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// What the screen shows: the active QuiManager screens, the controls drawn in the last frame,
		/// the UIToolkit buttons, the named objects with colliders in front of the main camera, and
		/// the coins and score.
		/// </summary>
		public static string Show()
		{
			var sb = new StringBuilder();
			sb.AppendLine("scene " + Application.loadedLevelName);
			if (QuiManager.pInstance != null)
			{
				var names = QuiManager.pInstance.gameObject.GetComponentsInChildren<QuiScreen>(true)
					.Select(s => s.gameObject.name).Where(n => QuiManager.pInstance.IsScreenActive(n));
				sb.AppendLine("screens " + string.Join(", ", names));
			}
			foreach (GUI.Record r in GUI.Drawn)
				sb.AppendLine(r.Kind + " \"" + r.Caption + "\" " + Box(r.Pixels) + (r.Enabled ? "" : " disabled"));
			foreach (UIButton b in UIButton.visibleButtons)
				sb.AppendLine("UIButton \"" + b.filename + "\" " + Box(b.rect));
			Camera cam = Camera.mainCamera;
			if (cam != null)
			{
				foreach (GameObject go in Runtime.AllObjects())
				{
					if (!go.activeInHierarchy || go.GetComponent<Collider>() == null)
						continue;
					Vector3 p = cam.WorldToScreenPoint(go.transform.position);
					if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
						sb.AppendLine("object " + go.name + " at " + (int)p.x + " " + (int)(Screen.height - p.y));
				}
			}
			if (AudioListener.pause)
				sb.AppendLine("audio paused");
			sb.AppendLine("coins " + levelstats.Coins + " saved " + PlayerPrefs.GetInt("Coins") +
				" score " + levelstats.score + " meters " + levelstats.meters);
			return sb.ToString();
		}

		static string Box(Rect r)
		{
			return "[" + (int)r.x + " " + (int)r.y + " " + (int)r.width + " " + (int)r.height + "]";
		}
	}
}
