// Stand-in for the UIToolkit plugin (UIToolkit, UIButton, UIText, UITextInstance), written from
// the calls in MainMenu.cs, menu.cs and jumpBtn.cs. A button is only a screen rectangle: nothing
// is drawn, and a tap inside a visible button raises onTouchDown with that button.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The sprite/text manager the scene assigns to the screens; only passed around.</summary>
public class UIToolkit : MonoBehaviour
{
}

/// <summary>Text manager made from a font file; nothing is drawn.</summary>
public class UIText
{
	public UIText(UIToolkit manager, string fontName, string textureFilename)
	{
	}
}

/// <summary>A piece of text made by UIText; src only names the type.</summary>
public class UITextInstance
{
}

/// <summary>
/// A button with a pixel rectangle, top-left origin (like GUI rects). Taps come from the engine
/// stand-in's Input: on the frame Input.GetMouseButtonDown(0) is true, the last created visible
/// button holding the mouse position gets onTouchDown.
/// </summary>
public class UIButton
{
	static readonly List<UIButton> buttons = new List<UIButton>();

	UIToolkit manager;
	float left, top, width = 100, height = 50;

	public event Action<UIButton> onTouchDown;

	/// <summary>Hidden buttons take no taps.</summary>
	public bool hidden { get; set; }

	/// <summary>Texture file name given at create (for the Player's screen print).</summary>
	public string filename { get; private set; }

	/// <summary>Screen pixels, top-left origin (for the Player's screen print).</summary>
	public Rect rect { get { return new Rect(left, top, width, height); } }

	/// <summary>
	/// UIToolkit's y-down space: x is the left pixel, y is the top pixel negated (so moving down
	/// makes y smaller), z is 0.
	/// </summary>
	public Vector3 position
	{
		get { return new Vector3(left, -top, 0f); }
		set { left = value.x; top = -value.y; }
	}

	/// <summary>Makes a 100x50 pixel button whose top-left corner is at xPos, yPos.</summary>
	public static UIButton create(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos)
	{
		UIButton b = new UIButton();
		b.manager = manager;
		b.filename = filename;
		b.left = xPos;
		b.top = yPos;
		buttons.Add(b);
		// Subscribe once (re-adding after -= also survives a reset of the event's subscribers).
		Runtime.BeforeUpdate -= CheckTaps;
		Runtime.BeforeUpdate += CheckTaps;
		return b;
	}

	/// <summary>Takes the button off the screen for good.</summary>
	public void destroy()
	{
		buttons.Remove(this);
	}

	public void setSize(float width, float height)
	{
		this.width = width;
		this.height = height;
	}

	/// <summary>Percents are fractions (0..1) of Screen.height and Screen.width.</summary>
	public void positionFromTopLeft(float percentFromTop, float percentFromLeft)
	{
		top = Screen.height * percentFromTop;
		left = Screen.width * percentFromLeft;
	}

	/// <summary>The bottom edge sits percentFromBottom of Screen.height above the screen bottom.</summary>
	public void positionFromBottomLeft(float percentFromBottom, float percentFromLeft)
	{
		top = Screen.height * (1f - percentFromBottom) - height;
		left = Screen.width * percentFromLeft;
	}

	/// <summary>Buttons not hidden, creation order (host side: for the Player's screen print).</summary>
	public static List<UIButton> visibleButtons
	{
		get
		{
			List<UIButton> list = new List<UIButton>();
			foreach (UIButton b in buttons)
				if (!b.hidden && !b.ManagerDestroyed())
					list.Add(b);
			return list;
		}
	}

	/// <summary>Host side: forgets every button; the Player calls it when a scene loads.</summary>
	public static void Clear()
	{
		buttons.Clear();
	}

	// A button whose manager was set and has since been destroyed belongs to a gone scene.
	bool ManagerDestroyed()
	{
		return (object)manager != null && manager == null;
	}

	static void CheckTaps()
	{
		buttons.RemoveAll(b => b.ManagerDestroyed());
		if (!Input.GetMouseButtonDown(0))
			return;
		Vector3 m = Input.mousePosition;
		float x = m.x, y = Screen.height - m.y;
		for (int i = buttons.Count - 1; i >= 0; i--)
		{
			UIButton b = buttons[i];
			if (!b.hidden && x >= b.left && x < b.left + b.width && y >= b.top && y < b.top + b.height)
			{
				if (b.onTouchDown != null)
					b.onTouchDown(b);
				return;
			}
		}
	}
}
