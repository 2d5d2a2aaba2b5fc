using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Spawns pickups and places pooled obstacles for whichever track section PhaseManager currently
/// holds, and publishes turn and side flags for other scripts.
/// </summary>
public class VehicleSpawnScript : MonoBehaviour {
	/// <summary>
	/// Shared across instances so only one bonus section exists at a time; the spawn coroutine
	/// skips when it is already set.
	/// </summary>
	public static  GameObject bonusPhase = null;
	private Transform[] VehicleSpawnP = new Transform[8];
	public GameObject[] CityLevel;
	private int randCity;
	public float destroyTime = 18f;
	public GameObject tempObj;
	public GameObject Coins;
	public GameObject[] powers;
	public GameObject BonusPhase;
	Transform BonusSpawnPoint;
	private GameObject PowerPrefab;
	private int[] randPhasesforPower;
	private int randomNo;
	private int randomVehicle;
	private int c;
	bool side;
	public static bool leftTurn;
	public static bool rightTurn;
	public GameObject[] powers2;
	static Dictionary<string,int> df;

	void Start () {

	}
	
	void Update () {
		// A pending camera rotation is consumed here: with side set it is passed on to levelstats
		// and ballRoll's timer is reset to 8, otherwise levelstats is told not to rotate.
		if (PlayerManager.cameraRotation && side) {
			ballRoll.tempTimer=8f;
			levelstats.cameraRotation=true;
			PlayerManager.cameraRotation=false;
		} else if (PlayerManager.cameraRotation && !side) {
			levelstats.cameraRotation=false;
			PlayerManager.cameraRotation=false;
		}
		// Re-parks the obstacles every frame while the backup power is active.
		if (GameStats.BackUpPowerActivated) {
			positioning();
		}
	}

