/*
 * Draws a full-screen background every frame. Once the stream for level "Game" reports fully
 * loaded, it loads the scene named in scenename.
 */
using UnityEngine;

public class loadingObject : MonoBehaviour {

    public Texture2D backGround;

    public string scenename;

    public GUISkin textSkin;
	
	// Update is called once per frame
	void Update () 
    {
        if (Application.GetStreamProgressForLevel("Game") == 1)
        {
            Application.LoadLevel(scenename);
        }
    }
    
    void OnGUI()
    {

        GUI.DrawTexture(new Rect(0, 0, Screen.width,Screen.height ), backGround);
    }
}
