/*
 * Delays the game-over screen by two seconds after a death, but only while the "pausePush" screen
 * is active. The displayBackup flag makes sure only one delay coroutine starts per death.
 */
using UnityEngine;
using System.Collections;

public class InGameHud : MonoBehaviour
{
	public GUISkin ScoreSkin;
	private int spaceCount;
	private bool temp = true;
	public static bool dartImune;
	public static bool displayBackup;
	public static bool collision = false;


	void Update ()
	{
		if (QuiManager.pInstance.IsScreenActive ("pausePush")) {
			if (PlayerStateManager.pInstance.GameState == ePlayerState.Collisions ||PlayerStateManager.pInstance.GameState == ePlayerState.DartDeath) {
				if (!displayBackup) {
					StartCoroutine ("corotineFunc");
				}
				displayBackup = true;
			} else {
				// If the player leaves the death state within the two seconds, the pending
				// coroutine is stopped and no GameOver switch happens.
				StopCoroutine("corotineFunc");
				displayBackup = false;
			}
		}
	}

	IEnumerator corotineFunc ()
	{
		yield return new WaitForSeconds (2.0f);
		if(displayBackup && PlayerStateManager.pInstance.GameState != ePlayerState.Normal)
			QuiManager.pInstance.SwitchScreen ("GameOver");
		displayBackup = false;
	
	}


	public void OnGUI ()
	{
		

	}


}
