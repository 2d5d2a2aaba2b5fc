/*
 * Acts as the dart fired by the target. It is parked out of play at (0,100,0) whenever rotation is
 * enabled. A hit on the Player sets DartDeath, stops the target and dart, and spawns a hit effect
 * at the player.
 */
using UnityEngine;

public class DartScript : MonoBehaviour 
{
	int count;
	public GameObject DartHit;

	void Update()
	{
		if(PlayerManager.EnableToRotate)
			transform.position = new Vector3(0,100,0);
		
	}
	void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.tag=="Player")
		{
			PlayerStateManager.pInstance.SetPlayerState(ePlayerState.DartDeath);
			PlayerManager.SetActiveTarget = false;
			transform.position = new Vector3(0,100,0);
			TargetScript.dartMove = false;
			Instantiate(DartHit,obj.transform.position,Quaternion.identity);
					
		}
	}
}
