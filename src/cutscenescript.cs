/*
 * Story screen that fills three text items with the intro story and starts the game when "play" is
 * tapped.
 */
using UnityEngine;

public class cutscenescript : QuiScreen {
	QuiItem story1;
	QuiItem story2;
	QuiItem story3;
	protected override void FirstPreUpdate ()
	{
		base.FirstPreUpdate ();
		// Items are looked up once here; GUIUpdate depends on all three being found.
		story1 = FindItem("story1");
		story2 = FindItem("story2");
		story3 = FindItem("story3");
	}
	public override void OnItemClicked (QuiItem it)
	{
		if(it._Name == "play")
		{
			// Loads the scene named "loadingScreenMain", so that scene must be in the build
			// settings.
			Application.LoadLevel("loadingScreenMain");
		}
	}
	public override void OnEnter ()
	{

	}
	public override void GUIUpdate ()
	{
		base.GUIUpdate ();
		
		// Captions are reassigned on every GUI update, so any value set on these items elsewhere
		// is overwritten.
		story1._Caption = "Not so long ago, there was a place called 'Zoo'. This place housed different kinds of animals. All animals were displayed in cages and they were given food at regular intervals. The only problem was, none of the animals liked to be caged, they felt it was trapped and curbed their lifestyle.";
		story2._Caption = "The animals were getting bored of being cramped daily and hence were looking for a chance to escape. One fine day, the chance presents itself. The animal takes it. It has successfully escaped from the cage, evaded the guards and has almost reached near the entrance, there is a guard chasing it.";
		story3._Caption = "The only thing running in its mind now is, escape to the forest, never come back again........";
	}
}
