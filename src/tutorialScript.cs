/*
 * Runs the in-game tutorial as three lessons (lane shifting and turning, dart evasion, and crate
 * tapping), each shown once and recorded in PlayerPrefs. FirstPreUpdate looks up the screen items,
 * hides the skip button and background, and restores the lesson flags from PlayerPrefs, marking
 * the tutorial finished when all three are set. GUIUpdate then polls game flags from GameStats,
 * PlayerManager and levelstats every frame to open a lesson, pausing play with Time.timeScale = 0.
 * OnItemClicked pages through the dart messages, and the continue button hides every panel and
 * resumes play. tutoVisible is true while a paused lesson panel is up.
 */
using UnityEngine;
using System.Collections;
using com.lannelor.mobile.utils;
using System.Collections.Generic;
using System.Text;

public class tutorialScript : QuiScreen
{
    public static QuiItem LaneShift = null;
    private QuiItem Turning;
    public static QuiItem upDown;
    private QuiItem continueButton;
    public static QuiItem skipTutorial;
    private QuiItem EvadeDart;
    private QuiItem EvadeDart1;
    private QuiItem EvadeDart2;
    private QuiItem Msg2Button;
    private QuiItem Msg3Button;
    private QuiItem TapToDestroy;
    public static QuiItem BGImage;

    /// <summary>
    /// Set once the turning lesson fires, which freezes the lane-hint timer.
    /// </summary>
    private bool stop;
    private int level;

    public static bool dartBool;
    public static bool LaneBool;
    public static bool TapBool;

    public static bool tutoVisible;
    /// <summary>
    /// Seconds spent on the lane-shift hint; past 4 the up/down hint replaces it.
    /// </summary>
    private float time;

    protected override void FirstPreUpdate()
    {
        base.FirstPreUpdate();
        tutoVisible = false;  
        // Written before the flags load, then turned to False below if every lesson is already
        // done.
        PlayerPrefs.SetString("tutorial", "True");
        
        LaneShift = FindItem("LaneShift");
        Turning = FindItem("Turning");
        upDown = FindItem("updown");
        skipTutorial = FindItem("skip");
        continueButton = FindItem("ContinueButton");
        EvadeDart = FindItem("EvadeDart");
        EvadeDart1 = FindItem("EvadeDart1");
        EvadeDart2 = FindItem("EvadeDart2");
        TapToDestroy = FindItem("TapToDestroy");
        Msg2Button = FindItem("Msg2Button");
        Msg3Button = FindItem("Msg3Button");
        BGImage = FindItem("imgBG");
        // Both stay hidden until the lane lesson shows them.
        skipTutorial._Visibility = false;
        BGImage._Visibility = false;

        // A missing key reads as an empty string and leaves the flag unchanged, so the flags only
        // ever go from false to true here.
        if (PlayerPrefs.GetString("laneBool") == "True")
        {
            LaneBool = true;
        }
        if (PlayerPrefs.GetString("dartBool") == "True")
        {
            dartBool = true;
        }
        if (PlayerPrefs.GetString("tapBool") == "True")
        {
            TapBool = true;
        }
        if (LaneBool && dartBool && TapBool)
        {
            PlayerPrefs.SetString("tutorial", "False");
        }

    }

    public override void OnItemClicked(QuiItem it)
    {
        // Hides every panel that the continue button can close, whichever lesson is open, and
        // restarts time.
        if (it._Name == "ContinueButton")
        {
            Time.timeScale = 1;
            Turning._Visibility = false;
            continueButton._Visibility = false;
            EvadeDart2._Visibility = false;
            Msg3Button._Visibility = false;
            BGImage._Visibility = false;
            TapToDestroy._Visibility = false;
            tutoVisible = false;
        }
        // Dart pages run EvadeDart, then EvadeDart1 via Msg2Button, then EvadeDart2 with continue
        // via Msg3Button.
        if (it._Name == "Msg2Button")
        {
            EvadeDart._Visibility = false;
            EvadeDart1._Visibility = true;
            Msg2Button._Visibility = false;
            Msg3Button._Visibility = true;
        }
        if (it._Name == "Msg3Button")
        {
            EvadeDart1._Visibility = false;
            EvadeDart2._Visibility = true;
            continueButton._Visibility = true;
            Msg3Button._Visibility = false;
        }
    }

