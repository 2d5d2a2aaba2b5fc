/*
 * Each physics step adds a small -z velocity change, applied at world point (0,0,1).
 */
using UnityEngine;

public class Sphere : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
        rigidbody.AddForceAtPosition(new Vector3(0,0,-1 * Time.deltaTime), Vector3.forward, ForceMode.VelocityChange);
    
	}
}
