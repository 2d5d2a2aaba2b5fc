// Stand-in for the Unity player: the start. Reads the save game, starts in the main menu (or the
// scene named as the first argument) and runs one command a line from standard input.
using System;
using UnityEngine;

namespace UnityPlayer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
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
