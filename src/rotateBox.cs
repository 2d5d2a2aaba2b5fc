/*
 * Spins this object about y at 3 degrees per second.
 */
using UnityEngine;

public class rotateBox : MonoBehaviour 
{
	 void Update () 
	{
		transform.Rotate(0,3*Time.deltaTime,0);
	}
}
