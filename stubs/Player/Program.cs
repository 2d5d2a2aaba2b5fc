// Stand-in for the Unity player: the start. Opens the log, seeds Random, reads the save game,
// starts in the main menu (or the scene named as the first argument) and runs one command a line
// from standard input.
using System;
using System.IO;
using UnityEngine;

namespace UnityPlayer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			// Every Debug.Log, print and engine error goes to the log as it comes, as in Unity's Player.log.
			Runtime.LogWriter = new StreamWriter(Environment.GetEnvironmentVariable("PLAYER_LOG") ?? "player.log") { AutoFlush = true };
			// A fresh seed each launch, as Unity's; SEED replays a run.
			int seed;
			UnityEngine.Random.seed = int.TryParse(Environment.GetEnvironmentVariable("SEED"), out seed) ? seed : Environment.TickCount;
			PlayerPrefs.FilePath = Environment.GetEnvironmentVariable("SAVE_GAME") ?? "savegame.txt";
			PlayerPrefs.Load();
			Runtime.InternetReachable = Environment.GetEnvironmentVariable("OFFLINE") != "1";
			Host.Boot(args.Length > 0 ? args[0] : "MainMenu");
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				try
				{
					if (!Host.Execute(line))
						break;
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + e.Message);
				}
			}
			if (!Runtime.QuitRequested)
				Application.Quit();
			return 0;
		}
	}
}
