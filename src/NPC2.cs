/*
 * Paces a walker along its local x or z axis between its start position and a point maxDist away.
 * Start sets both ends from the direction flags. Each frame, every flag that is set runs its own
 * case and flips the yaw 180 degrees when it goes past either end.
 */
using UnityEngine;

public class NPC2 : MonoBehaviour {

	public float manSpeed;
	/// <summary>
	/// Added to the start for forward or right, subtracted for back or left; with none of those
	/// flags set, the far end stays at zero.
	/// </summary>
	public Vector3 maxDist= new Vector3(10,10,10);
	Vector3 posZ1;
	Vector3 posZ2;
	bool walk=true;
	public bool WalkForward;
	public bool walkBack;
	public bool walkRight;
	public bool walkLeft;

	void Start () 
	{
		if(WalkForward ||walkRight)
		{
			posZ1 = transform.localPosition + maxDist;
		}
		if(walkLeft ||walkBack)
		{
			posZ1 = transform.localPosition - maxDist;
		}
		// posZ2 is the start point and posZ1 the far end.
		posZ2 = transform.localPosition;
	}
	
	void Update ()
	{
		manMovenment();

	}

	public void manMovenment()
	{
		if(WalkForward)
		{
			// The case numbers map to the flags as 0 right, 1 left, 2 forward, 3 back.
			switchMov(2);
		}
		if(walkBack)
		{
            switchMov(3);
		}
		if(walkLeft)
		{
			switchMov(1);
		}
		if(walkRight)
		{

            switchMov(0);
		}
	
	}
	void switchMov(int move)
	{
		switch(move)
		{
		// Right: moving past the far x or back behind the start turns the walker around.
		case 0:
			if (walk)
			{
				transform.Translate(Vector3.forward* manSpeed * Time.deltaTime,Space.Self);
			}
			if( transform.localPosition.x > posZ1.x)
			{
				walk = false;
				transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y+180f,0);
			} 
			else if(transform.localPosition.x < posZ2.x)
			{
				
				transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y+180f,0);
			}
			walk = true;
			break;
		// Left mirrors case 0, with the far end at a lower x than the start.
		case 1:
			if (walk) 
			{
				transform.Translate (Vector3.forward* manSpeed * Time.deltaTime, Space.Self);
				if (transform.localPosition.x < posZ1.x) {
					walk = false;
					transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y + 180f, 0);
				} else if (transform.localPosition.x > posZ2.x) {
				
					transform.localEulerAngles = new Vector3 (0, transform.localEulerAngles.y + 180f, 0);
				}
				walk = true;
			}
			break;
		// Forward uses z and moves without checking walk.
		case 2:
			transform.Translate(Vector3.forward* manSpeed * Time.deltaTime);
			if( transform.localPosition.z > posZ1.z)
			{

				transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y+180f,0);
			} 
			else if(transform.localPosition.z < posZ2.z)
			{
				transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y+180f,0);
			}
			break;
		// Back mirrors case 2 and turns at either end.
		case 3:
			if (walk)
			{
				transform.Translate(Vector3.forward* manSpeed * Time.deltaTime);
				if( transform.localPosition.z < posZ1.z)
				{
					walk = false;
					transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y+180f,0);
				} 
				else if(transform.localPosition.z > posZ2.z)
				{
					walk = false;
					transform.localEulerAngles = new Vector3(0,transform.localEulerAngles.y+180f,0);
				}
				walk = true;
			}
			break;
		}
	}
}
