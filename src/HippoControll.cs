/*
 * Loads the player's saved set name for this character and raises one static set flag. That flag
 * becomes twelve static colour flags: set1 to Pnk, set2 to Blue, set3 to Grn and set4 to Orng. The
 * boots, specs and hat are then shown or hidden and given materials. The Blue pass runs first and
 * hides anything not blue. The green, orange and pink passes after it only show and recolour. Per
 * frame, CharacterMovement runs only while EnableToRotate is false. rotationUp runs whenever the
 * state is not Collisions or DartDeath, and jumpingJack runs always.
 */
using UnityEngine;

public class HippoControll : PlayerManager {
	
	public GameObject[] boots;
	public GameObject specs;
	public GameObject hat;
	
	/// <summary>
	/// Static, so the values are shared by all instances and survive scene changes within one run.
	/// </summary>
	public static bool bootActivateBlue_h = false;
	public static bool hatActivateBlue_h = false;
	public static bool glassActivateBlue_h = false;
	
	public static bool bootActivateGrn_h = false;
	public static bool hatActivateGrn_h = false;
	public static bool glassActivateGrn_h = false;
	
	public static bool bootActivateOrng_h = false;
	public static bool hatActivateOrng_h = false;
	public static bool glassActivateOrng_h = false;
	
	public static bool bootActivatePnk_h= false;
	public static bool hatActivatePnk_h = false;
	public static bool glassActivatePnk_h = false;
	
	public Material blue;
	public Material green;
	public Material orang;
	public Material pink;
	
	string selectedSet;
	/// <summary>
	/// Only ever assigned true here, so once raised a set flag stays true for the rest of the run.
	/// </summary>
	public static bool set1,set2,set3,set4;
	
	
	public override void PreAwake()
	{
		base.PreAwake();
	}
	
	public override void PreStart()
	{
		base.PreStart();
		// A missing key yields an empty string. No set flag is then raised, and the colour flags
		// stay as they were.
		selectedSet = PlayerPrefs.GetString("HippoSelectedSet");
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


		// The blocks are separate ifs, so if several set flags are true the later block overwrites
		// the earlier ones and set4 wins. Each block leaves one colour group true.
		if(set1)
		{
			bootActivatePnk_h = true;
			glassActivatePnk_h =true;
			hatActivatePnk_h =true;

			bootActivateBlue_h = false;
			glassActivateBlue_h =false;
			hatActivateBlue_h = false;

			bootActivateGrn_h = false;
			glassActivateGrn_h =false;
			hatActivateGrn_h = false;

			bootActivateOrng_h = false;
			glassActivateOrng_h =false;
			hatActivateOrng_h = false;
		}
		if(set2)
		{
			bootActivatePnk_h = false;
			glassActivatePnk_h =false;
			hatActivatePnk_h =false;
			
			bootActivateBlue_h = true;
			glassActivateBlue_h =true;
			hatActivateBlue_h = true;
			
			bootActivateGrn_h = false;
			glassActivateGrn_h =false;
			hatActivateGrn_h = false;
			
			bootActivateOrng_h = false;
			glassActivateOrng_h =false;
			hatActivateOrng_h = false;
		}
		if(set3)
		{
			bootActivatePnk_h = false;
			glassActivatePnk_h =false;
			hatActivatePnk_h =false;
			
			bootActivateBlue_h = false;
			glassActivateBlue_h =false;
			hatActivateBlue_h = false;
			
			bootActivateGrn_h = true;
			glassActivateGrn_h =true;
			hatActivateGrn_h = true;
			
			bootActivateOrng_h = false;
			glassActivateOrng_h =false;
			hatActivateOrng_h = false;
		}
		if(set4)
		{
			bootActivatePnk_h = false;
			glassActivatePnk_h =false;
			hatActivatePnk_h =false;
			
			bootActivateBlue_h = false;
			glassActivateBlue_h =false;
			hatActivateBlue_h = false;
			
			bootActivateGrn_h = false;
			glassActivateGrn_h =false;
			hatActivateGrn_h = false;
			
			bootActivateOrng_h = true;
			glassActivateOrng_h =true;
			hatActivateOrng_h = true;
		}




		//boots
		if(bootActivateBlue_h == false)
		{
			// The Blue pass is the only one that hides. Any accessory that is not blue is switched
			// off here before the other passes run.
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
				boots[i].renderer.material =blue;
			}
		}
		//specs
		if(glassActivateBlue_h == false)
		{
			specs.SetActive(false);
		}
		else
			if(glassActivateBlue_h == true)
		{
			specs.SetActive(true);
			specs.renderer.material =blue;
		}
		//hat
		if(hatActivateBlue_h == false)
		{
			hat.SetActive(false);
		}
		else
			if(hatActivateBlue_h == true)
		{
			hat.SetActive(true);
			hat.renderer.material =blue;
		}


		
		//green
		if(bootActivateGrn_h == true)
		{
			// Example: set3 makes the Blue pass hide all three accessories. The green pass then
			// activates them with the green material, and the orange and pink passes are skipped.
			for(int i=0; i < boots.Length; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material =green;
			}
		}
		if(glassActivateGrn_h == true)
		{
			specs.SetActive(true);
			specs.renderer.material =green;
		}
		if(hatActivateGrn_h == true)
		{
			hat.SetActive(true);
			hat.renderer.material =green;
		}
		
		
		//orng
		if(bootActivateOrng_h == true)
		{
			for(int i=0; i < boots.Length; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material = orang;
			}
		}
		if(glassActivateOrng_h == true)
		{
			specs.SetActive(true);
			specs.renderer.material = orang;
		}
		if(hatActivateOrng_h == true)
		{
			hat.SetActive(true);
			hat.renderer.material = orang;
		}


		//pink
		if(bootActivatePnk_h == true)
		{
			// These clears follow the passes that already used these flags. They change only what
			// is read from the statics afterwards.
			bootActivateBlue_h = false;
			bootActivateGrn_h =false;
			bootActivateOrng_h = false;
			for (int i=0; i<boots.Length; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material = pink;
			}
		}
		if(glassActivatePnk_h == true)
		{
			glassActivateBlue_h = false;
			glassActivateGrn_h = false;
			glassActivateOrng_h = false;
			specs.SetActive(true);
			specs.renderer.material = pink;
		}
		if(hatActivatePnk_h == true)
		{
			hat.SetActive(true);
			hat.renderer.material = pink;
			hatActivateBlue_h = false;
			hatActivateGrn_h = false;
			hatActivateOrng_h =false;
		}
		
		
	}

	public override void UpdatePerFrame()
	{
		if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions  && PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath)
		{
			
			base.UpdatePerFrame();
			// The if has no braces, so it guards only CharacterMovement. rotationUp on the next
			// line runs whenever the state check above passes.
			if(PlayerManager.EnableToRotate == false)
			CharacterMovement();
			rotationUp();
			
		}
		
		jumpingJack();
		
		
	}
	
}
