/*
 * Runs a target cycle counted in frames while PlayerManager.SetActiveTarget is true. It stays
 * green for greenTime frames, then red while the dart flies, then resets after redTime more
 * frames. Clearing the flag hides the dart and resets the count.
 */
using UnityEngine;

public class TargetScript : MonoBehaviour {

	public static int changeTime;
	public GameObject Dart;
	/// <summary>
	/// These are frame counts, not seconds, so the cycle's length depends on the frame rate.
	/// </summary>
	public int greenTime=300;
	public int redTime=100;
	public static float bulletSpeed=0.12f;
	public static bool dartMove;

	void Update()
	{

		if(PlayerManager.SetActiveTarget == true)
		{
			Dart.SetActive(true);
			changeTime++;
			// Until it is fired, the dart sits just below the target and faces the target's yaw.
			if(dartMove == false)
			{
				Dart.transform.position = new Vector3(transform.position.x,transform.position.y-0.2f,transform.position.z);
				Dart.transform.localRotation = Quaternion.Euler(0,transform.eulerAngles.y,0);
			}
			renderer.material.color = Color.green;
			if(changeTime > greenTime)
			{
				renderer.material.color = Color.red;
				dartMove = true;
				// With the defaults, the dart flies from frame 301 and the cycle ends after frame
				// 400.
				if(changeTime>greenTime+redTime)
				{
					changeTime = 0;
					dartMove = false;
					PlayerManager.SetActiveTarget = false;
				}
			}
			if(dartMove == true)
			{
				// The dart flies one unit per second faster than the saved player speed.
				Dart.transform.Translate(Vector3.forward *(PlayerManager.savePlayerSpeed+1)*Time.deltaTime ,Space.Self );
			}
		}
		// This is read again after the block above, so a reset in that block hides the dart in the
		// same frame.
		if(PlayerManager.SetActiveTarget == false)
		{
			Dart.SetActive(false);
			changeTime = 0;
		}

	}
}
