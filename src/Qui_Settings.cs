/*
 * A QuiScreen that places its four items as percentages of the screen size in FirstPreUpdate. A
 * sound check box toggles game audio and swaps its button skin between checkBoxOn and checkBoxOff.
 */
using UnityEngine;

public class Qui_Settings : QuiScreen {

	

	public bool boxOn=true;

	public Texture2D checkBoxOn;
	public Texture2D checkBoxOff;

	public AudioClip menuSoundClick;

	public bool boxOff;

	QuiItem soundCheckBox;
	QuiItem back;
		QuiItem sound;
	QuiItem credits;
	/// <summary>
	/// Both sizes are computed from Screen.width when the component is constructed, with integer
	/// division. Example: a width of 1280 gives 384 by 102.
	/// </summary>
	int ButtonSizeWidth = (30*Screen.width) /100;
	int ButtonSizeHeight= (8*Screen.width) /100;
	protected override void FirstPreUpdate()
	{
		base.FirstPreUpdate ();
		soundCheckBox 	= FindItem ("soundCheckBox");
		back	  		= FindItem ("back");
		sound = FindItem("sound");
		credits  = FindItem ("credits");



		// These overwrite the items' designed rects, so layout changes belong here, not only in
		// the item data.
		soundCheckBox._Rect.x = (60*Screen.width) /100;
		soundCheckBox._Rect.y = (25*Screen.height) /100;
		soundCheckBox._Rect.width = ButtonSizeWidth/2 ;
		soundCheckBox._Rect.height = ButtonSizeHeight ;
		back._Rect.x = (80*Screen.width) /100;
		back._Rect.y = 0;
		back._Rect.width = (15*Screen.width) /100 ;
		back._Rect.height = (5*Screen.width) /100;

		sound._Rect.x = (25*Screen.width) /100;
		sound._Rect.y = (25*Screen.height) /100;
		sound._Rect.width = ButtonSizeWidth ;
		sound._Rect.height = ButtonSizeHeight;

		credits._Rect.x = (35*Screen.width) /100;
		credits._Rect.y = (40*Screen.height) /100;
		credits._Rect.width = ButtonSizeWidth ;
		credits._Rect.height = ButtonSizeHeight ;


	}

	public override void OnBackKey()
	{
		base.OnBackKey ();
		ProcessEvents(back);
	}

	public override void OnItemClicked(QuiItem it)
	{

		audio.PlayOneShot(menuSoundClick);
		base.OnItemClicked (it);

		// boxOn and boxOff stay opposite. The first click, with boxOn true, shows checkBoxOff and
		// pauses audio, then flips the flags. The next click shows checkBoxOn, unpauses audio and
		// flips them back.
		if(it._Name == "soundCheckBox")
		{

			if (boxOn) {

				soundCheckBox._skin.button.normal.background = checkBoxOff;
				soundCheckBox._skin.button.active.background = checkBoxOff;
				AudioListener.pause=true;
				Debug.Log("clickd");
			}
			if (boxOff) {
				soundCheckBox._skin.button.normal.background = checkBoxOn;
				soundCheckBox._skin.button.active.background = checkBoxOn;
				AudioListener.pause=false;
			}

			if (boxOn) {
				boxOff = true;
				boxOn = false;
			} 


			else {
				boxOff = false;
				boxOn = true;
			}
		
		}

	}
	
}