	/// <summary>
	/// Dispatches on the tag of the current section prefab; a tag not listed leaves all flags and
	/// spawn points unchanged.
	/// </summary>
	public void SpawnVehicle(){
		string phase = PhaseManager.PrefabPhase.gameObject.tag;

		//set the parameters of vehicle spawn point

		switch (phase) {

		case "city" :
			side=false;
			leftTurn=false;
			rightTurn=false;

			// instantiate one power up of one type or other
			int[] randomPowPos;

			// Only the city section uses its own eight spawn points; every other tag parks them
			// all on tempObj.
			VehicleSpawnP[0]= PhaseManager.PrefabPhase.gameObject.transform.FindChild("VehicleSpawnPoint1");
			VehicleSpawnP[1]= PhaseManager.PrefabPhase.gameObject.transform.FindChild("VehicleSpawnPoint2");
			VehicleSpawnP[2]= PhaseManager.PrefabPhase.gameObject.transform.FindChild("VehicleSpawnPoint3");
			VehicleSpawnP[3]= PhaseManager.PrefabPhase.gameObject.transform.FindChild("VehicleSpawnPoint4");
			VehicleSpawnP[4]= PhaseManager.PrefabPhase.gameObject.transform.FindChild("VehicleSpawnPoint5");
			VehicleSpawnP[5]= PhaseManager.PrefabPhase.gameObject.transform.FindChild("VehicleSpawnPoint6");
			VehicleSpawnP[6]= PhaseManager.PrefabPhase.gameObject.transform.FindChild("VehicleSpawnPoint7");
			VehicleSpawnP[7]= PhaseManager.PrefabPhase.gameObject.transform.FindChild("VehicleSpawnPoint8");

			ObjectPool.positioning(VehicleSpawnP);

			// spawning powerups on each phase calling method with
			// random number from 0 - 2 and 1 is the size of array to store
			// this 1 power up is spawned on random to one of the random numbers
			if(PlayerStateManager.pInstance.GameState == ePlayerState.Normal)
			{
				// Picks one distinct index in 0..2, because Random.Range with ints excludes the
				// max, so only the first three spawn points can receive a power-up.
				randomPowPos= returnsIntArrayWithoutDuplicates(0,3,1);
				for(int w=0;w<randomPowPos.Length;w++) {
					// Sections 5, 14 and 18 draw from powers2 instead of powers.
					if(PhaseManager.randomPhase != 5 && PhaseManager.randomPhase != 14 && PhaseManager.randomPhase != 18){
						PowerPrefab = Instantiate( 
							powers[Random.Range(0,powers.Length)], 
						                          VehicleSpawnP[randomPowPos[w]].transform.position,
						                          Quaternion.Euler( 0f , VehicleSpawnP[randomPowPos[w]].eulerAngles.y ,0f ) ) as GameObject;
					}else{
						PowerPrefab = Instantiate( 
							powers2[Random.Range(0,powers2.Length)], 
						                          VehicleSpawnP[randomPowPos[w]].transform.position,
						                          Quaternion.Euler( 0f , VehicleSpawnP[randomPowPos[w]].eulerAngles.y ,0f ) ) as GameObject;
					}
				}
			}
			// destroying powerups after a fixed time
			Destroy (PowerPrefab,destroyTime);
			break;
		// this case is for the cityBus phase
		case "cityBus" :
			side=true;
			leftTurn=false;
			rightTurn=false;
			positioning();
			break;

		// this case is for the cityFlower phase
		case "cityFlower" :
			side=true;
			leftTurn=false;
			rightTurn=false;
			positioning();
			break;

		// this case is for the harbour phase
		case "harbour" :
			side=true;
			leftTurn=false;
			rightTurn=false;

			positioning();
			break;

		// this case is for the farm phase
		case "farm" :
			leftTurn=false;
			rightTurn=false;
			side=true;

			positioning();
			break;

		// this case is for the CityObstacle
		case "CityObstacle" :
			side=false;
			leftTurn=false;
			rightTurn=false;

			positioning();
			break;

		// this case is for the leftTurnPhase
		case "leftTurnPhase" :
			side=false;
			leftTurn=true;
			rightTurn=false;

			positioning();
			break;
			
			// this case is for the RightTurnPhase
		case "RightTurnPhase" :
			side=false;
			leftTurn=false;
			rightTurn=true;

			positioning();

			break;

		// this case is for the bonus phase
		case "bonusPhase" :
			leftTurn=false;
			rightTurn=false;

			BonusSpawnPoint =PhaseManager.PrefabPhase.transform.FindChild("endPivotBonus") ;
			// Started by name so the one-second delay runs without blocking this call.
			StartCoroutine("spawnCorotine");
			BonusDoorScript.move = false;


			positioning();
			break;


			// this case is for the tunnel
		case "tunnel" :
			leftTurn=false;
			rightTurn=false;
			side = true;
			positioning();

			break;



		}
	}
	


	/// <summary>
	/// Returns size distinct values from [min, max); size must not exceed max - min or the retry
	/// loop never ends.
	/// </summary>
	int[] returnsIntArrayWithoutDuplicates(int min,int max,int size){
		int[] numbers = new int[size];
		
		int newNumber;
		
		int k = 0;
		int arrIndex = 0;
		while(k < size)
		{
			newNumber = Random.Range(min,max);
			for(int i = 0; i < arrIndex; i++)
			{
				
				if(numbers[i].Equals(newNumber))
				{
					newNumber = Random.Range(min,max);
					// Rewinds the scan so the new draw is checked against every earlier value
					// again.
					i -= 1;
					
					
				}
				
			}
			numbers[k] = newNumber;
			k++;
			arrIndex++;
			
		}
		return numbers;

	}

	  IEnumerator spawnCorotine(){
		yield return new WaitForSeconds(1f);
		// The null check prevents a second bonus section while the static reference is still set.
		if(bonusPhase == null){
			bonusPhase = (GameObject)Instantiate(BonusPhase,BonusSpawnPoint.transform.position, Quaternion.Euler(0f,BonusSpawnPoint.transform.eulerAngles.y,0f));
		}
		
	}
	/// <summary>
	/// Moves all eight spawn points to tempObj before handing them to the pool, so obstacles land
	/// on one place.
	/// </summary>
	private  void positioning(){

		for(int v=0;v<8;v++){
			VehicleSpawnP[v] = tempObj.transform;
		}
		ObjectPool.positioning(VehicleSpawnP); // positioning the obstacles
	}
}
