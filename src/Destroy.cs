using UnityEngine;

/// <summary>
/// Destroys vehicles, coins, crates, obstacles and pickup items
/// that enter this trigger.
/// </summary>
public class Destroy : MonoBehaviour
{
    /// <summary>
    /// Removes spawned items that reach this trigger; any other tag is ignored.
    /// </summary>
    void OnTriggerEnter(Collider obj)
    {
      
        if (obj.gameObject.tag == "vehicle_T" || obj.gameObject.tag == "coins" ||
           obj.gameObject.tag == "crates" || obj.gameObject.tag == "obstacle")
        {
            Destroy(obj.gameObject);
        }
        if (obj.gameObject.tag == "invisible" || obj.gameObject.tag == "ballroll" ||
            obj.gameObject.tag == "scaryscary" || obj.gameObject.tag == "skateboard")
        {
            Destroy(obj.gameObject);
        }
    }

}
