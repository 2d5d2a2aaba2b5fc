/*
 * Dresses one player character in a saved accessory colour, then drives it each frame through the
 * PlayerManager hooks. PreStart reads a saved set name from PlayerPrefs and raises one of four
 * static set flags. Each set flag maps to one colour's pair of boot and glasses flags. Those flags
 * then show or hide the boots and specs objects and assign the matching material. Per frame,
 * movement runs only outside the collision and dart-death states.
 */
using UnityEngine; 

public class RhinoControll : PlayerManager
{
	public GameObject[] boots;
	public GameObject specs;

	public static bool glassActivateBrwn_r = false;
	public static bool bootActivateBrwn_r = false;
	public static bool glassActivateDbrwn_r = false;
	public static bool bootActivateDbrwn_r = false;
	public static bool glassActivateOrng_r = false;
	public static bool bootActivateOrng_r = false;
	public static bool glassActivateSb_r = false;
	public static bool bootActivateSb_r = false;

	public Material brown;
	public Material dbrown;
	public Material orang;
	public Material skyblue;
	private string selectedSet;
	/// <summary>
	/// Static, so these flags are shared by every instance and outlive a scene load. PreStart only
	/// ever sets them to true.
	/// </summary>
	public static bool set1, set2, set3, set4;

	public override void PreAwake(){
		base.PreAwake ();
	}

	public override void PreStart(){
		base.PreStart();

		// A missing key returns an empty string, so no set flag is raised and the colour flags
		// keep their current values.
		selectedSet = PlayerPrefs.GetString("RhinoSelectedSet");
		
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

		// The four blocks are checked in order, so when several set flags are true the last one
		// wins. set3 selects sky blue and set4 selects orange.
		if(set1)
		{
			bootActivateBrwn_r = true;
			glassActivateBrwn_r = true;
			bootActivateDbrwn_r = false;
			glassActivateDbrwn_r = false;
			bootActivateOrng_r = false;
			glassActivateOrng_r = false;
			bootActivateSb_r = false;
			glassActivateSb_r = false;
		}
		if(set2)
		{
			bootActivateBrwn_r = false;
			glassActivateBrwn_r = false;
			bootActivateDbrwn_r = true;
			glassActivateDbrwn_r = true;
			bootActivateOrng_r = false;
			glassActivateOrng_r = false;
			bootActivateSb_r = false;
			glassActivateSb_r = false;
		}
		if(set3)
		{
			bootActivateBrwn_r = false;
			glassActivateBrwn_r = false;
			bootActivateDbrwn_r = false;
			glassActivateDbrwn_r = false;
			bootActivateOrng_r = false;
			glassActivateOrng_r = false;
			bootActivateSb_r = true;
			glassActivateSb_r = true;
		}
		if(set4)
		{
			bootActivateBrwn_r = false;
			glassActivateBrwn_r = false;
			bootActivateDbrwn_r = false;
			glassActivateDbrwn_r = false;
			bootActivateOrng_r = true;
			glassActivateOrng_r = true;
			bootActivateSb_r = false;
			glassActivateSb_r = false;
		}
		
		// Brown decides visibility first, so any other set hides the boots and specs here and a
		// later colour block shows them again. Example: set2 hides them here, then the dark brown
		// blocks re-enable them with dbrown.
		if(!bootActivateBrwn_r)
		{
		
			for(int i=0; i<boots.Length; i++)
			{
				boots[i].SetActive(false);
			}
		}
		else
		{
			for(int j=0; j<boots.Length ; j++)
			{
				boots[j].SetActive(true);
				boots[j].renderer.material = brown;
				}
			
		}
		
		if(!glassActivateBrwn_r)
		{
		
			specs.SetActive(false);
		}
		else
		{
		
			specs.SetActive(true);
			specs.renderer.material = brown;
		}


		if(bootActivateOrng_r)
		{
			for(int i=0; i<boots.Length ; i++)
			{
				
				boots[i].SetActive(true);
				boots[i].renderer.material = orang;
			}
		}
		
		if(glassActivateOrng_r)
		{
			specs.SetActive(true);
			specs.renderer.material = orang;
		}
		if(bootActivateDbrwn_r)
		{
			for(int i=0; i<boots.Length ; i++)
			{
				
				boots[i].SetActive(true);
				boots[i].renderer.material = dbrown;
			}
		}
		
		if(glassActivateDbrwn_r)
		{
			specs.SetActive(true);
			specs.renderer.material = dbrown;
		}


		// Sky blue also clears the other boot flags, so afterwards only its own boot flag is true.
		if(bootActivateSb_r)
		{
			bootActivateBrwn_r = false;
			bootActivateDbrwn_r = false;
			bootActivateOrng_r = false;
			for(int i=0; i<boots.Length ; i++)
			{
				
				boots[i].SetActive(true);
				boots[i].renderer.material = skyblue;
			}
		}
		
		if(glassActivateSb_r)
		{
			glassActivateBrwn_r = false;
			glassActivateDbrwn_r = false;
			glassActivateOrng_r = false;
			specs.SetActive(true);
			specs.renderer.material = skyblue;
		}
	}
	
	public override void UpdatePerFrame()
	{
		// Movement and rotation are skipped in the Collisions and DartDeath states, but
		// jumpingJack below still runs every frame.
		if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions &&
		    PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath){
			base.UpdatePerFrame();
			
			if(!EnableToRotate)
			{
				CharacterMovement();
			}
			
			rotationUp();
		}
		jumpingJack();
	}
}
