/*
 * While the shared static move flag is true, slides the object forward a set distance and then
 * stops. Once endPosition is passed, the flag and the distance are reset, so another trigger
 * starts a fresh run.
 */
using UnityEngine;

public class BonusDoorScript : MonoBehaviour {

    public static bool move = false;
	public float endPosition;
	private float distanceTravelled;
	// Use this for initialization
	void Start () 
	{
		distanceTravelled = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(move)
		{
			// Runs 6 below the saved player speed; at 6 or less the step is zero or negative, so
			// distanceTravelled does not climb past endPosition.
			float step = PlayerManager.savePlayerSpeed-6;
			transform.Translate(Vector3.forward * Time.deltaTime * step,Space.Self);
			distanceTravelled += Time.deltaTime * step;
			if(distanceTravelled > endPosition)
			{
				move=false;
				distanceTravelled = 0;
			}
		}
	}
}
