/*
 * Holds one screen of an immediate-mode GUI as a flat list of QuiItem entries and redraws them
 * with Unity's GUI calls on every OnGUI pass while _Visible is set. Each item's _Type picks the
 * control to draw. Nesting, such as groups and scroll views, comes only from matching begin and
 * end entries in list order. Clicks and toggles go through ProcessEvents, which first calls the
 * overridable OnItemClicked hook and then runs each of the item's QuiEvent entries, mostly by
 * handing screen-stack changes to QuiManager.pInstance. Awake runs Initialize, and then Start runs
 * FirstPreUpdate, where subclasses look up their items by name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class QuiScreen : MonoBehaviour {

	/// <summary>
	/// _Visible gates both Update and OnGUI. _Enable gates only ProcessEvents, so a visible but
	/// disabled screen still draws and edits fields but ignores clicks.
	/// </summary>
	public bool 	_Visible   = true;
	public bool     _Enable    = true;


	/// <summary>
	/// Design-space size of the screen. OnGUI scales the GUI matrix by screen size divided by this
	/// width and height, so item rects are in these units. It is also the background rect and the
	/// outer rect of the screen-wide scroll view.
	/// </summary>
	public	Rect		            _Rect;
	/// <summary>
	/// Drawn in list order, so begin and end entries for groups and scroll views must appear here
	/// in matched pairs.
	/// </summary>
	public List<QuiItem>	        _UiItems;
	/// <summary>
	/// Drawn only inside a PopUPWindow by MyWindowComp; FindItem does not search this list.
	/// </summary>
	public List<QuiItem>             _ItemsOnWindow;

	/// <summary>
	/// When true, OnGUI wraps every item in one scroll view, with _Rect as the viewport and
	/// _ScrollVisibleArea as the content area.
	/// </summary>
	public bool                     _IsScrollView;		// will be set from Editor
	public Vector2                  _ScrollPosition;	// will be updated to remember last position
	public Rect                     _ScrollVisibleArea;
	public Texture                  _Background;

	protected List<QuiItem>					mItemsTobeMoved;
	protected bool							mVerticalScroll;
	protected bool							mHorizontalScroll;

	public AudioClip buttonSfx;


	void Awake()
	{
		Initialize ();
	}

	protected virtual void Initialize()
	{
		mVerticalScroll   = false;
		mHorizontalScroll = false;
	}

	void Start()
	{
		FirstPreUpdate ();
	}

	/// <summary>
	/// Called once from Start, after Awake has run Initialize. Subclasses cache items here with
	/// FindItem, so the items must already be in _UiItems by then.
	/// </summary>
	protected virtual void FirstPreUpdate()
	{
	}

	public virtual void OnEnter()
	{

	}

	public virtual void OnLeave()
	{

	}

	/// <summary>
	/// OnEnter or OnLeave runs before the flags change, so the hooks still see the old _Visible and
	/// _Enable. Showing sets both flags true and hiding sets both false.
	/// </summary>
	public virtual void SetVisibilty(bool isVisble)
	{
		if(isVisble)
		{
			OnEnter();
		}else
		{
			OnLeave();
		}

		_Visible= isVisble;
		_Enable = isVisble;
	}



	/// <summary>
	/// Changes only _Enable and leaves _Visible as it is, so the screen keeps drawing either way.
	/// OnEnter runs when enabling, and OnLeave is not called when disabling.
	/// </summary>
	public virtual void SetVisibiltyA(bool isVisble)
	{
		_Enable = isVisble;
		if(isVisble){
			OnEnter();
		}
		
	}

	/// <summary>
	/// Empty here; Qui_Credits, Qui_GetCoins, Qui_PlayMenu, Qui_Settings and Qui_Story override it
	/// to run their back item through ProcessEvents as if it had been clicked.
	/// </summary>
	public virtual void OnBackKey()
	{

	}



	void Update () 
	{
		// While hidden, for example after a HideScreen event, the items' own Update calls stop as
		// well as their drawing.
		if(_Visible == true)
			GUIUpdate ();
	}



	public virtual void OnTranslateDone()
	{}

	public virtual void GUIUpdate()
	{

		// Count is read once, so an item appended during the loop is first updated on the next
		// frame.
		int len = _UiItems.Count;
		for( int i = 0; i < len; ++i )
			_UiItems[i].Update ();

	}
	/// <summary>
	/// Moves by (x, y) the first BeginGroup item with this name and every item after it, up to the
	/// first EndGroup that follows. The EndGroup itself is not moved, because the loop breaks
	/// before the offset step. Example: with [BeginGroup "a", Button, EndGroup] and x = 10, the
	/// BeginGroup and the Button move right by 10. If no group matches, nothing moves.
	/// </summary>
	public void TranslateGroupItems(string name, float x, float y)
	{
		bool found = false;
		foreach(QuiItem it in _UiItems)
		{
			if(!found && name == it._Name && it._Type == QuiType.BeginGroup)
			{
				found = true;
			}
			else if(found && it._Type == QuiType.EndGroup)
			{
				it._Type = QuiType.EndGroup;
				break;
			}
			if(found)
			{
				it._Rect.x += x;
				it._Rect.y += y;
			}
		}
	}
	/// <summary>
	/// Inserts it just before the first entry that is the same reference as at. If at is not in the
	/// list, nothing is inserted. The break is needed because Insert shifts the list past the
	/// cached length.
	/// </summary>
	public void InsertItem(QuiItem it, QuiItem at)
	{
		int len = _UiItems.Count;
		for( int i = 0; i < len; ++i )
		{
			if(at == _UiItems[i])
			{
				_UiItems.Insert(i, it);
				break;
			}
		}
	}

	public void AddItem(QuiItem it)
	{
		_UiItems.Add (it);
	}

	/// <summary>
	/// Removes every item for which TypeofLB is true, that is each LeaderBoardTemplate item.
	/// </summary>
	public void RemoveAllItemsOfType()
	{
		_UiItems.RemoveAll (TypeofLB);

			}

	bool TypeofLB(QuiItem t)
	{
		if(t._Type==QuiType.LeaderBoardTemplate)
			return true;
		return false;
	}

	public void RemoveItem(string name)
	{
		_UiItems.Remove(FindItem(name));
	}

	/// <summary>
	/// Linear search with an exact, case-sensitive compare. Returns the first match or null, so a
	/// duplicate name hides later items. RemoveItem likewise removes only that first match.
	/// </summary>
	public QuiItem FindItem(string name)
	{
		foreach(QuiItem it in _UiItems)
		{
			if(it._Name == name)
				return it;
		}
		return null;
	}

	public QuiItem FindItemOnWindowScreen(string name)
	{
		foreach(QuiItem it in _ItemsOnWindow)
		{
			if(it._Name == name)
				return it;
		}
		return null;
	}

	/// <summary>
	/// Called by ProcessEvents before the item's events run, so a subclass sees the click before
	/// any screen push or scene load that the click triggers.
	/// </summary>
	public virtual void OnItemClicked(QuiItem it)
	{
	
	}


	/// <summary>
	/// Called from OnGUI when an EditBox's text or a slider's value differs after drawing.
	/// Popup-window TextField items do not raise it.
	/// </summary>
	public virtual void OnValueChanged(QuiItem it)
	{
	}

	/// <summary>
	/// Runs one QuiEvent. _Message carries the scene or screen name for LoadScene, PushScreen,
	/// PushScreenA and SwitchScreen. PlayVO and UserDefined do nothing here. HideScreen clears only
	/// _Visible and leaves _Enable as it is.
	/// </summary>
	void OnEvent(QuiEvent uiEvent)
	{
	switch(uiEvent._Type)
		{
		case QuiEventType.ExitApplication:
			{
				// Call any save here
				PlayerPrefs.Save();
				break;
			}
		case QuiEventType.LoadScene:
			{	 
				Utils.LoadLevel(uiEvent._Message);
				break;
			}
		
		case QuiEventType.PopScreen:
			{		
				QuiManager.pInstance.PopScreen();
				break;
			}
		case QuiEventType.PushScreen:
			{		
				QuiManager.pInstance.PushScreen(uiEvent._Message);
				break;
			}
		case QuiEventType.PlayVO:
			{		
				break;
			}
		case QuiEventType.SwitchScreen:
			{		
				QuiManager.pInstance.SwitchScreen(uiEvent._Message);
				break;
			}
		case QuiEventType.UserDefined:
			{
				break;
			}
		case QuiEventType.HideScreen:
			{
				_Visible = false;
				break;
			}
		case QuiEventType.PushScreenA:
			{
				QuiManager.pInstance.PushScreenA(uiEvent._Message);
				break;
			}
			
		}
	}

	public void ProcessEvents(QuiItem it)
	{
		// Both the item and the screen must be enabled, or neither the hook nor the events run.
		if(it._Enable == false || _Enable == false)
			return;

		OnItemClicked( it );

		// Events run in array order, so a PopScreen listed before a PushScreen pops first.
		foreach(QuiEvent e in it._Events )
			OnEvent( e );
	}

	void OnGUI()
	{

		if(_Visible == false)
			return;

		// Screen size over design size. Example: a 1280x720 screen with a 640x360 _Rect gives 2
		// and 2, which doubles every rect. Width and height scale separately, so a different
		// aspect ratio stretches the layout.
		float widthRatio  = Screen.width  / _Rect.width;
		float heightRatio = Screen.height / _Rect.height;
		
		// Set on every pass because GUI.matrix applies to all GUI calls that follow in this OnGUI.
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(widthRatio, heightRatio, 1));
		
		if(_Background != null)
		{
			Rect rt = _Rect;
			GUI.DrawTexture(rt, _Background);
		}

		// Begins after the background, so the background stays fixed; the matching EndScrollView
		// comes after the item loop.
		if(_IsScrollView)
			_ScrollPosition = GUI.BeginScrollView(_Rect,
		                                      _ScrollPosition, 
		                                      _ScrollVisibleArea);


		foreach( QuiItem it in _UiItems )
		{

			if(it._Visibility == false)
				continue;

			// The skin changes only when an item's skin differs from the current one.
			if(GUI.skin != it._skin)
				GUI.skin = it._skin;
			
			Rect rt   = it._Rect;

			GUI.enabled  = it._Enable;

			switch( it._Type )
			{

			case QuiType.Button:
			{	if(GUI.Button ( rt, it._Caption ))
				ProcessEvents( it );
				break;
			}

			
				
			case QuiType.EditBox:
			{
				string tmp = it._Caption;

			    it._Caption = GUI.TextField(rt, tmp);

				if(tmp != it._Caption) 
				{
					OnValueChanged(it);
				}
				break;
			}

			case QuiType.RepeatButton:
			{
				
				if(GUI.RepeatButton (rt, it._Caption ))
				{
					ProcessEvents( it );
				}
				break;
			}
				
			case QuiType.VerticalSlider:
			{
				float sliderTmp =  it._SliderCurPos;

				// Max is passed before min, so _SliderMax sits at the top of the vertical slider.
				it._SliderCurPos = GUI.VerticalSlider(rt, it._SliderCurPos, it._SliderMax, it._SliderMin );

				if(!it._SliderCurPos.Equals(sliderTmp))
				{
					OnValueChanged(it);
				}
				break;
			}

			case QuiType.HorizontalSlider:
			{

				float sliderTmp =  it._SliderCurPos;
				it._SliderCurPos = GUI.HorizontalSlider(rt, it._SliderCurPos, it._SliderMin, it._SliderMax );
				
				if(!it._SliderCurPos.Equals(sliderTmp))
					OnValueChanged(it);
				
				break;
			}
			
			case QuiType.Text:
			{
				GUI.Label( rt, it._Caption );
				break;
			}
			case QuiType.Image:
			{

				// CurrentTextureID picks the frame; an index outside _TexIfAny throws.
				GUI.DrawTexture( rt, it._TexIfAny[it.CurrentTextureID] );
				break;
			}


			case QuiType.BeginGroup:
			{
				// The optional first texture is drawn in the enclosing coordinates as the group's
				// background. Rects of the items up to the matching EndGroup are relative to this
				// group's origin.
				if(it._TexIfAny != null && it._TexIfAny.Length> 0)
					GUI.DrawTexture( rt, it._TexIfAny[0] );

				GUI.BeginGroup( rt );
				break;
			}
			
			case QuiType.EndGroup:
			{
				GUI.EndGroup();
				break;
			}
				
			case QuiType.ProgressBar:
			{
				// Texture 0 is the full track. After the value is clamped to [_SliderMin,
				// _SliderMax], texture 1 covers the left fraction _SliderCurPos / _SliderMax, with
				// matching tex coords so it is cropped, not squashed. Example: 30 of max 120 gives
				// 0.25, so a 200-wide bar fills 50 units.
				GUI.DrawTexture( rt,  it._TexIfAny[0] );

				if(it._SliderCurPos > it._SliderMax)
					it._SliderCurPos = it._SliderMax;
				else if(it._SliderCurPos < it._SliderMin)
					it._SliderCurPos = it._SliderMin;
											
				float currpos = (it._SliderCurPos  / it._SliderMax);
				rt.width *= currpos;			// Hack
				
				GUI.DrawTextureWithTexCoords(rt, it._TexIfAny[1], new Rect(0,0,currpos,1));
				break;
			}

			case QuiType.ProgressBarBtype:
			{
				// Draws three layers: texture 2 over the full rect rt1, texture 1 cropped as in
				// ProgressBar, then texture 0 over the full rect, so at least three textures are
				// needed.
				Rect rt1   = it._Rect;


				if(it._SliderCurPos > it._SliderMax)
					it._SliderCurPos = it._SliderMax;
				else if(it._SliderCurPos < it._SliderMin)
					it._SliderCurPos = it._SliderMin;

				float currpos = (it._SliderCurPos  / it._SliderMax);
				rt.width *=currpos ;			// Hack
				
				GUI.DrawTextureWithTexCoords(rt1, it._TexIfAny[2], new Rect(0,0,1,1));

				GUI.DrawTextureWithTexCoords(rt, it._TexIfAny[1], new Rect(0,0,currpos,1));
				
				GUI.DrawTexture( rt1,  it._TexIfAny[0] );
				break;
			}


			// _SliderMax is the loop length in seconds, and the frames share it evenly. Example: 4
			// textures over 2 s at ElapsedTime 1.2 give (1.2 / 2) * 4 = 2.4, so frame 2. Once
			// ElapsedTime passes 2, both values reset to frame 0.
			case QuiType.AnimTexture:
			{
				it.ElapsedTime  += Time.deltaTime;
			    it.CurrentTextureID = (int)((it.ElapsedTime/it._SliderMax) * it._TexIfAny.Length);
               	
				if(it.ElapsedTime > it._SliderMax)
				{
					it.CurrentTextureID = 0;
                    it.ElapsedTime  = 0;
				}
            	
				GUI.DrawTexture( rt, it._TexIfAny[it.CurrentTextureID] );
				break;
			}
	
			case QuiType.Box:
			{
				GUI.Box(rt, string.Empty);
				break;
			}

			// A changed check state goes through ProcessEvents like a click, not through
			// OnValueChanged, so the item's events run on both checking and unchecking.
			case QuiType.Toggle:
			{
				bool tmp = it._CheckButton;
				it._CheckButton = GUI.Toggle(rt, it._CheckButton, it._Caption);

				if(it._CheckButton != tmp)
				{
					ProcessEvents(it);
				}
				
				break;
			}
			
			// Uses the same _ScrollPosition and _ScrollVisibleArea as the screen-wide scroll view.
			case QuiType.ScrollViewBegin:
			{
				_ScrollPosition = GUI.BeginScrollView( rt,
				                                      _ScrollPosition, 
				                                      _ScrollVisibleArea);
				break;
			}
			
			case QuiType.ScrollViewEnd:
			{
				GUI.EndScrollView();
				break;
			}
			
			case QuiType.PopUPWindow:
			{
				// The window id is parsed from _Name, so the name must be an integer string or
				// int.Parse throws. MyWindowComp draws the window's contents.
				GUI.Window (int.Parse( it._Name), rt, MyWindowComp, string.Empty);
				break;	
			}
			
			case QuiType.LeaderBoardTemplate:
			{
				LeaderBoardRow(it._Rect,it);	

				break;
			}
					
			}
		}

		if(_IsScrollView)
			GUI.EndScrollView();
	}



	/// <summary>
	/// GUI.Window callback that draws _ItemsOnWindow with rects relative to the window. It handles
	/// only Button, Text and TextField types and does not use windowID. TextField input is capped
	/// at 200 characters and raises no OnValueChanged.
	/// </summary>
	public void MyWindowComp(int windowID)
	{

		foreach( QuiItem it in _ItemsOnWindow )
		{

			if(it._Visibility == false)
				continue;

			if(GUI.skin != it._skin)
				GUI.skin = it._skin;
			
			Rect rt   = it._Rect;
			
			GUI.enabled  = it._Enable;

			if(it._Type == QuiType.Button)
			if(GUI.Button ( rt, it._Caption ))
				ProcessEvents( it );

			if(it._Type == QuiType.Text)
			{
				GUI.Label( rt, it._Caption );
			}
			
			if(it._Type == QuiType.TextField)
			{

				it._Caption = GUI.TextField(rt, it._Caption,200);
			}
			
		}


	}

	/// <summary>
	/// Draws one row at fixed offsets from StartPos: _Caption at x, texture 0 at x + 50, _Name at x
	/// + 200 and _highscore at x + 500. Only StartPos's x and y are used, not its size.
	/// </summary>
	void LeaderBoardRow (Rect StartPos,QuiItem it)
	{

		GUI.Label(new Rect(StartPos.x,StartPos.y, 30f, 50f), it._Caption);
		GUI.DrawTexture(new Rect(StartPos.x + 50 , StartPos.y, 50f, 50f),it._TexIfAny[0]);
		GUI.Label(new Rect(StartPos.x +200,StartPos.y, 250f, 40f),it._Name);
		GUI.Label(new Rect(StartPos.x +500, StartPos.y, 100f, 50f),it._highscore);


	}

	void OnApplicationFocus(bool focus) 
	{
		// Pauses all audio while the app is out of focus and resumes it when focus returns.
		if(focus == false)
			AudioListener.pause = true;
		else if(focus == true)
			AudioListener.pause = false;
	}

	void OnApplicationQuit()
	{
		// set TimeOn Plsy to zero
		PlayerPrefs.SetInt("TimeOfPlay",0);
		PlayerPrefs.SetInt("LIkeMetime",0);
	}

}
