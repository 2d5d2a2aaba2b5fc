/*
 * Shows which of nineteen achievements the player has unlocked by enabling a matching UI item for
 * each PlayerPrefs key AchievmentN whose value is "Unlocked". FirstPreUpdate does this once when
 * the screen is set up. GUIUpdate repeats it on GUI frames while the player is in the Collisions
 * state, or in DartDeath with the GameOver screen active, so keys written in those states also
 * take effect. Items are only switched on here, never off. The back key is routed through the
 * btnBack item.
 */
using UnityEngine;

public class AchievementScreen : QuiScreen
{
    private QuiItem back;
    private QuiItem ScrollArea;
    private QuiItem Achievment1;
    private QuiItem Achievment2;
    private QuiItem Achievment3;
    private QuiItem Achievment4;
    private QuiItem Achievment5;
    private QuiItem Achievment6;
    private QuiItem Achievment7;
    private QuiItem Achievment8;
    private QuiItem Achievment9;
    /// <summary>
    /// Resolves named items after the base setup has run, then maps key AchievmentN to _UiItems[N +
    /// 24]. For example, Achievment1 enables index 25 and Achievment19 enables index 43. The
    /// indices are positional, so reordering or inserting items in the screen's item list shifts
    /// which item each achievement lights up.
    /// </summary>
    protected override void FirstPreUpdate()
    {
        base.FirstPreUpdate();
        back = FindItem("btnBack");
        ScrollArea = FindItem("displayArea");
        // A key that was never written reads back as an empty string, so a missing achievement
        // leaves its item in whatever enabled state it already had.
        if (PlayerPrefs.GetString("Achievment1") == "Unlocked")
        {
            _UiItems[25]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment2") == "Unlocked")
        {
            _UiItems[26]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment3") == "Unlocked")
        {
            _UiItems[27]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment4") == "Unlocked")
        {
            _UiItems[28]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment5") == "Unlocked")
        {
            _UiItems[29]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment6") == "Unlocked")
        {
            _UiItems[30]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment7") == "Unlocked")
        {
            _UiItems[31]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment8") == "Unlocked")
        {
            _UiItems[32]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment9") == "Unlocked")
        {
            _UiItems[33]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment10") == "Unlocked")
        {
            _UiItems[34]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment11") == "Unlocked")
        {
            _UiItems[35]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment12") == "Unlocked")
        {
            _UiItems[36]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment13") == "Unlocked")
        {
            _UiItems[37]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment14") == "Unlocked")
        {
            _UiItems[38]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment15") == "Unlocked")
        {
            _UiItems[39]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment16") == "Unlocked")
        {
            _UiItems[40]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment17") == "Unlocked")
        {
            _UiItems[41]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment18") == "Unlocked")
        {
            _UiItems[42]._Enable = true;
        }
        if (PlayerPrefs.GetString("Achievment19") == "Unlocked")
        {
            _UiItems[43]._Enable = true;
        }
    }
    /// <summary>
    /// Runs on GUI frames with the base update first. The unlock checks are repeated only in the
    /// two states named in the condition, so keys written while those states hold can enable their
    /// items without the screen being set up again.
    /// </summary>
    public override void GUIUpdate()
    {
        base.GUIUpdate();
        // DartDeath alone is not enough: the GameOver screen must also be active, as reported by
        // QuiManager for that name.
        if (PlayerStateManager.pInstance.GameState == ePlayerState.Collisions || (PlayerStateManager.pInstance.GameState == ePlayerState.DartDeath && QuiManager.pInstance.IsScreenActive("GameOver")))
        {
            // Same key-to-index mapping as FirstPreUpdate (N + 24), so any change to one list must
            // be made to the other.
            if (PlayerPrefs.GetString("Achievment1") == "Unlocked")
            {
                _UiItems[25]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment2") == "Unlocked")
            {
                _UiItems[26]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment3") == "Unlocked")
            {
                _UiItems[27]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment4") == "Unlocked")
            {
                _UiItems[28]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment5") == "Unlocked")
            {
                _UiItems[29]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment6") == "Unlocked")
            {
                _UiItems[30]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment7") == "Unlocked")
            {
                _UiItems[31]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment8") == "Unlocked")
            {
                _UiItems[32]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment9") == "Unlocked")
            {
                _UiItems[33]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment10") == "Unlocked")
            {
                _UiItems[34]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment11") == "Unlocked")
            {
                _UiItems[35]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment12") == "Unlocked")
            {
                _UiItems[36]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment13") == "Unlocked")
            {
                _UiItems[37]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment14") == "Unlocked")
            {
                _UiItems[38]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment15") == "Unlocked")
            {
                _UiItems[39]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment16") == "Unlocked")
            {
                _UiItems[40]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment17") == "Unlocked")
            {
                _UiItems[41]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment18") == "Unlocked")
            {
                _UiItems[42]._Enable = true;
            }
            if (PlayerPrefs.GetString("Achievment19") == "Unlocked")
            {
                _UiItems[43]._Enable = true;
            }
        }

    }
    /// <summary>
    /// After the base handling, passes the item found as btnBack to ProcessEvents, so the back key
    /// is processed through that item.
    /// </summary>
    public override void OnBackKey()
    {
        base.OnBackKey();
        ProcessEvents(back);
    }

}
