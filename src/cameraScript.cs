using UnityEngine;

/// <summary>
/// Skips the inherited frame update and CharacterMovement while the player state is Collisions or
/// DartDeath.
/// </summary>
public class cameraScript : PlayerManager
{
	public override void UpdatePerFrame ()
	{
		if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions && PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath)
		{
			base.UpdatePerFrame();
			CharacterMovement();
		}
	}
}
