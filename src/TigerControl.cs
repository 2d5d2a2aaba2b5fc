/*
 * Dresses the tiger character in a saved accessory colour, then drives it each frame through the
 * PlayerManager hooks. PreStart reads a saved set name from PlayerPrefs and raises one of four
 * static set flags. Each set flag turns on one colour's boot, glasses and hat flags. The flags
 * without a colour suffix stand for yellow and come from set4. Those flags show or hide the boots,
 * specs and hat and give them a material. Per frame, movement is gated on the player state, and
 * jumping is gated on fly.
 */
using UnityEngine; 

public class TigerControl : PlayerManager
{
	public GameObject[] boots;
	public GameObject specs;
	public GameObject hat;

	public static bool bootActivate = false;
	public static bool hatActivate = false;
	public static bool glassActivate = false;

	public static bool bootActivateBlue = false;
	public static bool hatActivateBlue = false;
	public static bool glassActivateBlue = false;

	public static bool bootActivateGreen = false;
	public static bool hatActivateGreen = false;
	public static bool glassActivateGreen = false;

	public static bool bootActivateRed = false;
	public static bool hatActivateRed = false;
	public static bool glassActivateRed = false;

	public Material blue;
	public Material green;
	public Material red;
	public Material yellow;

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
		selectedSet = PlayerPrefs.GetString("TigerSelectedSet");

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

		// set1 is blue, set2 green, set3 red and set4 yellow. The blocks run in order, so when
		// more than one set flag is true the later block's assignments win.
		if(set1)
		{	
			bootActivateBlue = true;
			glassActivateBlue = true;
			hatActivateBlue = true;

			bootActivate = false;
			glassActivate = false;
			hatActivate = false;

			bootActivateGreen = false;
			glassActivateGreen = false;
			hatActivateGreen = false;

			bootActivateRed = false;
			glassActivateRed = false;
			hatActivateRed = false;
		}

		if(set2)
		{	
			bootActivateBlue = false;
			glassActivateBlue = false;
			hatActivateBlue = false;

			bootActivate = false;
			glassActivate = false;
			hatActivate = false;

			bootActivateGreen = true;
			glassActivateGreen = true;
			hatActivateGreen = true;

			bootActivateRed = false;
			glassActivateRed = false;
			hatActivateRed = false;
		}
		if(set3)
		{	
			bootActivateBlue = false;
			glassActivateBlue = false;
			hatActivateBlue = false;

			bootActivate = false;
			glassActivate = false;
			hatActivate = false;

			bootActivateGreen = false;
			glassActivateGreen = false;
			hatActivateGreen = false;

			bootActivateRed = true;
			glassActivateRed = true;
			hatActivateRed = true;
		}
		if(set4)
		{	
			bootActivateBlue = false;
			glassActivateBlue = false;
			hatActivateBlue = false;

			bootActivate = true;
			glassActivate = true;
			hatActivate = true;

			bootActivateGreen = false;
			glassActivateGreen = false;
			hatActivateGreen = false;

			bootActivateRed = false;
			glassActivateRed = false;
			hatActivateRed = false;
		}

		// Yellow decides visibility first: any non-yellow set hides the boots, specs and hat here.
		// A later colour block then shows them again. Example: with set2, all three are hidden
		// here, then re-enabled by the green blocks.
		if(!bootActivate)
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
				boots[j].renderer.material = yellow;
			}
		}
		
		if(!glassActivate)
		{
			specs.SetActive(false);
		}
		else
		{
			specs.SetActive(true);
			specs.renderer.material = yellow;
		}

		if(!hatActivate)
		{
			hat.SetActive(false);
		}
		else
		{
			hat.SetActive(true);
			hat.renderer.material = yellow;
		}



		// Each colour block both activates its object and overrides the material, so the last true
		// flag decides the final colour.
		if(bootActivateBlue)
		{
			for(int i=0; i<boots.Length ; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material = blue;
			}
		}
		
		if(glassActivateBlue)
		{
			specs.SetActive(true);
			specs.renderer.material = blue;
		}
		if(hatActivateBlue)
		{
			hat.SetActive(true);
			hat.renderer.material = blue;
		}
		if(bootActivateGreen)
		{
			for(int i=0; i<boots.Length ; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material = green;
			}
		}
		
		if(glassActivateGreen)
		{
			specs.SetActive(true);
			specs.renderer.material = green;
		}
		if(hatActivateGreen)
		{
			hat.SetActive(true);
			hat.renderer.material = green;
		}

		// Red also clears the other colours' boot flags, so afterwards only the red boot flag is
		// true. The glasses and hat blocks below do the same for their own flags.
		if(bootActivateRed)
		{
			bootActivateGreen = false;
			bootActivateBlue = false;
			bootActivate = false;
			for(int i=0; i<boots.Length ; i++)
			{
				boots[i].SetActive(true);
				boots[i].renderer.material = red;
			}
		}
		
		if(glassActivateRed)
		{
			glassActivateBlue = false;
			glassActivateGreen = false;
			glassActivate = false;
			specs.SetActive(true);
			specs.renderer.material = red;
		}
		if(hatActivateRed)
		{
			hat.SetActive(true);
			hat.renderer.material = red;
			hatActivateBlue = false;
			hatActivateGreen = false;
			hatActivate = false;
		}
	}
	
	public override void UpdatePerFrame()
	{
		// Movement and rotation are skipped in the Collisions and DartDeath states. Unlike the
		// rhino, CharacterMovement here is not gated on EnableToRotate.
		if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions &&
		   PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath){

			base.UpdatePerFrame();
			CharacterMovement();
			rotationUp();
		}
		// jumpingJack runs in every state, except while fly is true.
		if(!fly)
		{
			jumpingJack();
		}
	}
}
