/*
 * In-game HUD screen that shows coins, distance and backup charges and handles the pause, jump and
 * backup buttons. It shares state through statics: it loads PowersScreen.backUpCount from
 * PlayerPrefs and publishes tutorialObj as tutorialObjS for pausePop. Losing focus on mobile while
 * this screen is active pauses the game through the Pause item.
 */
using UnityEngine;

public class pausePush : QuiScreen {

	QuiItem jump;
	QuiItem txt_coins;
	QuiItem txt_Meters;
	QuiItem Pause;
	QuiItem BackUp;
	private int backUpCount;
	public GameObject tutorialObj;
	/// <summary>
	/// This is set in FirstPreUpdate, so it stays null until this screen has updated once.
	/// </summary>
	public static GameObject tutorialObjS;
	protected override void FirstPreUpdate ()
	{
		base.FirstPreUpdate ();
		jump = FindItem("JUMP");
		Pause = FindItem("Pause");
		txt_coins = FindItem("txt_Coins");
		txt_Meters = FindItem("txt_Meters");
		BackUp = FindItem ("BackUp");
		PowersScreen.backUpCount = PlayerPrefs.GetInt ("backUpCount");
		tutorialObjS = tutorialObj;
	}
	public override void OnEnter ()
	{

	}
	public override void OnItemClicked (QuiItem it)
	{
		if(it._Name == "Pause")
		{
			Time.timeScale = 0;
			tutorialObjS.SetActive(false);
		}
		// A tap while already in the jump state does not set the jump flag.
		if(it._Name == "JUMP" )
		{			if (PlayerStateManager.pInstance.GameState != ePlayerState.jump)
					levelstats.Jump = true;
		}
		if (it._Name == "BackUp") {
			GameStats.BackUpPowerActivated = true;
			BackUp._Visibility = false;
			InGameHud.displayBackup = false;
			// The decrement is saved at once, so a used charge stays spent.
			PowersScreen.backUpCount--;
			PlayerPrefs.SetInt("backUpCount",PowersScreen.backUpCount);
			
		}
	}
	public override void GUIUpdate ()
	{
		base.GUIUpdate ();
		txt_coins._Caption = levelstats.Coins.ToString();
		txt_Meters._Caption = levelstats.score.ToString();
		BackUp._Caption =  "Back Up: "+ PowersScreen.backUpCount;
		if(InGameHud.displayBackup && PowersScreen.backUpCount>0)
			BackUp._Visibility = true;
		else
			BackUp._Visibility = false;
	}
	/// <summary>
	/// The back key acts like tapping Pause.
	/// </summary>
	public override void OnBackKey ()
	{
		base.OnBackKey ();
		ProcessEvents(Pause);
	}
	void OnApplicationFocus(bool focus)
	{
		if(!focus)
		{
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			{
			if (QuiManager.pInstance != null && QuiManager.pInstance.IsScreenActive("pausePush"))
			{
				AudioListener.pause = true;
				ProcessEvents(Pause);
				
			}
			}
		}
		// Regaining focus always unpauses audio, whatever the sound setting.
		if(focus)
		{AudioListener.pause = false;}
	}
}
