/*
 * Each frame, a backward ray that hits the Player while leftMove is false selects the right path
 * and clears rightMove and leftPath.
 */
using UnityEngine;

public class rayCastRight : MonoBehaviour
{
	private RaycastHit hit;

	// Update is called once per frame
	void Update ()
	{
		if(Physics.Raycast(transform.position,-transform.forward,out hit) )
		{
			if(hit.collider.gameObject.tag =="Player" && !PlayerManager.leftMove)
			{
				PlayerManager.rightPath = true;
				PlayerManager.rightMove = false;
				PlayerManager.leftPath = false;
			}
		}
	}
}
