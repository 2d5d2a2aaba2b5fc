/*
 * Builds a menu whose one play button comes from the gameUi toolkit and loads the loading scene
 * when touched. Every created UI object is recorded in a list so that OnDisable can tear them all
 * down without knowing their types.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Creates a play button each time it is enabled and destroys it when disabled; the play button
/// loads the loading scene.
/// </summary>
public class MainMenu : UIScreen
{
	public UIToolkit gameUi;
	public UIToolkit textManager;
	private int buttonWidth = 200;
	private int buttonHeight = 60;
	
	UIButton pauseBtn;
	UIText txt;
	UITextInstance title;
	
	public static bool takeTwo = false;
	
	UITextInstance startText;
	
	UIButton playbtn;
	UITextInstance playbtnText;
	
	
	ArrayList addAllUIObjects;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	void OnEnable()
	{
		txt = new UIText(textManager, "prototype", "prototype.png");
			
		playbtn = UIButton.create(gameUi, "cutsceneplay1.png", "cutsceneplay1.png", 0, 0);
		playbtn.setSize(150,150);
		playbtn.positionFromTopLeft(.1f, .1f);
		playbtn.onTouchDown += delegate(UIButton obj)
		{
			Application.LoadLevel("loadingScreenMain");
		};
		
		// The list is rebuilt on every enable, so a later disable destroys only the objects from
		// the latest enable.
		addAllUIObjects = new ArrayList();
		addAllUIObjects.Add(playbtn);
	}
	
	public void OnDisable()
	{
		if(addAllUIObjects != null)
		{
			for(int i=0; i<addAllUIObjects.Count; i++)
			{
				// Null entries are skipped. Each remaining object is destroyed by calling its
				// public method named destroy through reflection, so anything added to this list
				// needs such a method.
				if(addAllUIObjects[i] != null)
					addAllUIObjects[i].GetType().GetMethod("destroy").Invoke(addAllUIObjects[i], null);
			}
		}
	}
	
	
	
	/// <summary>
	/// Moves the button right by 5 per frame while the play button's x is below 10; from x = 0 that
	/// takes two frames (0 to 5 to 10).
	/// </summary>
	IEnumerator marqueePlayButton(UIButton playButton)
	{
		while(playbtn.position.x < 10)
		{
			Vector3 pos = playButton.position;
			pos.x += 5f;
			playButton.position = pos;
			yield return 0;
		}
	}
	
	/// <summary>
	/// After three seconds, lowers y by 2 per frame for as long as the play button's y stays below
	/// 100.
	/// </summary>
	IEnumerator marqueeVerti(UIButton playButton)
	{	
		
		yield return new WaitForSeconds(3);
		
		while(playbtn.position.y < 100)
		{
			Vector3 pos = playButton.position;
			pos.y -= 2;
			playButton.position = pos;
			yield return 0;
		}
	}
}
