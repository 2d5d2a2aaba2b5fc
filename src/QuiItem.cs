/*
 * Serializable description of one UI element: name, type, rect, caption, textures, events and
 * slider range. It also holds a linear move animation that advances only when its owner calls
 * Update each frame.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class QuiItem {

	//common to all QUI Items
	public string _Name;
	public QuiType _Type;
	public bool _Visibility = true;
	public bool _Enable = true;

	public Rect _Rect;

	public string _Caption;
	public Texture[] _TexIfAny;
	private int mTexIdStart = 0;

	private float mTimeElapsed;

	public string _highscore;

	//to support user actions
	public List<QuiEvent> _Events;

	//for onoff buttons
	public bool _CheckButton = false;

	public GUISkin _skin;

	//slider based
	public float _SliderMin = 0f;
	public float _SliderMax = 100f;
	public float _SliderCurPos = 0f;

	#region properties

	public float ElapsedTime
	{
		get {return mTimeElapsed;}
		set {mTimeElapsed = value;}
	}

	public int CurrentTextureID
	{
		get {return mTexIdStart;}
		set {mTexIdStart = value;}
	}


	#endregion

	#region API for animation

	float mMoveSpeed = 0.1f;
	float mUnits;
	bool bStartMove = false;
	Vector3 mTargetMovePos;
	Vector3 mStart;

	/// <summary>
	/// Starts a move from the current rect position; units is progress per second, so 0.5 reaches
	/// the target in 2 seconds.
	/// </summary>
	public void MoveTo(Vector3 position, float units)
	{
		mMoveSpeed = units;
		mTargetMovePos = position;
		bStartMove = true;
		mStart = new Vector3(_Rect.x, _Rect.y,0);
		mUnits = 0;
	}


	#endregion


	#region Update API


	// Update is called once per frame
	public void Update () {

		if (bStartMove) 
		{
				
			mUnits += mMoveSpeed * Time.deltaTime;
			Vector3 pos = Vector3.Lerp(mStart, mTargetMovePos, mUnits);
			_Rect.x = pos.x;
			_Rect.y = pos.y;
			// Snaps to the exact target once progress reaches 1, then stops moving.
			if(mUnits >= 1.0f)
			{
				bStartMove = false;
				_Rect.x = mTargetMovePos.x;
				_Rect.y = mTargetMovePos.y;
			}
		}
	}

	#endregion
}
