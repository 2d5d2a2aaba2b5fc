/*
 * Reads the saved set name from PlayerPrefs and raises the matching static set flag. It turns that
 * flag into twelve static colour flags for boots, specs and hat, then applies them to the
 * accessory objects by showing or hiding them and setting their materials. The white pass is the
 * one that hides. The blue, green and skyblue passes after it only show and recolour. Each frame,
 * UpdatePerFrame runs the base update, CharacterMovement and rotationUp unless the player state is
 * Collisions or DartDeath. It calls jumpingJack every frame.
 */
using UnityEngine;

public class AfricanEleControll : PlayerManager {
	
	public GameObject[] boots;
	public GameObject specs;
	public GameObject hat;
	
	/// <summary>
	/// These flags are static, so every instance shares them and they keep their values between
	/// scenes for the rest of the run.
	/// </summary>
	public static bool bootActivateW_af =false;
	public static bool hatActivateW_af = false;
	public static bool glassActivateW_af = false;
	
	public static bool bootActivateBlue_af = false;
	public static bool hatActivateBlue_af = false;
	public static bool glassActivateBlue_af = false;
	
	public static bool bootActivateGreen_af = false;
	public static bool hatActivateGreen_af = false;
	public static bool glassActivateGreen_af = false;
	
	public static bool bootActivateSkyblue_af = false;
	public static bool hatActivateSkyblu_af = false;
	public static bool glassActivateSkyblu_af = false;
	
	public Material blue;
	public Material green;
	public Material skyblue;
	public Material white;
	
	string selectedSet;
	/// <summary>
	/// In this class these are only ever assigned true, so once a set flag is raised it stays
	/// raised for the rest of the run.
	/// </summary>
	public static bool set1,set2,set3,set4;
	
	public override void PreAwake()
	{
		base.PreAwake();
	}
	
	public override void PreStart()
	{
		base.PreStart();
		// PlayerPrefs.GetString returns an empty string for a missing key. None of the four names
		// then matches, no set flag is raised here, and the colour flags keep their current
		// values.
		selectedSet = PlayerPrefs.GetString("AfriElephantSelectedSet");
		if(selectedSet == "set1")
		{
			set1 = true;
		}
		if(selectedSet == "set2")
		{
			set2 = true;
		}
		if(selectedSet == "set3")
		{
			set3 = true;
		}
		if(selectedSet == "set4")
		{
			set4 = true;
		}
		
		
		// The four blocks below are not exclusive and run in order. If several set flags are true,
		// the last one decides, so set4 beats set3 and so on. Each block leaves exactly one colour
		// group true.
		if(set1)
		{
			bootActivateBlue_af = true;
			glassActivateBlue_af =true;
			hatActivateBlue_af =true;
			
			bootActivateGreen_af= false;
			glassActivateGreen_af =false;
			hatActivateGreen_af = false;
			
			bootActivateSkyblue_af = false;
			glassActivateSkyblu_af =false;
			hatActivateSkyblu_af = false;
			
			bootActivateW_af = false;
			glassActivateW_af =false;
			hatActivateW_af = false;
		}
		if(set2)
		{
			bootActivateBlue_af = false;
			glassActivateBlue_af =false;
			hatActivateBlue_af =false;
			
			bootActivateGreen_af= true;
			glassActivateGreen_af =true;
			hatActivateGreen_af = true;
			
			bootActivateSkyblue_af = false;
			glassActivateSkyblu_af =false;
			hatActivateSkyblu_af = false;
			
			bootActivateW_af = false;
			glassActivateW_af =false;
			hatActivateW_af = false;
		}
		if(set3)
		{
			bootActivateBlue_af = false;
			glassActivateBlue_af =false;
			hatActivateBlue_af =false;
			
			bootActivateGreen_af= false;
			glassActivateGreen_af =false;
			hatActivateGreen_af = false;
			
			bootActivateSkyblue_af = true;
			glassActivateSkyblu_af =true;
			hatActivateSkyblu_af = true;
			
			bootActivateW_af = false;
			glassActivateW_af =false;
			hatActivateW_af = false;
		}
		if(set4)
		{
			bootActivateBlue_af = false;
			glassActivateBlue_af =false;
			hatActivateBlue_af =false;
			
			bootActivateGreen_af= false;
			glassActivateGreen_af =false;
			hatActivateGreen_af = false;
			
			bootActivateSkyblue_af = false;
			glassActivateSkyblu_af =false;
			hatActivateSkyblu_af = false;
			
			bootActivateW_af = true;
			glassActivateW_af =true;
			hatActivateW_af = true;
		}
		
		
		
		
		//boots
		if(bootActivateW_af == false)
		{
			// The white pass turns every accessory off unless white is chosen. The later colour
			// passes therefore start from a hidden state and only need to show and recolour.
			for(int i=0; i < boots.Length; i++)
			{
				boots[i].SetActive(false);
				
			}
		}
		else
		{
			for(int i=0; i < boots.Length; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material =white;
			}
		}
		//specs
		if(glassActivateW_af == false)
		{
			specs.SetActive(false);
		}
		else
			if(glassActivateW_af == true)
		{
			specs.SetActive(true);
			specs.renderer.material =white;
		}
		//hat
		if(hatActivateW_af == false)
		{
			hat.SetActive(false);
		}
		else
			if(hatActivateW_af == true)
		{
			hat.SetActive(true);
			hat.renderer.material =white;
		}
		
		
		
		//blue
		if(bootActivateBlue_af == true)
		{
			// Only one colour group is true, so at most one of the passes below fires. Example:
			// set2 hides everything in the white pass, skips blue, and then the green pass shows
			// boots, specs and hat with the green material.
			for(int i=0; i < boots.Length; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material =blue;
			}
		}
		if(glassActivateBlue_af == true)
		{
			specs.SetActive(true);
			specs.renderer.material =blue;
		}
		if(hatActivateBlue_af == true)
		{
			hat.SetActive(true);
			hat.renderer.material =blue;
		}
		
		
		//green
		if(bootActivateGreen_af == true)
		{
			for(int i=0; i < boots.Length; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material =green;
			}
		}
		if(glassActivateGreen_af == true)
		{
			specs.SetActive(true);
			specs.renderer.material =green;
		}
		if(hatActivateGreen_af == true)
		{
			hat.SetActive(true);
			hat.renderer.material =green;
		}
		
		
		//skyblue
		if(bootActivateSkyblue_af == true)
		{
			// These clears run after the white, blue and green passes have already finished. They
			// change only what is read from these statics later, not what this call shows.
			bootActivateGreen_af = false;
			bootActivateBlue_af =false;
			bootActivateW_af = false;
			for (int i=0; i<boots.Length; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material = skyblue;
			}
		}
		if(glassActivateSkyblu_af == true)
		{
			glassActivateBlue_af = false;
			glassActivateGreen_af = false;
			glassActivateW_af = false;
			specs.SetActive(true);
			specs.renderer.material = skyblue;
		}
		if(hatActivateSkyblu_af == true)
		{
			hat.SetActive(true);
			hat.renderer.material = skyblue;
			hatActivateBlue_af = false;
			hatActivateGreen_af = false;
			hatActivateW_af =false;
		}
		
		
	}
	
	public override void UpdatePerFrame()
	{
		// Movement and rotation pause while the state is Collisions or DartDeath. jumpingJack,
		// below, still runs in every state.
		if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions  && PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath)
		{
			
			base.UpdatePerFrame();
			CharacterMovement();
			rotationUp();
			
		}
		
		jumpingJack();
		
		
	}
	
}
