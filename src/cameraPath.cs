/*
 * Each frame, moves the camera toward a back or side anchor chosen by levelstats.cameraRotation,
 * keeps it facing Charatcer and sets the matching control flags and speed. When levelstats.skid is
 * set, the skid anchor is blended in last.
 */
using UnityEngine;

public class cameraPath : MonoBehaviour
{
	public GameObject Charatcer, SidecameraL, SidecameraR, BackCamera;
	private Vector3 center;
	public float itweenSpeed;
	public Transform skidCam;
	private Vector3[] path;

	void Update ()
	{
		cameraMovenment ();
	}

	void cameraMovenment ()
	{
		const bool side = true;
		switch (levelstats.cameraRotation) {
		case false:
			levelstats.disablePlayerMovenment = false;
			levelstats.enableAutoRotate = false;
			gameObject.transform.LookAt (Charatcer.transform);
			// Slerp with Time.deltaTime times 2 closes about 3% of the remaining gap per frame at
			// 60 fps, so the camera eases in rather than snapping.
			transform.position = Vector3.Slerp (transform.position, BackCamera.transform.position, Time.deltaTime * 2);
			if (PlayerStateManager.pInstance.GameState != ePlayerState.scary)
				PlayerManager.playerSpeed = PlayerManager.savePlayerSpeed;
			break;
		case side:
			levelstats.disablePlayerMovenment = true;
			levelstats.enableAutoRotate = true;
			gameObject.transform.LookAt (Charatcer.transform);
			transform.position = Vector3.Slerp (transform.position, SidecameraR.transform.position, Time.deltaTime * 3);
			if (PlayerStateManager.pInstance.GameState != ePlayerState.scary)
				PlayerManager.playerSpeed = PlayerManager.savePlSpeedSide;
			break;
		}
		if (levelstats.skid)
			transform.position = Vector3.Slerp (transform.position, skidCam.position, Time.deltaTime * 3);
	}
}
