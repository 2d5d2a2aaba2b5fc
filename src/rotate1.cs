using UnityEngine;

/// <summary>
/// Rotates by x, y, z degrees every frame, so the speed depends on frame rate.
/// </summary>
public class rotate1 : MonoBehaviour {
    public float x, y, z;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(x, y, z);
	}
}
