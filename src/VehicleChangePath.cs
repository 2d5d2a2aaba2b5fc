/*
 * Steers a vehicle toward the player's left or right lane path using a coroutine.
 */
using UnityEngine;
using System.Collections;

public class VehicleChangePath : MonoBehaviour {

	public VehicleChangePath () {
		
	}

	void Start () {
		
	}
	
	void Update () {
		
		
		// A new coroutine starts every frame, so after the first three seconds one step lands each
		// frame, each from a coroutine started three seconds earlier.
		StartCoroutine("carCoroutine");
	}
	
	IEnumerator carCoroutine () {
		
		yield return new WaitForSeconds(3f);
		if(PlayerManager.leftPath==true)
		{
			// Faces a point on the world y-axis at the path's height, not the path itself.
			gameObject.transform.LookAt(new Vector3(0,PlayerManager.leftLerpPath.position.y,0));
			// Only x moves toward the path; at 60 fps t is about 0.33, closing a third of the gap
			// per step.
			transform.position = Vector3.Slerp(transform.position , new Vector3(PlayerManager.leftLerpPath.position.x,transform.position.y,transform.position.z),Time.deltaTime*20);
			
		}
		else
		{
			gameObject.transform.LookAt(new Vector3(0,PlayerManager.rightLerpPath.position.y,0));
			transform.position = Vector3.Slerp(transform.position , new Vector3(PlayerManager.rightLerpPath.position.x,transform.position.y,transform.position.z),Time.deltaTime*20);
		}
	}
}
