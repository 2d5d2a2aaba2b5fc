/*
 * Player controller with no accessory setup. It pauses movement and rotation during Collisions and
 * DartDeath, runs CharacterMovement only while EnableToRotate is false, and calls jumpingJack
 * every frame.
 */
using UnityEngine;

public class OstrichControll : PlayerManager {
	
	public override void PreAwake()
	{
		base.PreAwake();
		
	}
	
	public override void PreStart()
	{
		base.PreStart();

		
	
	}
	
	public override void UpdatePerFrame()
	{
		if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions  && PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath)
		{
			
			base.UpdatePerFrame();
			if(PlayerManager.EnableToRotate == false)
			CharacterMovement();
			rotationUp();
		
		}
		
		jumpingJack();
	}
}
