/*
 * Pressing A saves a PNG screenshot, counting upward from screenshot1.png until it finds a file
 * name not yet on disk.
 */
using UnityEngine;
using System.IO;

public class ScreenShots : MonoBehaviour {

    private int screenshotCount;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            string screenshotName;
            do
            {
                screenshotCount++;
                screenshotName = "screenshot" + screenshotCount + ".png";
            } while (File.Exists(screenshotName));
            Application.CaptureScreenshot(screenshotName);
        }
    }
}
