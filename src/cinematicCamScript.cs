using UnityEngine;

public class cinematicCamScript : MonoBehaviour {
	
	public GameObject quimanagerObj;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Enables the UI manager once the camera is below z = 20, and again on every later frame.
		if(transform.position.z < 20f)
		{
			quimanagerObj.SetActive(true);
		}
	}
}
