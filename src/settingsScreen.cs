/*
 * Settings screen with a sound checkbox. Tapping Sound flips levelstats.SoundOn and soundTick to
 * opposite values. It sets AudioListener.volume to 0 when SoundOn becomes true and to 1 when
 * SoundOn becomes false. It saves "False" under "soundTick" when soundTick becomes true, and
 * "True" otherwise.
 */
using UnityEngine;

public class settingsScreen : QuiScreen {
	
	public Texture2D checkBoxOn;
	public Texture2D checkBoxOff;
	public GameObject tutorial;
	bool tutorialOn;
	QuiItem checkBox;
	QuiItem tutorialCB;

	protected override void FirstPreUpdate ()
	{
		base.FirstPreUpdate ();
		checkBox = FindItem ("SoundCheckBox");
		tutorialCB = FindItem ("TutorialCheckBox");
	}
	public override void OnEnter ()
	{
		
	}

	public override void OnItemClicked (QuiItem it)
	{
		base.OnItemClicked (it);
		if(it._Name == "Sound")
		{
			if(levelstats.SoundOn)
			{
				checkBox._TexIfAny[0] = checkBoxOn;
				levelstats.SoundOn = false;
				levelstats.soundTick = true;
				AudioListener.volume = 1f;
				PlayerPrefs.SetString("soundTick","False");
			}
			else{
				checkBox._TexIfAny[0] = checkBoxOff;
				levelstats.SoundOn = true;
				levelstats.soundTick = false;
				PlayerPrefs.SetString("soundTick","True");
				AudioListener.volume = 0f;
			}
		}
	}
	/// <summary>
	/// Redraws the checkbox from soundTick every frame, so soundTick alone decides which texture
	/// shows.
	/// </summary>
	void Update()
	{
		if(levelstats.soundTick)
		{
			checkBox._TexIfAny[0] = checkBoxOn;
		}
		else
		{
			checkBox._TexIfAny[0] = checkBoxOff;
		}
	}
}
