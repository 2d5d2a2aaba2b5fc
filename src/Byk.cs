/*
 * Moves forward each frame via AIManager.movementSpeed until the player state becomes Collisions.
 */
using UnityEngine;

public class Byk : AIManager {
	
	public override void vehicleStart () {
		base.vehicleStart();
	}
	
	public override void vehicleUpdate () {
		base.vehicleUpdate();
		movementSpeed();
	}
}