    public override void GUIUpdate()
    {
        base.GUIUpdate();
        // Read fresh each frame; only phase 0 runs the lane lesson in the switch below.
        int level = PhaseManager.level;
        // The player has turned: close the turning lesson, resume play, and set level to 2 so case
        // 0 is skipped this frame.
        if (GameStats.turning)
        {
            
            Time.timeScale = 1;
            Turning._Visibility = false;
            continueButton._Visibility = false;
            EvadeDart1._Visibility = false;
            GameStats.turning = false;
            BGImage._Visibility = false;
            tutoVisible = false;
            level = 2;
        }
        // Captions are reassigned on every frame.
        EvadeDart._Caption = "When you slip on water or bump the side of a vehicle, the dart appears.";
        EvadeDart1._Caption = "The arrow will change color from green to red to indicate the approaching dart.";
        EvadeDart2._Caption = "Evade the dart.";
        TapToDestroy._Caption = "Tap on the wooden crates to destroy them, tap jump button to jump over crates.";

        switch (level)
        {
            case 0:
                if (!LaneBool)
                {
                    LaneShift._Visibility = true;
                    BGImage._Visibility = true;
                    skipTutorial._Visibility = true;         
                    if (!stop)
                    {
                        time += Time.deltaTime;
                    }
					tutoVisible = false;
                    // With timeScale at 1 and 60 fps, about 240 frames pass before the up/down
                    // hint replaces the lane-shift hint.
                    if (time > 4)
                    {
                        LaneShift._Visibility = false;
                        upDown._Visibility = true;
                    }

                    // Once turning is possible, pause the game, show the turning panel, mark the
                    // lane lesson done and clear the player state.
                    if(PlayerManager.EnableToRotate)
                    {
                        Turning._Visibility = true;
                        BGImage._Visibility = true;
                        Time.timeScale = 0;
                        upDown._Visibility = false;
                        PlayerStateManager.pInstance.SetPlayerState(ePlayerState.None);
                        stop = true;
                        time = 0;
                        LaneBool = true;
                        rayCastDestroy.cast = false;
                        PlayerPrefs.SetString("laneBool", "True");
                        tutoVisible = true;
                        LaneShift._Visibility = false;
                        skipTutorial._Visibility = false;
                    }
                }
                break;

        }
        // Runs only once a dart has spawned and the player is on a side path; it pauses play and
        // opens the first dart page.
        if (!dartBool)
        {
            if (GameStats.dartInst)
            {
                if ( PlayerManager.leftPath || PlayerManager.rightPath)
                {
                    PlayerManager.SetActiveTarget = false;
                    Time.timeScale = 0;
                    GameStats.dartInst = false;
                    Msg2Button._Visibility = true;
                    EvadeDart._Visibility = true;
                    BGImage._Visibility = true;
                    dartBool = true;
                    PlayerPrefs.SetString("dartBool", "True");
                    tutoVisible = true;
                    // Any later lesson also marks the lane lesson done, so a skipped lane lesson
                    // is never shown afterwards and its hints go.
                    LaneBool = true;
                    LaneShift._Visibility = false;
                    upDown._Visibility = false;
                    skipTutorial._Visibility = false;
                    level = 2;
                }
            }
        }

        if (!TapBool)
        {
            // The crate lesson is marked done at once, but ShowMsg only shows it after a delay.
            if (levelstats.cameraRotation)
            {
                this.StartCoroutine("ShowMsg");
                TapBool = true;
                PlayerPrefs.SetString("tapBool", "True");
                LaneBool = true;
                level = 2;
            }
        }
        
    }
    /// <summary>
    /// WaitForSeconds follows Time.timeScale, so the 4 seconds only pass while the game is running.
    /// </summary>
    IEnumerator ShowMsg()
    {
        tutoVisible = false;
        yield return new WaitForSeconds(4);
        // Stays paused until ContinueButton sets timeScale back to 1.
        Time.timeScale = 0;
        tutoVisible = true;
        continueButton._Visibility = true;
        TapToDestroy._Visibility = true;
        BGImage._Visibility = true;

    }
}
