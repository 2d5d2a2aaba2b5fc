/*
 * Base for hazard objects: Unity's Start and Update only forward to two virtual hooks that
 * subclasses override. A subclass moves by calling movementSpeed from its update hook. Touching
 * the Player while it is in the Normal, Slide or jump state puts it into Collisions, which also
 * halts every movementSpeed caller.
 */
using UnityEngine;

public class AIManager : MonoBehaviour {

	void Start () {
		
		vehicleStart();
	}

	void Update () {
		
		vehicleUpdate();
	}
	public float VehicleSpeed;
	
	public GameObject particlePrefab;
	GameObject dupParticle;

	public virtual void vehicleUpdate(){}
	public virtual void vehicleStart(){}

	public void movementSpeed()
	{
		// The shared player state is checked each frame, so a single collision freezes all
		// vehicles at once rather than just the one that was hit.
		if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions)
		{
			// VehicleSpeed is in units per second along the local forward axis, so 10 moves 10
			// units per second whatever the frame rate.
			transform.Translate(Vector3.forward * VehicleSpeed * Time.deltaTime);
		}
	}

	void OnTriggerEnter(Collider obj)
	{
		// Restricting this to these three states keeps a second contact from re-firing while the
		// player is already in Collisions or another state.
		if(PlayerStateManager.pInstance.GameState == ePlayerState.Normal || PlayerStateManager.pInstance.GameState == ePlayerState.Slide || PlayerStateManager.pInstance.GameState == ePlayerState.jump)
		{
			if(obj.gameObject.tag == "Player")
			{
				PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Collisions);
				GameStats.skatebool = false;
				PlayerManager.canRotate=false;
			}
		}
	}
}
