using UnityEngine;

public class loadingTigerMoveScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 4 units per second along its local left axis, independent of frame rate.
		gameObject.transform.Translate(Vector3.left * Time.deltaTime * 4.0f);
	}
}
