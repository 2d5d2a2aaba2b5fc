/*
 * Turns the object 3 degrees per frame about its y axis, in the negative direction.
 */
using UnityEngine;

public class barrelRotate : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
		transform.Rotate(0f,-3f,0f);
	}
	
	
}
