/*
 * Walks an NPC back and forth between its start position and start plus EndOffset, turning it 180
 * degrees at each end.
 */
using UnityEngine;

public class NPC :MonoBehaviour {

	enum AnimState {MoveForward,MoveBackward,}
	public Vector3 EndOffset;
	Vector3 StartPos;
	public float Speed;
	Vector3 EndPos;
	Animation NPC_Anim;
	float currentPong;
	float previousPong;
	AnimState Npc_State;

	void SwitchState(AnimState state)
	{
		// The guard turns the NPC only on a real change of direction, not on every frame spent
		// moving one way.
		if(Npc_State == state) 
			return;
		else 
			Npc_State = state;
		transform.Rotate(0f,180f,0f);
	}

	void Start () {

		StartPos = gameObject.transform.position;
		EndPos = new Vector3(gameObject.transform.position.x + EndOffset.x,gameObject.transform.position.y+EndOffset.y,gameObject.transform.position.z+EndOffset.z);
		previousPong = 0;
		currentPong = 0;
		// Starting as MoveForward matches the rising first half of the ping-pong, so there is no
		// turn on the first frame.
		Npc_State = AnimState.MoveForward;
	}

	
	void Update () {

		// Rises from 0 to 1 and falls back; with Speed 0.5 each leg takes one second.
		currentPong = Mathf.PingPong(Time.time * Speed * 2,1);
		if( currentPong > previousPong)
		{
			SwitchState(AnimState.MoveForward);
		}
		else if (currentPong < previousPong )
		{
			SwitchState(AnimState.MoveBackward);
		}

		transform.position = Vector3.Lerp(StartPos,EndPos,Mathf.PingPong(Time.time * Speed * 2,1));
		previousPong = currentPong;
	}
}
