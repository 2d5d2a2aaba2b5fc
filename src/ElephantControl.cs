/*
 * Reads the saved set name for this character from PlayerPrefs and raises one static set flag. It
 * maps that flag to twelve static colour flags: set1 to Brwn, set2 to Dpnk, set3 to Prp and set4
 * to Pnk. It then applies them to boots, specs and hat. The Prp pass runs first and is the one
 * that hides. The Dpink, brown and pink passes after it only show and recolour. Each frame,
 * movement and rotation run outside the Collisions and DartDeath states, and jumpingJack always
 * runs.
 */
using UnityEngine;

public class ElephantControl : PlayerManager {

	public GameObject[] boots;
	public GameObject specs;
	public GameObject hat;
	
	/// <summary>
	/// These flags are static, so all instances share them and their values carry over between
	/// scenes within one run.
	/// </summary>
	public static bool bootActivatePrp_e =false;
	public static bool hatActivatePrp_e = false;
	public static bool glassActivatePrp_e = false;
	
	public static bool bootActivateDpnk_e = false;
	public static bool hatActivateDpnk_e = false;
	public static bool glassActivateDpnk_e = false;
	
	public static bool bootActivateBrwn_e = false;
	public static bool hatActivateBrwn_e = false;
	public static bool glassActivateBrwn_e = false;
	
	public static bool bootActivatePnk_e = false;
	public static bool hatActivatePnk_e = false;
	public static bool glassActivatePnk_e = false;
	
	public Material perp;
	public Material Dpink;
	public Material brown;
	public Material pink;
	
	string selectedSet;
	/// <summary>
	/// These are only set to true in this class, so a flag raised by an earlier PreStart in the
	/// same run is still true now.
	/// </summary>
	public static bool set1,set2,set3,set4;
	
	
	
	public override void PreAwake()
	{
		base.PreAwake();
	}
	
	public override void PreStart()
	{
		base.PreStart();
		// If the key is missing or holds another name, GetString gives an empty string. No set
		// flag is raised, and the colour flags keep whatever values they had.
		selectedSet = PlayerPrefs.GetString("ElephantSelectedSet");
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
		
		
		// These blocks are independent ifs run in order, so with several set flags true the last
		// one (set4) decides. Each block sets exactly one colour group to true.
		if(set1)
		{
			bootActivateBrwn_e = true;
			glassActivateBrwn_e =true;
			hatActivateBrwn_e =true;
			
			bootActivateDpnk_e = false;
			glassActivateDpnk_e =false;
			hatActivateDpnk_e = false;
			
			bootActivatePnk_e = false;
			glassActivatePnk_e =false;
			hatActivatePnk_e = false;
			
			bootActivatePrp_e = false;
			glassActivatePrp_e =false;
			hatActivatePrp_e = false;
		}
		if(set2)
		{
			bootActivateBrwn_e = false;
			glassActivateBrwn_e =false;
			hatActivateBrwn_e =false;
			
			bootActivateDpnk_e = true;
			glassActivateDpnk_e =true;
			hatActivateDpnk_e = true;
			
			bootActivatePnk_e = false;
			glassActivatePnk_e =false;
			hatActivatePnk_e = false;
			
			bootActivatePrp_e = false;
			glassActivatePrp_e =false;
			hatActivatePrp_e = false;
		}
		if(set3)
		{
			bootActivateBrwn_e = false;
			glassActivateBrwn_e =false;
			hatActivateBrwn_e =false;
			
			bootActivateDpnk_e = false;
			glassActivateDpnk_e =false;
			hatActivateDpnk_e = false;
			
			bootActivatePnk_e = false;
			glassActivatePnk_e =false;
			hatActivatePnk_e = false;
			
			bootActivatePrp_e = true;
			glassActivatePrp_e =true;
			hatActivatePrp_e = true;
		}
		if(set4)
		{
			bootActivateBrwn_e = false;
			glassActivateBrwn_e =false;
			hatActivateBrwn_e =false;
			
			bootActivateDpnk_e = false;
			glassActivateDpnk_e =false;
			hatActivateDpnk_e = false;
			
			bootActivatePnk_e = true;
			glassActivatePnk_e =true;
			hatActivatePnk_e = true;
			
			bootActivatePrp_e = false;
			glassActivatePrp_e =false;
			hatActivatePrp_e = false;
		}
		
		
		
		
		//boots
		if(bootActivatePrp_e == false)
		{
			// The Prp pass hides every accessory unless Prp is active. That gives the later passes
			// a hidden baseline to switch pieces back on from.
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
				boots[i].renderer.material =perp;
			}
		}
		//specs
		if(glassActivatePrp_e == false)
		{
			specs.SetActive(false);
		}
		else
			if(glassActivatePrp_e == true)
		{
			specs.SetActive(true);
			specs.renderer.material =perp;
		}
		//hat
		if(hatActivatePrp_e == false)
		{
			hat.SetActive(false);
		}
		else
			if(hatActivatePrp_e == true)
		{
			hat.SetActive(true);
			hat.renderer.material =perp;
		}
		
		
		
		//Dpink
		if(bootActivateDpnk_e == true)
		{
			// Example: set1 makes the Prp pass hide all three accessories and skips Dpink. The
			// brown pass then activates boots, specs and hat with the brown material. Pink is
			// skipped because its flags are false.
			for(int i=0; i < boots.Length; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material =Dpink;
			}
		}
		if(glassActivateDpnk_e == true)
		{
			specs.SetActive(true);
			specs.renderer.material =Dpink;
		}
		if(hatActivateDpnk_e == true)
		{
			hat.SetActive(true);
			hat.renderer.material =Dpink;
		}
		
		
		//brown
		if(bootActivateBrwn_e == true)
		{
			for(int i=0; i < boots.Length; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material =brown;
			}
		}
		if(glassActivateBrwn_e == true)
		{
			specs.SetActive(true);
			specs.renderer.material =brown;
		}
		if(hatActivateBrwn_e == true)
		{
			hat.SetActive(true);
			hat.renderer.material =brown;
		}
		
		
		//pink
		if(bootActivatePnk_e == true)
		{
			// These resets happen after the Prp, Dpink and brown passes have run. They affect only
			// later reads of the statics, not what is displayed by this call.
			bootActivateBrwn_e = false;
			bootActivateDpnk_e =false;
			bootActivatePrp_e = false;
			for (int i=0; i<boots.Length; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material = pink;
			}
		}
		if(glassActivatePnk_e == true)
		{
			glassActivateBrwn_e = false;
			glassActivateDpnk_e = false;
			glassActivatePrp_e = false;
			specs.SetActive(true);
			specs.renderer.material = pink;
		}
		if(hatActivatePnk_e == true)
		{
			hat.SetActive(true);
			hat.renderer.material = pink;
			hatActivateBrwn_e = false;
			hatActivateDpnk_e = false;
			hatActivatePrp_e =false;
		}
		
		
	}
	
	public override void UpdatePerFrame()
	{
		// CharacterMovement and rotationUp are skipped during Collisions and DartDeath, while
		// jumpingJack below is called every frame.
		if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions  && PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath)
		{
			
			base.UpdatePerFrame();
			CharacterMovement();
			rotationUp();
			
		}
		
		jumpingJack();
		
		
	}
}
