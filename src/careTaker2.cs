/*
 * Moves the object forward at PlayerManager.playerSpeed minus 0.3 per second. It eases its x
 * toward the left or right path marker, chosen by PlayerManager's path flags. It deactivates
 * itself once EnableToRotate is true.
 */
using UnityEngine;

public class careTaker2 : MonoBehaviour {
	Vector3 leftlerp;
	Vector3 rightLerp;
	public Transform leftLerpPath;
	public  Transform rightLerpPath;

	void Start () 
	{
		
	
	}
	
	void Update () 
	{
		transform.Translate(Vector3.forward * (PlayerManager.playerSpeed-0.3f)* Time.deltaTime);
		leftlerp = new Vector3(leftLerpPath.transform.position.x,transform.position.y,transform.position.z);
		rightLerp = new Vector3(rightLerpPath.transform.position.x,transform.position.y,transform.position.z);
		// Eases left whenever rightPath is false, and right only when rightPath is true and
		// leftPath is false. With both flags true, x is left alone.
		if(PlayerManager.rightPath == false)
		{
			transform.position = Vector3.Lerp(transform.position,leftlerp,Time.deltaTime*8f);
		}
		else if (PlayerManager.leftPath == false)
		{
			transform.position = Vector3.Lerp(transform.position,rightLerp,Time.deltaTime*8f);
		}
		if(PlayerManager.EnableToRotate == true)
		{
			this.gameObject.SetActive(false);
		}
		
	}
}
