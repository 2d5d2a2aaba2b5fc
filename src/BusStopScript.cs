/*
 * When the Player enters the trigger, picks one bus at random and drives it forward at 2 or 3
 * units per second until it has gone endPosition units. The per-frame move uses the speed and
 * index drawn in the trigger.
 */
using UnityEngine;

public class BusStopScript : MonoBehaviour {

	public GameObject[] bus;
	bool move;
	int randBus;
	public float endPosition;
	float savePosZ;
	float distanceTravelled;
	int RandSpeed;

	// Use this for initialization
	void Start () 
	{
		distanceTravelled = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(move)
		{
			moveForward();
		}
	}

	public void moveForward()
	{
		Debug.Log(randBus);
		bus[randBus].transform.Translate(Vector3.forward* Time.deltaTime * RandSpeed,Space.Self);
		distanceTravelled += Time.deltaTime*RandSpeed;
		// Entering again mid-run picks a new bus and speed but keeps the distance already counted.
		if(distanceTravelled > endPosition)
		{
			move=false;
			distanceTravelled = 0;
		}
	}

	public void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.tag == "Player")
		{
			// With int bounds the upper value is excluded, so the result is 2 or 3.
			RandSpeed= Random.Range(2,4);
			 randBus=Random.Range(0,bus.Length);
			move = true;
		
		}
	
	}
}
