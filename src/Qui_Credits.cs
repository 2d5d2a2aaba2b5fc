/*
 * A QuiScreen whose back key runs its back item's events; its empty SetVisibilty override ignores
 * visibility changes.
 */
using UnityEngine;

public class Qui_Credits : QuiScreen {


	QuiItem back;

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
	}

	public override void SetVisibilty(bool isVisble)
	{
	}
}
