using UnityEngine;

public class CinematicScript : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Needs an AnimatorData on this same object, or this throws on start.
		GetComponent<AnimatorData> ().Play( "Take1" , true , 0f , true );

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
