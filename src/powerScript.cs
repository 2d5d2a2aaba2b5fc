/*
 * Spins a power-up pickup about its Y axis. When the Player enters its trigger, it starts the
 * power named by the pickup's own tag and destroys the pickup. It also sets levelstats.powerTime
 * from the upgrade level flags in GameStats.
 */
using UnityEngine;

public class powerScript : MonoBehaviour
{
	public float rotate = 3;

	// Update is called once per frame
	void Update ()
	{
		// The spin is per frame and not scaled by deltaTime, so its speed follows the frame rate:
		// 3 degrees a frame at 60 fps is 180 degrees a second.
		transform.Rotate(new Vector3(0,rotate,0));
	}
	void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.tag == "Player")
		{
			if(gameObject.tag == "ballroll")
			{

				// The state changes only from Normal, but the pickup is still destroyed and
				// powerTime still set when the player is in another state.
				if(PlayerStateManager.pInstance.GameState == ePlayerState.Normal)
				{
					PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Roll);
				}
				ballRoll.tempTimer = 0;
				// Destroy is deferred to the end of the frame, so the powerTime code below still
				// runs.
				Destroy(gameObject);


				// The first true level flag wins, and durations step by 3, from 3 at level 1 to 12
				// at level 4. If no level flag is set, powerTime keeps its previous value.
				if(GameStats.ballLevel1)
				{
				levelstats.powerTime = 3;
				}
				else if(GameStats.ballLevel2)
				{
					levelstats.powerTime = 6;
				}
				else if(GameStats.ballLevel3)
				{
					levelstats.powerTime = 9;
				}
				else if(GameStats.ballLevel4)
				{
					levelstats.powerTime = 12;
				}

			}
			
			if(gameObject.tag == "scaryscary")
			{
				if(PlayerStateManager.pInstance.GameState == ePlayerState.Normal)
				{
					PlayerStateManager.pInstance.SetPlayerState(ePlayerState.scary);
				}
				Destroy(gameObject);

				if(GameStats.scaryLevel1)
				{
					levelstats.powerTime = 3;
				}
				else if(GameStats.scaryLevel2)
				{
					levelstats.powerTime = 6;
				}
				else if(GameStats.scaryLevel3)
				{
					levelstats.powerTime = 9;
				}
				else if(GameStats.scaryLevel4)
				{
					levelstats.powerTime = 12;
				}
				
			}
			if(gameObject.tag == "skateboard")
			{
				if(PlayerStateManager.pInstance.GameState == ePlayerState.Normal)
				{
					PlayerStateManager.pInstance.SetPlayerState(ePlayerState.SkateBoard);
				}
				Destroy(gameObject);
				if(GameStats.skateLevel1)
				{
					levelstats.powerTime = 3;
				}
				else if(GameStats.skateLevel2)
				{
					levelstats.powerTime = 6;
				}
				else if(GameStats.skateLevel3)
				{
					levelstats.powerTime = 9;
				}
				else if(GameStats.skateLevel4)
				{
					levelstats.powerTime = 12;
				}
				
			}
			if(gameObject.tag == "invisible")
			{
				if(PlayerStateManager.pInstance.GameState == ePlayerState.Normal)
				{
					PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Invisible);
				}
				Destroy(gameObject);

				if(GameStats.inviLeve1)
				{
					levelstats.powerTime = 3;
				}
				else if(GameStats.inviLevel2)
				{
					levelstats.powerTime = 6;
				}
				else if(GameStats.inviLevel3)
				{
					levelstats.powerTime = 9;
				}
				else if(GameStats.inviLevel4)
				{
					levelstats.powerTime = 12;
				}

			}

		}
	}
}
