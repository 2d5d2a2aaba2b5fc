using UnityEngine;

public class SwipeDetector : MonoBehaviour {

    public enum SwipeDirection {
        None,
        Up,
        Down,
        Left,
        Right
    }

    public float comfortZone = 70.0f; 	// Movement in the Y direction must be less than this for a swipe to be detected. 
    // Only really necessary if you want to differentiate between horizontal and vertical swipes.
    
    public float minSwipeDist = 14.0f; 	// The swipe has to move at least this far for a swipe to be detected
    public float maxSwipeTime = 0.5f; 	// The swipe has to happen within this amount of time for it to be detected.
    

    public SwipeDirection lastSwipe;	// The direction of the last swipe detected.
    public float lastSwipeTime;			// How long ago was the last swipe.
    
    
    private float startTime;
    private Vector2 startPos;
    private bool couldBeSwipe;
	

	/// <summary>
	/// Only the first touch is read, and a swipe is judged between its Began and Ended phases.
	/// </summary>
	void Update () {
        
        if (Input.touchCount > 0) {
            Touch touch = Input.touches[0];
            switch (touch.phase) {
                case TouchPhase.Began:
                lastSwipe = SwipeDirection.None;
                 lastSwipeTime = 0.0f;
                    couldBeSwipe = true;
                    startPos = touch.position;
                    startTime = Time.time;
                // A new touch clears all four flags. A flag set by one swipe therefore lasts until
                // the next touch begins.
                levelstats.swipe_right = false;
                levelstats.swipe_left = false;
                levelstats.swipe_up = false;
                levelstats.swipe_down = false;
               
					
                    break;
                    
                case TouchPhase.Moved:
                    // If the movement is to large in the Y axis (up or down), then it wasn't a valid swipe.
                    if (Mathf.Abs(touch.position.y - startPos.y) > comfortZone) {
                        couldBeSwipe = false;
                    }
                    break;
                case TouchPhase.Ended:
                    if (couldBeSwipe) {
                        float swipeTime = Time.time - startTime;
                        float swipeDist = (touch.position - startPos).magnitude;

                        // Both limits are strict. With the defaults, the swipe must take under 0.5
                        // s and cover more than 14 pixels.
                        if (swipeTime < maxSwipeTime && swipeDist > minSwipeDist) {
                        // OK, it was a swipe.
                        var swipeValue = Mathf.Sign(touch.position.x  - startPos.x);
                        
							if ((!levelstats.swipe_right) && swipeValue > 0) {
                            lastSwipe = SwipeDirection.Right;
                            // Lane flags are set only when neither camera rotation nor turning is
                            // active. While turning is enabled, the swipe requests a turn instead.
                            if(!levelstats.cameraRotation && !PlayerManager.EnableToRotate)
                            {
                                levelstats.swipe_right = true;
                            }
                            if(PlayerManager.EnableToRotate)
                            {
                                levelstats.swipToTurnRight = true;
                            }
                            couldBeSwipe = false;
                        }
						
							else if ((!levelstats.swipe_left) && swipeValue < 0) {
                            lastSwipe = SwipeDirection.Left;
                            if(!levelstats.cameraRotation && !PlayerManager.EnableToRotate)
                            {
                                levelstats.swipe_left = true;
                            }
                            if(PlayerManager.EnableToRotate)
                            {
                                levelstats.swipToTurnLeft = true;
                            }
                            couldBeSwipe = false;
                        } 
						
                        lastSwipeTime = Time.time;
                        Debug.Log("Found a swipe!  Direction: " + lastSwipe);
                        }
                    }
                    break;
            }
        }
	}
}
