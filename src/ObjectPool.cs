/*
 * Creates four each of beetles, trucks and byks parked at (0,100,0), held in static arrays.
 * positioning moves some of them onto spawn points chosen at random.
 */
using UnityEngine;

public class ObjectPool : MonoBehaviour {

	public GameObject beetle;
	public GameObject truck;
	public GameObject byk;

	/// <summary>
	/// These arrays are static, so all instances and the static methods share them; each new Start
	/// overwrites the entries.
	/// </summary>
	public static GameObject[] beetles = new GameObject[4];
	public static GameObject[] trucks = new GameObject[4];
	public static GameObject[] byks = new GameObject[4];
	public static int[] randomVehPos;

	void Start()
	{

		for(int i = 0; i < beetles.Length; i++)
		{
			beetles[i] = Instantiate(beetle, new Vector3(0,100,0), Quaternion.identity) as GameObject;
			trucks[i] = Instantiate(truck, new Vector3(0,100,0), Quaternion.identity) as GameObject;
			byks[i] = Instantiate(byk, new Vector3(0,100,0), Quaternion.identity) as GameObject;
		}
	}
	/// <summary>
	/// pos needs at least six entries, since trucks index up to 5.
	/// </summary>
	public static void positioning (Transform[] pos)
	{
		// Random.Range over ints excludes the upper bound, so beetles get two different points from
		// 0 to 2 and trucks two from 3 to 5.
		int[] beetlePoints = returnsIntArrayWithoutDuplicates(0,3,2);

		int[] truckPoints = returnsIntArrayWithoutDuplicates(3,6,2);
		
		// Runs twice, so only beetles 0 and 1 and trucks 0 and 1 are placed; byks are not moved
		// here.
		for(int i = 0; i < beetlePoints.Length; i++)
		{
			// Takes the chosen point's position; e.g. beetlePoints {2,0} puts beetle 0 on pos[2]
			// and beetle 1 on pos[0].
			beetles[i].transform.position = new Vector3(pos[beetlePoints[i]].transform.position.x,pos[beetlePoints[i]].transform.position.y,pos[beetlePoints[i]].transform.position.z);
			// Only the yaw is taken from the point; the vehicle's own x and z tilt is kept.
			beetles[i].transform.rotation = Quaternion.Euler(new Vector3(beetles[i].transform.eulerAngles.x,pos[beetlePoints[i]].eulerAngles.y,beetles[i].transform.eulerAngles.z));

			trucks[i].transform.position = new Vector3(pos[truckPoints[i]].transform.position.x,pos[truckPoints[i]].transform.position.y,pos[truckPoints[i]].transform.position.z);
			trucks[i].transform.rotation = Quaternion.Euler(new Vector3(trucks[i].transform.eulerAngles.x,pos[truckPoints[i]].eulerAngles.y,trucks[i].transform.eulerAngles.z));


			
		}
	
	}


	/// <summary>
	/// Draws size ints from min up to max, excluding max, trying to avoid repeats of values already
	/// stored.
	/// </summary>
	public static int[] returnsIntArrayWithoutDuplicates(int min, int max, int size)
	{
		int[] postions = new int[size];
		int val;
		int count = 0;
		int check = 0;
		while (count < size)
		{
			val= Random.Range(min, max);
			// check counts the slots filled so far; only those are compared against the new draw.
			for(int i = 0; i < check; i++)
			{
				if(postions[i].Equals(val)) 
				{
					val = Random.Range(min, max);  
					// When a draw equals slot i, a new value is drawn and the same slot i is
					// compared again after the loop increment.
					i=i-1;
				}
			}
			postions[count] = val;
			count = count + 1;
			check = check + 1;
			
		}
		
		return postions;
	}



}
