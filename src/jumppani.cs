/*
 * Moves a CharacterController vertically every frame. On the ground it zeroes vertical speed, sets
 * Normal, resets the ball's spin and jumps on input. In the air it sets Roll and starts the
 * rolling coroutine, so a new one starts on every airborne frame.
 */
using UnityEngine;
using System.Collections;
public class jumppani : MonoBehaviour {
    private Vector3 moveDir;
    public float jumpSpeed = 5.0f;
    private float Gravity = 15.0f;
    private float yspeed;

	// Use this for initialization
	void Start ()
    {
	   
	}
    
	// Update is called once per frame
	void Update ()
    {
        jumpingJack();
	}
  public void jumpingJack()
    {
            CharacterController cr = GetComponent<CharacterController>();
            if (cr.isGrounded)
            {
                ballOOR.tempTimer = 21;  
                animationState.pInstance.SetPlayerState(_ePlayerState.Normal);
                yspeed = 0.0f;
               if (Input.GetButtonDown("Jump") || levelstats.Jump)
                {
                 
                    yspeed = jumpSpeed;
                }
            }
            else
            {
                animationState.pInstance.SetPlayerState(_ePlayerState.Roll);
                StartCoroutine("rolling");
            }
            // Applied on the ground too, which keeps contact: at 60 fps yspeed is -0.25 when idle
            // and 4.75 on a jump frame.
            yspeed = yspeed - Gravity * Time.deltaTime;
            moveDir.y = yspeed;
            cr.Move(moveDir * Time.deltaTime);
        }
    IEnumerator rolling()
    {
        ballOOR.rollInstance.ballRollFun();
        yield return new WaitForSeconds(0.35f);
        ballOOR.tempTimer = 21;  
    }
}
