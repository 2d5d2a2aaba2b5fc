/*
 * While GameStats.ballRollbool is set and the state is neither Collisions nor DartDeath, spins
 * this object, raises PlayerManager.playerSpeed and suppresses skid and the dart target; once
 * tempTimer passes powerTime it restores the rotation from lookAT and ends the roll.
 */
using UnityEngine;

public class ballRoll : MonoBehaviour
{
	public GameObject lookAT;
    public  static float tempTimer = 0;
	private void Update()
	{
		if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions &&
		PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath)
		{
			if(GameStats.ballRollbool)
			{
				ballRollFunc();
				levelstats.skid = false;
				
				PlayerManager.SetActiveTarget = false;
			}		
		}
	}
	
	private void ballRollFunc()
	{
		tempTimer+=Time.deltaTime;
		
		transform.Rotate(20,0,0);
		
		// Adds 4 every frame, so the boost grows with the number of frames rolled.
		PlayerManager.playerSpeed  += 4;
		
		if(tempTimer > levelstats.powerTime)
		{
			transform.rotation = Quaternion.Euler(new Vector3(lookAT.transform.eulerAngles.x,lookAT.transform.eulerAngles.y,lookAT.transform.eulerAngles.z));
			GameStats.ballRollbool = false;
			PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Normal);
			
			tempTimer = 0;
			PlayerManager.fly = false;
		}
	}
}
