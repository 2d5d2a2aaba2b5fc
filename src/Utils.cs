/*
 * Static helpers for scene loading. The numbered LoadLevel and HideLoadingBar first look for a
 * LoadingBar component on the object tagged LoadingBar. The class also holds shared static state.
 */
using UnityEngine;


public class Utils {

	static public int 		_LastUnlocked;
	static public bool		_ShowNextTheme;
    static public string    _MenuStartState = string.Empty;
		
	static public float     _RecentThemeOffset = 360.0f;
	
	static public void LoadLevel(string levelName)
	{
		Application.LoadLevel(levelName);
	}

	static public void LoadLevel(int levelNo)
	{
		// The loading bar is optional: if the tag or the component is missing, showing it is
		// skipped and the level still loads.
		GameObject ld = GameObject.FindGameObjectWithTag("LoadingBar");
		if (ld!=null) {
			LoadingBar loadBar = ld.GetComponent<LoadingBar>();
			if (loadBar!=null) {
				loadBar.ShowLoading(true);
			}
		}
		Application.LoadLevel(levelNo);
	}

	static public void HideLoadingBar(bool isHide)
	{
		GameObject ld = GameObject.FindGameObjectWithTag("LoadingBar");
		if (ld!=null) {
			LoadingBar loadBar = ld.GetComponent<LoadingBar>();
			if (loadBar!=null) {
				loadBar.ShowLoading(!isHide);
			}
		}
	}

}
