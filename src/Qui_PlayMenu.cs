/*
 * A QuiScreen that plays a click sound on each handled click, maps the back key to its back item,
 * and sets Time.timeScale to 1 for SinglePlayer, TwoPlayer and HoldIt.
 */
using UnityEngine;

public class Qui_PlayMenu : QuiScreen {
	
	
	QuiItem back;

	public AudioClip menuSoundClick;
	
	protected override void FirstPreUpdate()
	{
		base.FirstPreUpdate ();

		back = FindItem ("back");

	}
	
	
	public override void OnBackKey()
	{
		base.OnBackKey ();
		ProcessEvents(back);
	}
	
	public override void OnItemClicked(QuiItem it)
	{
		base.OnItemClicked (it);
		audio.PlayOneShot(menuSoundClick);

		if(it._Name =="SinglePlayer")
		{
			Time.timeScale = 1;
			
		}

		if(it._Name =="TwoPlayer")
		{
			Time.timeScale = 1;
		}

		if(it._Name == "HoldIt")
		{
			Time.timeScale = 1;
		}
		
	}
	
}
