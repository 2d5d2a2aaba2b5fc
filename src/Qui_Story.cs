/*
 * A QuiScreen that puts its back item at the top, 80% across and 15% of the screen width wide, and
 * maps the back key to that item.
 */
using UnityEngine;

public class Qui_Story : QuiScreen {
	
	
	QuiItem back;

	protected override void FirstPreUpdate()
	{
		base.FirstPreUpdate ();

		back = FindItem ("back");
		
		

		back._Rect.x = (80*Screen.width) /100;
		back._Rect.y = 0;
		back._Rect.width = (15*Screen.width) /100 ;
		back._Rect.height = (5*Screen.width) /100;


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


}
