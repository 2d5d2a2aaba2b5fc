/*
 * Keeps AIManager's player collision trigger, but its update hook never calls movementSpeed, so it
 * stays still.
 */
using UnityEngine;

public class Man : AIManager {

	public override void vehicleStart () {
		base.vehicleStart();
	}
	
	public override void vehicleUpdate () {
		base.vehicleUpdate();
		
		
	}
}
