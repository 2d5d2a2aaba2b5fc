/*
 * Applies buoyancy to the rigidbody at an offset point each physics step.
 */
using UnityEngine;

public class Floater : MonoBehaviour {

	public float waterLevel ;
	public float floatHeight;
	public Vector3 buoyancyCentreOffset ;
	public float bounceDamp ;

	void FixedUpdate () 
	{
		Vector3 actionPoint=transform.position+transform.TransformDirection(buoyancyCentreOffset);
		// Gives 1 at waterLevel and 0 at floatHeight above it; e.g. waterLevel 0, floatHeight 2, y
		// 1 gives 0.5.
		float forcerFactor = 1.0f - ((actionPoint.y - waterLevel) / floatHeight);
		if(forcerFactor > 0.0f)
		{
			// Scaled counter-gravity minus a term that grows with upward velocity, which damps
			// bobbing.
			Vector3 uplift = -Physics.gravity * (forcerFactor - rigidbody.velocity.y * bounceDamp);
			rigidbody.AddForceAtPosition(uplift,actionPoint);
		}
	}
}
