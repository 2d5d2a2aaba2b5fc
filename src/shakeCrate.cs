/*
 * While shakeCrates is true, rocks the object about its local Z axis by half a degree per frame.
 * rotateLeft and rotateRight alternate the direction of the swing.
 */
using UnityEngine;

public class shakeCrate : MonoBehaviour {

    public bool shakeCrates;
    bool rotateRight;
    bool rotateLeft = true;
	
	// Update is called once per frame
	void Update ()
	{

        if (shakeCrates)
        {
            if (rotateLeft)
            {
                if (transform.localRotation.eulerAngles.z <= 5)
                {
                    transform.Rotate(0, 0, 0.5f);

                    if (transform.localRotation.eulerAngles.z >= 5)
                    {
                        rotateLeft = false;
                        rotateRight = true;
                    }
                }
            }

            if (rotateRight)
            {
                if (transform.localRotation.eulerAngles.z >= -5)
                {
                    transform.Rotate(0, 0, -0.5f);

                    // Euler angles read back in the 0 to 360 range, so the swing back turns at
                    // about 1 degree. The crate therefore swings between roughly 1 and 5 degrees.
                    if (transform.localRotation.eulerAngles.z <= 1)
                    {
                        rotateRight = false;
                        rotateLeft = true;
                    }
                }
            }
        }
	}
}
