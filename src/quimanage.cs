/*
 * Keeps every UIScreen under this object in a registry keyed by GameObject name, plus a list of
 * the screens now shown. Awake collects the screens, deactivates them and publishes this instance
 * through pInstance. Start then shows _firstScreen. PushScreen shows a screen alongside the
 * visible ones, while SwitchScreen hides them all first.
 */
using UnityEngine;
using System.Collections.Generic;


public class quimanage : MonoBehaviour {
	
	string _currentScreen;                      // Current screen
	
	
	public string _firstScreen;
	
	List<string> _ActiveScreens;
	Dictionary<string, UIScreen> _AllScreens;
	
	
	static quimanage mInstance;
	
	
	public static quimanage pInstance
	{
		get {
			return mInstance;
		}
	}
	
	void Awake() 
	{
		
		_AllScreens = new Dictionary<string, UIScreen> ();
		_ActiveScreens = new List<string>();
		
		mInstance = this;       
		
		
		// The default call skips inactive objects, so only screens active at Awake are registered.
		UIScreen[] _allScreens = gameObject.GetComponentsInChildren<UIScreen>();
		
		Debug.Log(_allScreens.Length);
		foreach(UIScreen uiScreen in _allScreens)
		{
		
			
			Debug.Log(uiScreen.name);
			
			uiScreen.gameObject.SetActiveRecursively(false);
			
			// Screens with an empty name are never registered. For a duplicate name, the first
			// screen found is kept and an error is logged.
			if(uiScreen.gameObject.name != string.Empty)
			{
				if(_AllScreens.ContainsKey(uiScreen.gameObject.name))
				{
					Debug.LogError("QuiScreen Gameobject must have unique name." + uiScreen.gameObject.name + " already exists");
				}
				else
				{
					_AllScreens.Add(uiScreen.gameObject.name, uiScreen);
				}
			}		
		}
			
	}
	
	// Use this for initialization
	void Start () {
		PushScreen(_firstScreen);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void HideAllScreens()
	{
		foreach(string _ScreenName in _ActiveScreens)
		{
			_AllScreens[_ScreenName].SetVisibilty(false);
		}
		
		// Clearing after hiding leaves IsScreenActive false for every name.
		_ActiveScreens.Clear();
	}
	
	public bool IsScreenActive(string name)
	{
		
		foreach(string _ScreenName in _ActiveScreens)
		{
			if(_ScreenName == name)
				return true;
		}
		
		return false;
	}
	
	public void SwitchScreen(string name)
	{			
		HideAllScreens();
		
		// An unregistered name is ignored, so switching to one leaves no screen visible.
		if(_AllScreens.ContainsKey(name))
		{
			_AllScreens[name].SetVisibilty(true);
			
			if(!IsScreenActive(name))
			{
				_ActiveScreens.Add(name);
			}			
		}
	}
	
	public void PushScreen(string name)
	{		
		if(_AllScreens.ContainsKey(name))
		{
			_AllScreens[name].SetVisibilty(true);
			
			if(!IsScreenActive(name))
			{
				_ActiveScreens.Add(name);
			}			
		}
	}
	
}
