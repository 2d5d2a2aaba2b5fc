/*
 * Credits screen that scrolls its content on its own. Entering resets the scroll to the top and
 * moves most items to x = 40. Each GUI update advances the scroll by one until it reaches 1000,
 * then wraps it to 0.
 */
using UnityEngine;

public class credits : QuiScreen{
	protected override void FirstPreUpdate ()
	{
		_ScrollPosition.y = 0;
	}
	public override void OnEnter()
	{
		_ScrollPosition.y = 0;
		foreach(QuiItem item in _UiItems)
		{
			if(item._Type != QuiType.ScrollViewBegin && (item._Name != "back" && item._Name != "CopyRights" && item._Name !="Title") 
			 )
				{
					item._Rect.x = 40;
				}
		}
	}
	public override void GUIUpdate ()
	{
		base.GUIUpdate ();
		
		if(_ScrollPosition.y<1000)
		{
			_ScrollPosition.y++;
		}
		else
		{
			_ScrollPosition.y = 0;
		}
	}
}
