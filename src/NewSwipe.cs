using UnityEngine;

/// <summary>
/// Empty component; attaching it adds no per-frame behaviour or state.
/// </summary>
public class NewSwipe : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{ 

	}
	
	// Update is called once per frame
	void Update () { 
	
	}
}
