using UnityEngine;

public class BoxShakeInMenu : MonoBehaviour {
	float xRotation;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Fixed rotation each frame, so spin speed follows the frame rate.
		gameObject.transform.Rotate(3, 0, 12);
	
	}
}
