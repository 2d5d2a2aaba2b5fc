using UnityEngine;

public class take2 : MonoBehaviour {
    public GameObject mainCam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame while MainMenu.takeTwo is true, so Play is called again each frame and
        // the camera stays disabled.
        if (MainMenu.takeTwo)
        {
            GetComponent<AnimatorData>().Play("Take2", true, 0, true);
            mainCam.SetActive(false);
        }
	}
}
