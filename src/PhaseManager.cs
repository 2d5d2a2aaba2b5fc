/*
 * Builds the endless track by chaining phase prefabs. phase_spawn places the next element of
 * Phases at the current piece's left or right end pivot, depending on levelstats.angleOfPlayer.
 * Trigger hits destroy the piece behind, swap in a bonus phase or loop through the phases.
 * PrefabPhase, currentPhase and tempPhase track the newest, current and previous pieces, and
 * randomPhase walks through Phases in order, wrapping back to 0.
 */
using UnityEngine;
using JsonFx.Json;

public class PhaseManager : MonoBehaviour
{

	private Transform endPivotsLeft;
	private Transform endPivotsRight;
	private float previousAngle;
	public GameObject[] Phases;
	public GameObject currentPhase;
	private GameObject tempPhase;
	public static GameObject PrefabPhase = null;
	public static int randomPhase;
	public static int level;
	private int phaseArraySize;

	void Start ()
	{
		GameStats.PlayerPostionToBackUp = transform.position;
		PrefabPhase = currentPhase;
	}

	void Update ()
	{
		// phaseArraySize is refreshed each frame and bounds the wrap of randomPhase; it stays 0
		// until the first Update.
		phaseArraySize = Phases.Length;
	}


	public void phase_spawn ()
	{
		endPivotsLeft = PrefabPhase.transform.FindChild ("endPivotLeft");
		endPivotsRight = PrefabPhase.transform.FindChild ("endPivotRight");

		switch (levelstats.angleOfPlayer) {
		case 90:
				if (tempPhase == null) {
					PrefabPhase = Instantiate (Phases [randomPhase], endPivotsRight.transform.position, Quaternion.identity) as GameObject;
				}
					tempPhase = currentPhase;
					currentPhase = PrefabPhase;
			break;

		case -90:
				if (tempPhase == null) {
					PrefabPhase = Instantiate (Phases [randomPhase], endPivotsLeft.transform.position, Quaternion.identity) as GameObject;
				}
			tempPhase = currentPhase;
			currentPhase = PrefabPhase;
			break;
		}
		// The new piece first takes the stored yaw of the piece being left, then turns by the
		// player's ±90 degrees. For example, previousAngle 90 with an angle of -90 gives a yaw of
		// 0.
		PrefabPhase.transform.localRotation = Quaternion.Euler (new Vector3 (0, previousAngle, 0));
		PrefabPhase.transform.Rotate (new Vector3 (0, levelstats.angleOfPlayer, 0));
		GetComponent<VehicleSpawnScript> ().SpawnVehicle ();
		level++;
		randomPhase++;

		if (randomPhase > phaseArraySize - 1) {
			randomPhase = 0;
		}
		// Every third spawn raises the speeds by one step until savePlayerSpeed reaches 12.
		// Starting from 10, it takes six spawns to reach 12.
		if (level > 2) {
			level = 0;
			if (PlayerManager.savePlayerSpeed < 12) {
				PlayerManager.savePlayerSpeed += 1;
				rayCastDestroy.saveSpeed = PlayerManager.savePlayerSpeed;
				TargetScript.bulletSpeed += 0.02f;
				PlayerManager.savePlSpeedSide += 0.2f;
			}
		}
	}

	void OnTriggerEnter (Collider other)
	{
		switch (other.gameObject.tag) {
		case "destroy":
			previousAngle = gameObject.transform.rotation.eulerAngles.y;
			GameStats.PlayerPostionToBackUp = transform.position;
			Destroy (tempPhase);
			PlayerManager.EnableToRotate = false;
			PlayerManager.leftKeY = false;
			PlayerManager.rightKey = false;
			PlayerManager.canRotate = false;
			break;
		case "destroyBonus":
			tempPhase = currentPhase;
			PrefabPhase = VehicleSpawnScript.bonusPhase;
			currentPhase = PrefabPhase;
			break;

		case "bonusLoop":
			endPivotsLeft = PrefabPhase.transform.FindChild ("endPivotLeft");
			PrefabPhase = Instantiate (Phases [randomPhase], endPivotsLeft.position, Quaternion.Euler (0, endPivotsLeft.eulerAngles.y, 0)) as GameObject;
			tempPhase = currentPhase;
			currentPhase = PrefabPhase;
			randomPhase++;
			if (randomPhase > phaseArraySize - 1) {
				randomPhase = 0;
			}
			break;

		case "doortrigger":
			BonusDoorScript.move = true;
			break;
		}

	}

}
