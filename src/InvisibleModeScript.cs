/*
 * Drives the player's timed invisibility power. While GameStats.invisibleOn is set, it counts time
 * in the shared static tempTimer and swaps the renderer to the Invisible material. After
 * levelstats.powerTime seconds it blinks for two more seconds, then restores the Visible material
 * and the Normal state.
 */
using UnityEngine;

public class InvisibleModeScript : MonoBehaviour {
	
	public Material Visible, Invisible;
	
	private float  WaitTime=0.1f,  timer,  ResetPoint;
	public static float tempTimer;
	private Material[] InviMat;
	private bool blinkbool;
	// Use this for initialization
	void Start () {
		// ResetPoint is twice WaitTime, so one blink cycle lasts 0.2 s: invisible for the first
		// 0.1 s and visible for the rest.
		ResetPoint=WaitTime*2;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (GameStats.invisibleOn) {

			InvisibleMode();
			PlayerManager.SetActiveTarget=false;
		}
		else if(PlayerStateManager.pInstance.GameState== ePlayerState.Normal&& PlayerStateManager.pInstance.GameState!= ePlayerState.Invisible && !GameStats.invisibleOn)
			gameObject.renderer.material=Visible;
			
		
		if(PlayerStateManager.startBlinking)
			blink();
		
	}
	
	public void InvisibleMode()
	{
		
		tempTimer+=Time.deltaTime;
		gameObject.renderer.material=Invisible;
		
		PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Invisible);
		
		// For example, with powerTime 5, blinking runs from 5 s to 7 s, after which tempTimer is
		// zeroed for the next pickup.
		if(tempTimer>levelstats.powerTime)
		{
			blinkbool=true;
			PlayerStateManager.startBlinking=true;
			
			if(tempTimer>levelstats.powerTime+2)
			{
				gameObject.renderer.material=Visible;
				blinkbool=false;
				PlayerStateManager.startBlinking=false;
				GameStats.invisibleOn=false;
				PlayerStateManager.pInstance.SetPlayerState(ePlayerState.Normal);
				tempTimer=0;
				
			}
		}
	}
	
	private void blink()
	{
		
		if(PlayerStateManager.enteredToPower || blinkbool)
		{
			timer=timer+Time.deltaTime;
			if(timer<WaitTime)
				gameObject.renderer.material=Invisible;
			if(timer > WaitTime)
				gameObject.renderer.material=Visible;
			if(timer>ResetPoint)
			{
				timer=0;
				gameObject.renderer.material=Visible;
			}
		}
		else
			
			gameObject.renderer.material=Visible;
	}
}
