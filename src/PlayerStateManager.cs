using UnityEngine;

/// <summary>
/// The runner's state machine; lives in the game scene. Entering Roll, scary, SkateBoard or
/// Invisible turns on that power's GameStats flag once; the skateboard and the scary spell end when
/// time passes levelstats.powerTime, while ball roll and invisibility end themselves.
/// </summary>
public class PlayerStateManager : MonoBehaviour
{
	ePlayerState mGameState = ePlayerState.Normal;
	public ePlayerState GameState
	{
		get { return mGameState; }
	}

	static PlayerStateManager mInstance = null;
	public static PlayerStateManager pInstance
	{
		get { return mInstance; }
	}

	/// <summary>
	/// One value with levelstats.enteredToPower, which PlayerManager.resetValue clears.
	/// </summary>
	public static bool enteredToPower
	{
		get { return levelstats.enteredToPower; }
		set { levelstats.enteredToPower = value; }
	}
	public static bool startBlinking;
	/// <summary>
	/// Seconds the skateboard or the scary spell has run.
	/// </summary>
	public static float time;

	void Awake()
	{
		mInstance = this;
	}

	/// <summary>
	/// A power already on (its flag set) is not restarted, since PlayerManager and
	/// InvisibleModeScript set their state again every frame.
	/// </summary>
	public void SetPlayerState(ePlayerState state)
	{
		mGameState = state;
		switch(state)
		{
		case ePlayerState.Roll:
			if(!GameStats.ballRollbool)
				StartPower();
			GameStats.ballRollbool = true;
			break;
		case ePlayerState.scary:
			if(!GameStats.ScaryAutoRotate)
				StartPower();
			GameStats.ScaryAutoRotate = true;
			break;
		case ePlayerState.SkateBoard:
			if(!GameStats.skatebool)
				StartPower();
			GameStats.skatebool = true;
			break;
		case ePlayerState.Invisible:
			if(!GameStats.invisibleOn)
				StartPower();
			GameStats.invisibleOn = true;
			break;
		}
	}

	void StartPower()
	{
		enteredToPower = true;
		time = 0;
	}

	void Update()
	{
		if(GameStats.skatebool || GameStats.ScaryAutoRotate)
		{
			time += Time.deltaTime;
			if(time > levelstats.powerTime)
			{
				time = 0;
				GameStats.skatebool = false;
				GameStats.ScaryAutoRotate = false;
				enteredToPower = false;
				if(mGameState == ePlayerState.SkateBoard || mGameState == ePlayerState.scary)
					SetPlayerState(ePlayerState.Normal);
			}
		}
	}
}
