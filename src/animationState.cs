/*
 * Declares the player-state, character and shop enums, plus a singleton that holds a prop's
 * current state. _ePlayerState and ePlayerState list the same members in the same order.
 * animationState keeps the last instance to run Awake in a static field, and callers set its state
 * through pInstance, which is null until an instance has woken.
 */
using UnityEngine;

	public enum _ePlayerState{
	    None,
		Normal,
		Roll,
		Boost,
		Slide,
		SkateBoard,
		BackUp,
		Collisions,
		movingLeft,
		movingRight,
		jump,
		DartDeath,
		idel,
		ballroll,
		scary,
		review,
		rewind,
        Invisible
	}
	
	public enum eCharacterSelection{
		Elephant,
		Tiger,
		Rhino,
		AfricanElephant,
		Hippo,
		Ostrich,
		Fox
	}
	public enum ePlayerState
    {
        None,
        Normal,
        Roll,
        Boost,
        Slide,
        SkateBoard,
        BackUp,
        Collisions,
        movingLeft,
        movingRight,
        jump,
        DartDeath,
        idel,
        ballroll,
        scary,
        review,
        rewind,
        Invisible
    }
	
	
	public enum eShopType
	{
	  Elephant,
	  Tiger,
		Hippo,
		AfriElephant,
		Rhino,
	}

	/// <summary>
	/// Animation state of a jumping prop (jumppani); separate from the runner's PlayerStateManager.
	/// </summary>
	public class animationState : MonoBehaviour
	{
		_ePlayerState mState = _ePlayerState.Normal;

		static animationState mInstance = null;
		public static animationState pInstance
		{
			get { return mInstance; }
		}

		void Awake()
		{
			// A later instance replaces an earlier one here.
			mInstance = this;
		}

		public void SetPlayerState(_ePlayerState state)
		{
			mState = state;
		}
	}
