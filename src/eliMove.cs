/*
 * Moves the object forward at playerSpeed and shifts it between two lanes. Pressing D from the
 * left lane, or A from the right lane, starts a half-second sideways slide, after which the lane
 * flags swap.
 */
using UnityEngine;

public class eliMove : MonoBehaviour
{
		private bool rightPath, rightMove, leftMove;
		private float timerMove;
		public float playerSpeed, laneShiftSpeed;
		private bool leftPath = true;
		// Use this for initialization
		void Start ()
		{

		}

		// Update is called once per frame
		void Update ()
		{
				gameObject.transform.Translate (Vector3.forward * Time.deltaTime * playerSpeed, Space.Self);
				if (Input.GetKeyDown (KeyCode.D) && leftPath) {
						rightMove = true;
				}
				if (Input.GetKeyDown (KeyCode.A) && rightPath) {
						leftMove = true;
				}

				if (rightMove) {
						timerMove += Time.deltaTime;
						// At 2.8 units per second for 0.5 s, a slide covers about 1.4 units. A key
						// pressed mid-slide has no effect, because the lane flags change only when
						// the slide ends.
						if (timerMove < 0.5f)
								gameObject.transform.Translate (Vector3.right * Time.deltaTime * 2.8f, Space.Self);
						else {
								timerMove = 0;
								rightMove = false;
								rightPath = true;
								leftPath = false;
						}

				}
				if (leftMove) {
						timerMove += Time.deltaTime;
						if (timerMove < 0.5f)
								gameObject.transform.Translate (Vector3.left * Time.deltaTime * 2.8f, Space.Self);
						else {
								timerMove = 0;
								leftMove = false;
								rightPath = false;
								leftPath = true;
						}
				}
		}
}
