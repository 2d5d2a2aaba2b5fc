/// <summary>
/// Serializable screen, scene, voice-over and exit event kinds, starting at None.
/// </summary>
[System.Serializable]
public enum QuiEventType
{
	None,
	SwitchScreen,
	PopScreen,
	PushScreen,
	LoadScene,
	PlayVO,
	ExitApplication,
	HideScreen,
	UserDefined ,
	PushScreenA
}
