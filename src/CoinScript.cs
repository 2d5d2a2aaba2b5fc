/*
 * Spins the object by coinSpeed degrees on x and y once per frame, with no frame-time scaling.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {

	public float  coinSpeed = 4f;
	
	void Update () {
	
		transform.Rotate(new Vector3(coinSpeed,coinSpeed,0));
	}
}
