/*
 * Singleton that registers its child QuiScreens by GameObject name, hides them, and keeps an
 * ordered list of active screen names whose last entry is the top screen. SwitchScreen replaces
 * the list, PushScreen and PushScreenA add to it, and PopScreen removes the top and shows the one
 * below. The top screen receives the back key.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuiManager : MonoBehaviour
{
    public string _FirstScreen;
    /// <summary>
    /// Display order, with the last entry on top; IsScreenActive checks keep a name from appearing
    /// twice.
    /// </summary>
    private List<string> _ActiveScreens;
    private Dictionary<string, QuiScreen> _AllScreens;

	private bool mBackPressed;

	public Font smallResolutionFont;
	public static Font smallResolutionFontObj;

	public Font defaultFontSize;
	public static Font defaultFontSizeObj;
    // Use this for initialization
    void Awake()
    {
        _AllScreens = new Dictionary<string, QuiScreen>();
        _ActiveScreens = new List<string>();

        // Set in Awake so other objects can use pInstance from their Start.
        mInstance = this;
        QuiScreen[] screens = gameObject.GetComponentsInChildren<QuiScreen>();
        foreach (QuiScreen screen in screens)
        {
            screen._Visible = false; //hide all screen.

            // Unnamed screens are skipped; for a duplicate name the first screen found is kept and
            // the rest are logged.
            if (screen.gameObject.name != string.Empty)
            {
                if (_AllScreens.ContainsKey(screen.gameObject.name))
                {
                    Debug.LogError("QuiScreen Gameobject must have unique name." + screen.gameObject.name + " already exists");
                }
                else
                {
                    _AllScreens.Add(screen.gameObject.name, screen);
                }
            }
        }
    }

    #region Property
    static QuiManager mInstance = null;
    public static QuiManager pInstance { get { return mInstance; } }

    #endregion

    void Start()
    {
        SwitchScreen(_FirstScreen);

		smallResolutionFontObj = smallResolutionFont;
		defaultFontSizeObj = defaultFontSize;
    }

    #region API

    void Update()
    {
	 // mBackPressed allows one back action per press until the key is released; presses during a
	 // level load are ignored.
	 if (Input.GetKeyDown (KeyCode.Escape)&& !mBackPressed && !Application.isLoadingLevel) {
			if (_ActiveScreens.Count > 0)
						{
							QuiScreen scr = FindScreen(_ActiveScreens[_ActiveScreens.Count - 1]);
							scr.OnBackKey();
						}
			mBackPressed = true;
		}

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			mBackPressed = false;
		}
    }

    public void HideAllScreens()
    {
        foreach (string stName in _ActiveScreens)
            _AllScreens[stName].SetVisibilty(false);
        _ActiveScreens.Clear();
    }

	public bool IsScreenActive(string name)
	{
		foreach (string screenName in _ActiveScreens)
		{
			if (screenName == name)
			{
				return true;
			}
		}

		return false;
	}

    /// <summary>
    /// An unknown name leaves every screen hidden and the list empty.
    /// </summary>
    public void SwitchScreen(string name)
    {
        HideAllScreens();
        if (_AllScreens.ContainsKey(name))
        {
            _AllScreens[name].SetVisibilty(true);
            if (!IsScreenActive(name))
            	_ActiveScreens.Add(name);
        }
    }

    public void PushScreen(string name)
    {
        if (_AllScreens.ContainsKey(name))
        {
            _AllScreens[name].SetVisibilty(true);
            if (!IsScreenActive(name))
            	_ActiveScreens.Add(name);
        }
    }

	/// <summary>
	/// Hides the current top with SetVisibiltyA but leaves it in the list, so PopScreen shows it
	/// again: from [A, LeaderBoard], pushing "NoInternetScreen" and then popping returns to
	/// LeaderBoard.
	/// </summary>
	public void PushScreenA(string name)
	{
		string prevEntry = string.Empty;
		if (_ActiveScreens.Count > 0)
		{
			prevEntry = _ActiveScreens[_ActiveScreens.Count-1];
			_AllScreens[prevEntry].SetVisibiltyA(false);
		}

		if (_AllScreens.ContainsKey(name))
		{
			_AllScreens[name].SetVisibilty(true);
			if (!IsScreenActive(name))
				_ActiveScreens.Add(name);
		}
	}

	public void PopScreen()
	{
		string prevEntry = string.Empty;
		if (_ActiveScreens.Count > 0)
		{
			prevEntry = _ActiveScreens[_ActiveScreens.Count-1];
		}

		if (prevEntry != string.Empty)
		{
			_AllScreens[prevEntry].SetVisibilty(false);
			_ActiveScreens.Remove(prevEntry);
			if (_ActiveScreens.Count>0)
					prevEntry = _ActiveScreens[_ActiveScreens.Count-1];
			else
					prevEntry = string.Empty;
			if (prevEntry != string.Empty)
			{
				_AllScreens[prevEntry].SetVisibilty(true);
			}
		}
	}

	public QuiScreen FindScreen(string name)
	{
		if (_AllScreens.ContainsKey(name))
		return _AllScreens[name];
		// Unknown names give null.
		return null;
	}
    #endregion
}
