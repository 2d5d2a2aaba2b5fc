/*
 * Spins the object 10 degrees about x on each ballRollFun call. Once the static timer passes 20 it
 * copies lookAtpos's rotation, and jumppani sets the timer to 21 to force that.
 */
using UnityEngine;

public class ballOOR : MonoBehaviour {
    public GameObject lookAtpos;
    public static ballOOR rollInstance;
    void Start()
    {
        rollInstance = this;
    }

    public static float tempTimer = 0;
    void Update()
    {
       
	}
    
    public void ballRollFun()
    {
         tempTimer += Time.deltaTime;
        transform.Rotate(10, 0, 0);
        if(tempTimer > 20)
        {
        transform.rotation = Quaternion.Euler(new Vector3(lookAtpos.transform.eulerAngles.x, lookAtpos.transform.eulerAngles.y, lookAtpos.transform.eulerAngles.z));
        tempTimer = 0;
        }
    }

}
