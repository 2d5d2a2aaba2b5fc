/*
 * Holds game-wide settings and flags as static fields, so every script reads and writes one shared
 * copy without an instance or a scene reference. Nothing here runs logic: values change only when
 * other code assigns them, and they keep those values across scene loads.
 */
using UnityEngine;

public static class GameStats
{	
	public static float PlayerAnimationSpeed = 1;


	/// <summary>
	/// Each of the four level groups starts with only its first flag true.
	/// </summary>
	public static bool skateLevel1 = true;
	public static bool skateLevel2 = false;
	public static bool skateLevel3 = false;
	public static bool skateLevel4 = false;


	public static bool scaryLevel1 = true;
	public static bool scaryLevel2 = false;
	public static bool scaryLevel3 = false;
	public static bool scaryLevel4 = false;


	public static bool ballLevel1 = true;
	public static bool ballLevel2 = false;
	public static bool ballLevel3 = false;
	public static bool ballLevel4 = false;


	public static bool inviLeve1 = true;
	public static bool inviLevel2 = false;
	public static bool inviLevel3 = false;
	public static bool inviLevel4 = false;


	public static bool BackUpPowerActivated = false;


	public static bool ScaryAutoRotate = false;


	public static bool skatebool = false;


	public static bool slide = false;


	public static bool invisibleOn = false;


	public static bool playerCollision = false;


	public static bool ballRollbool = false;

	
	/// <summary>
	/// Left null until some other code assigns it.
	/// </summary>
	public static string item_to_purchase;

	public static bool shopStateChanged;
	
	public static int SavingPositionsIndex; 
	
	public static Vector3 PlayerPostionToBackUp; 
	
	public static bool laneshift;
	
	public static bool turning;
	
	public static bool dartInst;

	public static bool TapCrates;
	
}
