// Part of the plugin stand-ins: a plugin's answers, which the native side would send back later,
// are queued and delivered on the next frame (from Runtime.BeforeUpdate).
using System;
using System.Collections.Generic;
using UnityEngine;

public sealed class PluginAnswers
{
	readonly string plugin;
	readonly List<Action> pending = new List<Action>();

	public PluginAnswers(string plugin)
	{
		this.plugin = plugin;
	}

	public void Later(Action answer)
	{
		pending.Add(answer);
		Runtime.BeforeUpdate -= Deliver;
		Runtime.BeforeUpdate += Deliver;
	}

	/// <summary>Drops the answers not yet delivered.</summary>
	public void Clear()
	{
		pending.Clear();
	}

	void Deliver()
	{
		if (pending.Count == 0)
			return;
		Action[] now = pending.ToArray();
		pending.Clear();
		foreach (Action a in now)
		{
			// One failing handler must not lose the other answers (Unity logs and goes on).
			try { a(); }
			catch (Exception e)
			{
				Debug.LogError("Exception in a " + plugin + " callback: " + e);
				Console.Error.WriteLine("Exception in a " + plugin + " callback: " + e);
			}
		}
	}
}
