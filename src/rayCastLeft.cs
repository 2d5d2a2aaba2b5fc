/*
 * Each frame, a backward ray that hits the Player while rightMove is false selects the left path
 * and clears leftMove and rightPath.
 */
using UnityEngine;

public class rayCastLeft : MonoBehaviour
{
	private RaycastHit hit;

	// Update is called once per frame
	void Update ()
	{
		if(Physics.Raycast(transform.position,-transform.forward,out hit))
		{
			if(hit.collider.gameObject.tag =="Player" && !PlayerManager.rightMove)
			{
				PlayerManager.leftPath = true;
				
				PlayerManager.leftMove = false;
				PlayerManager.rightPath = false;
			}
		}
	}
}
