/*
 * Pause popup. Resume restores game time unless the tutorial is visible, and re-shows the tutorial
 * object when the "tutorial" pref is "True". MainMenu frees unused assets and loads scene index 1.
 */
using UnityEngine;

public class pausePop : QuiScreen {

	public override void OnItemClicked (QuiItem it)
	{
		if(it._Name == "Resume")
		{
			if(!tutorialScript.tutoVisible)
				Time.timeScale = 1;
			if(PlayerPrefs.GetString("tutorial") == "True")
			{
			pausePush.tutorialObjS.SetActive(true);
			}
		}
		if(it._Name == "MainMenu")
		{ 
			Resources.UnloadUnusedAssets();
			Application.LoadLevel (1);
		}
	}
}
