using UnityEngine;

public class menu : UIScreen {
   public UIToolkit basicUI;
   public UIToolkit txt;  //the UI Toolkit for text
   UIButton pauseBtn;

   // Use this for initialization
   void Start () {
		// Start runs after OnEnable, so pauseBtn is still unset during OnEnable.
		pauseBtn = UIButton.create(basicUI, string.Empty, string.Empty, 0, 0);
   }
   
   // Update is called once per frame
   void Update () {
   }
   
   void OnEnable()
   {
   }
   
   
}
