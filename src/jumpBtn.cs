/*
 * Shows a jump button only while levelstats.cameraRotation is set, and touching it sets the shared
 * levelstats.Jump flag. The button is created hidden on enable and destroyed on disable.
 */
using UnityEngine;

public class jumpBtn : UIScreen {
	UIButton jumpButton;
	public UIToolkit forJump;

   // Use this for initialization
   void OnEnable()
   {
		jumpButton = UIButton.create(forJump, "UI hud_new button_black border.png", "UI hud_new button_black border.png", 0, 0);
		jumpButton.positionFromBottomLeft(0,0);
		jumpButton.onTouchDown += delegate(UIButton obj)
		{
			// Only ever sets the flag to true; nothing in this class clears it.
			levelstats.Jump = true;
		};
		jumpButton.hidden = true;
   }

   void OnDisable()
   {
		jumpButton.destroy();
   }
   
   // Update is called once per frame
   void Update()
   {
		if(levelstats.cameraRotation)
		{
			jumpButton.hidden = false;
		}
		else
		{
			jumpButton.hidden = true;
		}
   }
}
