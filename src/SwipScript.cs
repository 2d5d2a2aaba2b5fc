/*
 * Classifies mouse drags into four swipe directions by comparing the press and release positions.
 * When the distance along a direction exceeds max_swipe, it sets that direction's public flag,
 * clears the other three and calls a handler that only logs.
 */
using UnityEngine;

public class SwipScript : MonoBehaviour {
	
	private Vector3 InitialMousePos;
	private Vector3 FinalMousePos;
	private bool buttonDown ;
	private float differce;
	public float max_swipe;
	private float[] storeMousePos;
	public bool swipe_right;
	public bool swipe_left;
	public bool swipe_down;
	public bool swipe_up;
	// Use this for initialization
	void Start () {
		InitialMousePos = Vector3.zero;
		FinalMousePos = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log(buttonDown);
		// A press of Fire1 takes the start point.
		if (Input.GetButtonDown("Fire1")) {
			InitialMousePos = Input.mousePosition;
		}
		// Both positions persist between frames, so after a release the same swipe is reported on
		// every frame until the next press replaces InitialMousePos.
		if (Input.GetMouseButtonDown (0)){
			InitialMousePos = Input.mousePosition;
		}else if (Input.GetMouseButtonUp (0)){
			FinalMousePos = Input.mousePosition;
		}

		// The checks run horizontal first, then vertical, and each one overwrites all four flags.
		// A diagonal drag beyond max_swipe on both axes therefore ends with only the vertical flag
		// set. For example, a press at (0,0), a release at (200,150) and a max_swipe of 100 call
		// right_Swipe, then up_swipe, leaving only swipe_up true.
		if (InitialMousePos.x < FinalMousePos.x) {
			differce = FinalMousePos.x - InitialMousePos.x;
			if (differce > max_swipe)
			{
				swipe_right = true;
				swipe_left = false;
				swipe_up = false;
				swipe_down = false;
				right_Swipe();

			}
		}
		if (InitialMousePos.x > FinalMousePos.x) {
			differce = InitialMousePos.x - FinalMousePos.x;
			if (differce > max_swipe)
			{
				left_swipe();
				swipe_right = false;
				swipe_left = true;
				swipe_up = false;
				swipe_down = false;
			}
		}
		if (InitialMousePos.y > FinalMousePos.y) {
			differce = InitialMousePos.y - FinalMousePos.y;
			if (differce > max_swipe)
			{
				down_swipe();
				swipe_right = false;
				swipe_left = false;
				swipe_up = false;
				swipe_down = true;
			}
		}
		if (InitialMousePos.y < FinalMousePos.y) {
			differce = FinalMousePos.y - InitialMousePos.y;
			if (differce > max_swipe)
			{
				up_swipe();
				swipe_right = false;
				swipe_left = false;
				swipe_up = true;
				swipe_down = false;
			}
		}
	}
	
	//Controls horizontal swiping
	public void right_Swipe(){
		Debug.Log("right");
	}
	
	//Controls horizontal swiping
	public void left_swipe(){
		Debug.Log("left");
	}
	
	//Controls vertical swiping
	public void up_swipe(){
		Debug.Log("up");
	}
	
	//Controlls vertical swiping
	public void down_swipe(){
		Debug.Log("down");
	}
	

}
