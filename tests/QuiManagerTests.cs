using UnityEngine;
using UnityPlayer;
using Xunit;

public class QuiManagerTests
{
	static bool registered;

	/// <summary>
	/// A QuiManager with screens A (first), B (a Qui_Story whose back button pops) and C.
	/// </summary>
	static QuiManager Boot()
	{
		Runtime.Reset();
		Host.Register();
		if (!registered)
		{
			Runtime.RegisterScene("QuiTest", () =>
			{
				var manager = Build.Manager("A");
				Build.Screen<QuiScreen>(manager.transform, "A", Build.Text("title", 10, 10, 100, 30, "Screen A"));
				Build.Screen<Qui_Story>(manager.transform, "B",
					Build.Button("back", 10, 10, 100, 30, "Back", Build.Ev(QuiEventType.PopScreen)));
				Build.Screen<QuiScreen>(manager.transform, "C");
			});
			registered = true;
		}
		Runtime.LoadScene("QuiTest");
		Runtime.Step();
		return QuiManager.pInstance;
	}

	[Fact]
	public void FirstScreenShowsAndScreensSwitchPushAndPop()
	{
		QuiManager manager = Boot();
		Assert.True(manager.IsScreenActive("A"));
		Assert.True(manager.FindScreen("A")._Visible);
		Assert.False(manager.FindScreen("B")._Visible);
		Assert.Contains(GUI.Drawn, r => r.Caption == "Screen A");

		manager.PushScreen("B");
		Assert.True(manager.IsScreenActive("A") && manager.IsScreenActive("B"));

		// Escape is the back key of the top screen: B's back button pops it.
		Host.Key(KeyCode.Escape);
		Assert.False(manager.IsScreenActive("B"));
		Assert.False(manager.FindScreen("B")._Visible);
		Assert.True(manager.IsScreenActive("A"));

		manager.SwitchScreen("C");
		Assert.False(manager.IsScreenActive("A"));
		Assert.True(manager.IsScreenActive("C"));

		// An unknown name leaves nothing visible.
		manager.SwitchScreen("nowhere");
		Assert.False(manager.IsScreenActive("C"));
		Assert.False(manager.FindScreen("C")._Visible);
	}

	[Fact]
	public void TappingAPopButtonAndPoppingTheLastScreen()
	{
		QuiManager manager = Boot();
		manager.PushScreen("B");
		Runtime.Step();
		GUI.Record back = GUI.Drawn.Find(r => r.Caption == "Back");
		Host.Tap(back.Pixels.x + 5, back.Pixels.y + 5);
		Assert.False(manager.IsScreenActive("B"));

		// Popping the only screen leaves the stack empty and nothing shown.
		manager.PopScreen();
		Assert.False(manager.IsScreenActive("A"));
		Assert.False(manager.FindScreen("A")._Visible);
	}
}
