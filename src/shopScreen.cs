/*
 * Runs a skin shop for five animal types, each with four sets that cost 1000 coins to unlock and
 * can then be chosen as the active set. On its first update the screen caches its buttons, reads
 * the coin balance and the "<Animal>SetN" unlock keys from PlayerPrefs into static flags, and
 * labels the four buy buttons from the Elephant flags and the saved Elephant selection. Tab clicks
 * change mShopState through SetShopState, and each buy-button click is routed by that state to the
 * matching animal's flags, control class and PlayerPrefs keys. The coin balance lives in
 * shopSkindItems.menuCoins, which GUIUpdate copies to the coin label on every update and which
 * each purchase writes back to the "Coins" key.
 */
using UnityEngine;

/// <summary>
/// Screen built on QuiScreen that overrides its setup, update, click and back-key hooks; most of
/// its state is static, so it is shared by every instance and kept when the screen is rebuilt
/// during the same run.
/// </summary>
public class shopScreen : QuiScreen
{
    /// <summary>
    /// Holds the most recent instance to run Awake; it stays null until then, so anything reading
    /// pInstance earlier gets null.
    /// </summary>
    private static shopScreen mInstance = null;

    // Scroll area
    QuiItem ScrollArea;

  
    /// <summary>
    /// Selects which animal's sets the buy buttons act on. It starts as Elephant, which is also the
    /// only animal whose flags label the buttons in FirstPreUpdate.
    /// </summary>
    eShopType mShopState = eShopType.Elephant; // by default
    /// <summary>
    /// Read-only view of mShopState that the buy handlers compare against to pick one animal block
    /// per click; changes go through SetShopState.
    /// </summary>
    public eShopType GameState
    {
        get { return mShopState; }
    }
    /// <summary>
    /// Static access to the instance registered in Awake. OnItemClicked switches tabs through it,
    /// so with a single shop screen it is the same object as this.
    /// </summary>
    public static shopScreen pInstance
    {
        get { return mInstance; }
    }
    /// <summary>
    /// Both are looked up by name in FirstPreUpdate; GUIUpdate writes to coins on every update, so
    /// it relies on that setup having run first.
    /// </summary>
    private QuiItem back, coins;


    /// <summary>
    /// Registers this object as the static instance at Unity's Awake, which runs before Start and
    /// the first update; if a second shop screen wakes later, it replaces the first.
    /// </summary>
    void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// One-time setup that resolves the named items, seeds the coin label, loads the unlock flags
    /// from PlayerPrefs and labels the four buttons. The order matters: the flags must be loaded
    /// before captions are chosen from them, and the selected-set pass runs last so that "Selected"
    /// overrides "Select".
    /// </summary>
    protected override void FirstPreUpdate()
    {
        base.FirstPreUpdate();
        // The button names looked up here are the same strings OnItemClicked compares against the
        // clicked item's _Name.
        ScrollArea = FindItem("beginGlassesGrp");
        back = FindItem("back");
        // Sets the vertical scroll offset inherited from the base screen back to 0 each time this
        // setup runs.
        _ScrollPosition.y = 0;
        Buy1 = FindItem("Buy1Btn");
        Buy2 = FindItem("Buy2Btn");
        Buy3 = FindItem("Buy3Btn");
        Buy4 = FindItem("Buy4Btn");
        // Buy1 to Buy4 are static, so these lookups replace any references left over from an
        // earlier instance of the screen.
        coins = FindItem("Coins_txt");
        // PlayerPrefs.GetInt returns 0 when "Coins" has never been saved, so a fresh install shows
        // 0 here; GUIUpdate later overwrites this text with shopSkindItems.menuCoins.
        coins._Caption = PlayerPrefs.GetInt("Coins").ToString();

        

        // Unlock state is stored as the string "True" under keys such as "ElephantSet1". A missing
        // key reads as an empty string and leaves the flag false. The flags are only ever set to
        // true here, so a flag already true from earlier in the same run stays true even if the
        // key has since been removed.
        if (PlayerPrefs.GetString("ElephantSet1") == "True") { ElephantSet1Unlocked = true; }
        if(PlayerPrefs.GetString("ElephantSet2") == "True") { ElephantSet2Unlocked = true; }
        if(PlayerPrefs.GetString("ElephantSet3") == "True") { ElephantSet3Unlocked = true; }
        if(PlayerPrefs.GetString("ElephantSet4") == "True") { ElephantSet4Unlocked = true; }

        // Tiger, Hippo and Rhino use the same "<Animal>SetN" key form and map one-to-one onto
        // their static flags.
        if(PlayerPrefs.GetString("TigerSet1") == "True") { TigerSet1Unlocked = true; }
        if(PlayerPrefs.GetString("TigerSet2") == "True") { TigerSet2Unlocked = true; }
        if(PlayerPrefs.GetString("TigerSet3") == "True") { TigerSet3Unlocked = true; }
        if(PlayerPrefs.GetString("TigerSet4") == "True") { TigerSet4Unlocked = true; }

        if(PlayerPrefs.GetString("HippoSet1") == "True") { HippoSet1Unlocked = true; }
        if(PlayerPrefs.GetString("HippoSet2") == "True") { HippoSet2Unlocked = true; }
        if(PlayerPrefs.GetString("HippoSet3") == "True") { HippoSet3Unlocked = true; }
        if(PlayerPrefs.GetString("HippoSet4") == "True") { HippoSet4Unlocked = true; }

        if(PlayerPrefs.GetString("RhinoSet1") == "True") { RhinoSet1Unlocked = true; }
        if(PlayerPrefs.GetString("RhinoSet2") == "True") { RhinoSet2Unlocked = true; }
        if(PlayerPrefs.GetString("RhinoSet3") == "True") { RhinoSet3Unlocked = true; }
        if(PlayerPrefs.GetString("RhinoSet4") == "True") { RhinoSet4Unlocked = true; }

        // The African elephant keys use the prefix "AfriElephant" while the static flags use
        // "AfriEle". The purchase code writes the "AfriElephantSetN" form, so the saved and loaded
        // keys match.
        if(PlayerPrefs.GetString("AfriElephantSet1") == "True") { AfriEleSet1Unlocked = true; }
        if(PlayerPrefs.GetString("AfriElephantSet2") == "True") { AfriEleSet2Unlocked = true; }
        if(PlayerPrefs.GetString("AfriElephantSet3") == "True") { AfriEleSet3Unlocked = true; }
        if(PlayerPrefs.GetString("AfriElephantSet4") == "True") { AfriEleSet4Unlocked = true; }


        // Labels here come only from the Elephant flags, which suits the default Elephant tab: an
        // unlocked set shows "Select" and a locked one its price. For example, with ElephantSet1
        // and ElephantSet3 saved, the buttons read Select, 1000 Coins, Select, 1000 Coins.
        if (ElephantSet1Unlocked) { Buy1._Caption = "Select"; }
        else
        {
            Buy1._Caption = "1000 Coins";
        }

        if (ElephantSet2Unlocked) { Buy2._Caption = "Select"; }
        else
        {
            Buy2._Caption = "1000 Coins";
        }
        if (ElephantSet3Unlocked) { Buy3._Caption = "Select"; }
        else
        {
            Buy3._Caption= "1000 Coins";
        }

        if (ElephantSet4Unlocked) { Buy4._Caption = "Select"; }
        else
        {
            Buy4._Caption = "1000 Coins";
        }

        // The saved Elephant choice ("set1" to "set4") then overrides one label with "Selected".
        // The else-if chain marks at most one button, and an empty or unknown value marks none. In
        // the example above, a saved "set3" gives Select, 1000 Coins, Selected, 1000 Coins.
        if (PlayerPrefs.GetString("ElephantSelectedSet") == "set1") { Buy1._Caption = "Selected"; }
        else if (PlayerPrefs.GetString("ElephantSelectedSet") == "set2") { Buy2._Caption = "Selected"; }
        else if(PlayerPrefs.GetString("ElephantSelectedSet") == "set3") { Buy3._Caption = "Selected"; }
        else if (PlayerPrefs.GetString("ElephantSelectedSet") == "set4") { Buy4._Caption = "Selected"; }



    }


    /// <summary>
    /// Runs on every GUI update after the base class and keeps the coin label in step with
    /// shopSkindItems.menuCoins. A purchase that deducts coins therefore shows on the next update
    /// without touching the label directly.
    /// </summary>
    public override void GUIUpdate()
    {
        base.GUIUpdate();
        // The label follows the in-memory balance, not PlayerPrefs; the two agree because every
        // deduction in this class is immediately written to "Coins".
        coins._Caption = shopSkindItems.menuCoins.ToString();
    }


    #region Item Click
    /// <summary>
    /// Routes a click by the item's _Name after the base handling. "back" re-enables the main
    /// camera, the five animal names switch the tab, and "Buy1Btn" to "Buy4Btn" buy or select set 1
    /// to 4 of the current animal. Each test is a separate if, but the names are distinct, so only
    /// one branch acts on a click.
    /// </summary>
    public override void OnItemClicked(QuiItem it)
    {
        base.OnItemClicked(it);

        if (it._Name == "back")
        {
             
            // Enables the camera on the object tagged "MainCamera". FindGameObjectWithTag returns
            // null when no object has that tag, and the .camera access would then throw.
            GameObject.FindGameObjectWithTag("MainCamera").camera.enabled = true;
        }
        // Tab names map one-to-one onto eShopType values, and the switch goes through pInstance
        // rather than this.
        if (it._Name == "Elephant")
        {
            pInstance.SetShopState(eShopType.Elephant);
            // shopStateChanged is raised on every tab click, including a click on the tab already
            // shown, even though SetShopState ignores a repeat of the current state.
            GameStats.shopStateChanged = true;
        }
        if (it._Name == "Tiger")
        {
            pInstance.SetShopState(eShopType.Tiger);
            GameStats.shopStateChanged = true;
        }

        if (it._Name == "Hippo")
        {
            pInstance.SetShopState(eShopType.Hippo);
            GameStats.shopStateChanged = true;
        }

        if (it._Name == "Rhino")
        {
            pInstance.SetShopState(eShopType.Rhino);
            GameStats.shopStateChanged = true;
        }

        if (it._Name == "AfriElephant")
        {
            pInstance.SetShopState(eShopType.AfriElephant);
            GameStats.shopStateChanged = true;
        }






        // Every buy button follows the same pattern for each animal. A locked set with at least
        // 1000 coins is bought and selected, an unlocked set is only selected, and a locked set
        // with fewer coins changes nothing. GameState is read afresh for each if, and nothing
        // inside a block changes it, so exactly one animal block runs.
        if (it._Name == "Buy1Btn")
        {

            
                // Elephant block: it uses ElephantControl, the Elephant unlock flags,
                // PrevElephantSet and the "ElephantSet1" and "ElephantSelectedSet" keys.
                if (GameState == eShopType.Elephant)
                {
                    // A purchase needs both a locked set and menuCoins >= 1000, so a balance of
                    // exactly 1000 is enough and leaves 0. For example, with 2500 coins and set 1
                    // locked, "ElephantSet1" is saved as "True", the button shows "Selected", and
                    // coins drop to 1500, which is written to "Coins".
                    if (ElephantSet1Unlocked==false && shopSkindItems.menuCoins>=1000)
                    {
                       
                        PlayerPrefs.SetString("ElephantSet1", "True");
                        it._Caption = "Selected";
                        // The previously selected Elephant button, if any, goes back to "Select"
                        // before this button becomes the remembered one. The null check covers the
                        // first selection of the run, when no button is remembered yet.
                        if (PrevElephantSet!=null) { PrevElephantSet._Caption = "Select"; }
                        PrevElephantSet = it;
                        // Exactly one of ElephantControl.set1 to set4 ends up true. The order of
                        // the four writes does not matter, because all of them finish within this
                        // click.
                        ElephantControl.set1 = true;
                        ElephantControl.set2 = false;
                        ElephantControl.set3 = false;
                        ElephantControl.set4 = false;
                        // The choice is saved as "set1" under "ElephantSelectedSet", which
                        // FirstPreUpdate reads on the next setup to mark this button "Selected".
                        PlayerPrefs.SetString("ElephantSelectedSet", "set1");

                        // The deduction from the live balance is written straight back to "Coins",
                        // so the stored balance matches the one GUIUpdate shows.
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
                        // Setting the static flag after the purchase sends the next click on this
                        // button to the select-only branch below.
                        ElephantSet1Unlocked = true;
                        

                    }
                    else if (ElephantSet1Unlocked)
                    {

                        // Already owned: no coins are spent and the unlock key is not rewritten.
                        // Only the caption, the remembered button, the control flags and the saved
                        // selection change.
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevElephantSet != null) { PrevElephantSet._Caption = "Select"; }
                        PrevElephantSet = it;
                        ElephantControl.set1 = true;
                        ElephantControl.set2 = false;
                        ElephantControl.set3 = false;
                        ElephantControl.set4 = false;
                        PlayerPrefs.SetString("ElephantSelectedSet", "set1");

                    }
                    
                }

                // Tiger block: the same buy-or-select steps as for the Elephant, using
                // TigerControl, PrevTigerSet and the "TigerSet1" and "TigerSelectedSet" keys.
                if (GameState == eShopType.Tiger)
                {
                    // Example: with 1200 coins and Tiger set 1 locked, the purchase leaves 200. A
                    // second click then finds TigerSet1Unlocked true and only reselects the set,
                    // so the balance stays at 200.
                    if (TigerSet1Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                        
                        PlayerPrefs.SetString("TigerSet1", "True");
                        it._Caption = "Selected";
                        if (PrevTigerSet != null) { PrevTigerSet._Caption = "Select"; }
                        PrevTigerSet = it;
                        PlayerPrefs.SetString("TigerSelectedSet", "set1");
                        TigerControl.set1 = true;
                        TigerControl.set2 = false;
                        TigerControl.set3 = false;
                        TigerControl.set4 = false;
                        TigerSet1Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);


                    }
                    else if (TigerSet1Unlocked)
                    {
                       
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevTigerSet != null) { PrevTigerSet._Caption = "Select"; }
                        PrevTigerSet = it;
                        TigerControl.set1 = true;
                        TigerControl.set2 = false;
                        TigerControl.set3 = false;
                        TigerControl.set4 = false;
                        PlayerPrefs.SetString("TigerSelectedSet", "set1");

                    }
                }

                // Hippo block: the one-hot flags go to HippoControll, the remembered button to
                // PrevHippoSet, and the choice is saved under "HippoSelectedSet".
                if (GameState == eShopType.Hippo)
                {
                    if (HippoSet1Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                        
                        PlayerPrefs.SetString("HippoSet1", "True");
                        it._Caption = "Selected";
                        if (PrevHippoSet != null) { PrevHippoSet._Caption = "Select"; }
                        PrevHippoSet = it;
                        PlayerPrefs.SetString("HippoSelectedSet", "set1");

                        HippoControll.set1 = true;
                        HippoControll.set2 = false;
                        HippoControll.set3 = false;
                        HippoControll.set4 = false;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
                        HippoSet1Unlocked = true;


                    }
                    else if (HippoSet1Unlocked)
                    {
                        
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevHippoSet != null) { PrevHippoSet._Caption = "Select"; }
                        PrevHippoSet = it;
                        HippoControll.set1 = true;
                        HippoControll.set2 = false;
                        HippoControll.set3 = false;
                        HippoControll.set4 = false;
                        PlayerPrefs.SetString("HippoSelectedSet", "set1");
                    }
                }


                // African elephant block: the flags go to AfricanEleControll, but the keys use the
                // "AfriElephant" prefix, the same prefix FirstPreUpdate reads.
                if (GameState == eShopType.AfriElephant)
                {
                    if (AfriEleSet1Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                       
                        PlayerPrefs.SetString("AfriElephantSet1", "True");
                        it._Caption = "Selected";
                        if (PrevAfriElephantSet != null) { PrevAfriElephantSet._Caption = "Select"; }
                        PrevAfriElephantSet = it;
                        AfricanEleControll.set4 = false;
                        AfricanEleControll.set2 = false;
                        AfricanEleControll.set3 = false;
                        AfricanEleControll.set1 = true;
                        PlayerPrefs.SetString("AfriElephantSelectedSet", "set1");
                        AfriEleSet1Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
                    }
                    else if (AfriEleSet1Unlocked)
                    {
                       
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevAfriElephantSet != null) { PrevAfriElephantSet._Caption = "Select"; }
                        PrevAfriElephantSet = it;
                        AfricanEleControll.set4 = false;
                        AfricanEleControll.set2 = false;
                        AfricanEleControll.set3 = false;
                        AfricanEleControll.set1 = true;
                        PlayerPrefs.SetString("AfriElephantSelectedSet", "set1");
                    }
                }

                // Rhino block: the flags go to RhinoControll and the keys "RhinoSet1" and
                // "RhinoSelectedSet" are written.
                if (GameState == eShopType.Rhino)
                {
                    if (RhinoSet1Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                        
                        PlayerPrefs.SetString("RhinoSet1", "True");
                        it._Caption = "Selected";
                        if (PrevRhinoSet != null) { PrevRhinoSet._Caption = "Select"; }
                        PrevRhinoSet = it;
                        RhinoControll.set1 = true;
                        RhinoControll.set2 = false;
                        RhinoControll.set3 = false;
                        RhinoControll.set4 = false;
                        PlayerPrefs.SetString("RhinoSelectedSet", "set1");
                        RhinoSet1Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
                    }
                    else if (RhinoSet1Unlocked)
                    {
                        
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevRhinoSet != null) { PrevRhinoSet._Caption = "Select"; }
                        PrevRhinoSet = it;
                        RhinoControll.set1 = true;
                        RhinoControll.set2 = false;
                        RhinoControll.set3 = false;
                        RhinoControll.set4 = false;
                        PlayerPrefs.SetString("RhinoSelectedSet", "set1");
                    }
                }
            
        }
        // Set 2 repeats the set 1 logic with index 2. It uses each animal's Set2Unlocked flag, the
        // keys ending in "Set2" and the saved value "set2", and leaves set2 as the only true
        // control flag.
        if (it._Name == "Buy2Btn")
        {
            
                if (GameState == eShopType.Elephant)
                {
                    // Example: with 1000 coins and Elephant set 2 locked, the purchase leaves
                    // menuCoins at 0. After that, a click on any locked set of any animal fails
                    // the >= 1000 test and does nothing, while owned sets can still be selected.
                    if (ElephantSet2Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                        
                        PlayerPrefs.SetString("ElephantSet2", "True");
                        it._Caption = "Selected";
                        if (PrevElephantSet != null) { PrevElephantSet._Caption = "Select"; }
                        PrevElephantSet = it;
                        PlayerPrefs.SetString("ElephantSelectedSet", "set2");
                        ElephantControl.set2 = true;
                        ElephantControl.set1 = false;
                        ElephantControl.set3 = false;
                        ElephantControl.set4 = false;
                        ElephantSet2Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
                    }
                    else if (ElephantSet2Unlocked)
                    {
                        
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevElephantSet != null) { PrevElephantSet._Caption = "Select"; }
                        PrevElephantSet = it;
                        PlayerPrefs.SetString("ElephantSelectedSet", "set2");
                        ElephantControl.set2 = true;
                        ElephantControl.set1 = false;
                        ElephantControl.set3 = false;
                        ElephantControl.set4 = false;
                    }
                    
                }

                // The Tiger flags here are written in a mixed order, with the selection save in
                // between, but set2 is still the only one left true once the block ends.
                if (GameState == eShopType.Tiger)
                {
                    if (TigerSet2Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                        
                        PlayerPrefs.SetString("TigerSet2", "True");
                        it._Caption = "Selected";
                        if (PrevTigerSet != null) { PrevTigerSet._Caption = "Select"; }
                        PrevTigerSet = it;
                        TigerControl.set2 = true;
                        TigerControl.set4 = false;
                        TigerControl.set1 = false;
                        
                        PlayerPrefs.SetString("TigerSelectedSet", "set2");
                        TigerControl.set3 = false;
                        TigerSet2Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);


                    }
                    else if (TigerSet2Unlocked)
                    {
                        
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevTigerSet != null) { PrevTigerSet._Caption = "Select"; }
                        PrevTigerSet = it;
                        TigerControl.set2 = true;
                        TigerControl.set4 = false;
                        TigerControl.set1 = false;
                        TigerControl.set3 = false;
                        PlayerPrefs.SetString("TigerSelectedSet", "set2");

                    }
                }

                if (GameState == eShopType.Hippo)
                {
                    // For the Hippo, the control flags are written before the static unlock flag
                    // and the selection save; the outcome is the same as in the other blocks.
                    if (HippoSet2Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                      
                        PlayerPrefs.SetString("HippoSet2", "True");
                        it._Caption = "Selected";
                        if (PrevHippoSet != null) { PrevHippoSet._Caption = "Select"; }
                        PrevHippoSet = it;
						
                        HippoControll.set1 = false;
                        HippoControll.set2 = true;
                        HippoControll.set3 = false;
                        HippoControll.set4 = false;
                        HippoSet2Unlocked = true;

                        PlayerPrefs.SetString("HippoSelectedSet", "set2");
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);

                    }
                    else if (HippoSet2Unlocked)
                    {
                       
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevHippoSet != null) { PrevHippoSet._Caption = "Select"; }
                        PrevHippoSet = it;
                        
                        HippoControll.set2 = true;
                        HippoControll.set1 = false;
                        HippoControll.set3 = false;
                        HippoControll.set4 = false;
                        PlayerPrefs.SetString("HippoSelectedSet", "set2");

                    }
                }

                if (GameState == eShopType.AfriElephant)
                {
                    if (AfriEleSet2Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                        
                        PlayerPrefs.SetString("AfriElephantSet2", "True");
                        it._Caption = "Selected";
                        if (PrevAfriElephantSet != null) { PrevAfriElephantSet._Caption = "Select"; }
                        PrevAfriElephantSet = it;
                        AfricanEleControll.set2 = true;
                        AfricanEleControll.set4 = false;
                        AfricanEleControll.set1 = false;
                        AfricanEleControll.set3 = false;
						PlayerPrefs.SetString("AfriElephantSelectedSet", "set2");
                        AfriEleSet2Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);


                    }
                    else if (AfriEleSet2Unlocked)
                    {
                       
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevAfriElephantSet != null) { PrevAfriElephantSet._Caption = "Select"; }
                        PrevAfriElephantSet = it;
                        AfricanEleControll.set2 = true;
                        AfricanEleControll.set4 = false;
                        AfricanEleControll.set1 = false;
                        AfricanEleControll.set3 = false;
                        PlayerPrefs.SetString("AfriElephantSelectedSet", "set2");
                    }
                }

                if (GameState == eShopType.Rhino)
                {
                    if (RhinoSet2Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                       
                        PlayerPrefs.SetString("RhinoSet2", "True");
                        it._Caption = "Selected";
                        if (PrevRhinoSet != null) { PrevRhinoSet._Caption = "Select"; }
                        PrevRhinoSet = it;
                        RhinoControll.set2 = true;
                        RhinoControll.set1 = false;

                        PlayerPrefs.SetString("RhinoSelectedSet", "set2");
                        RhinoControll.set3 = false;
                        RhinoControll.set4 = false;
                        RhinoSet2Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);


                    }
                    else if (RhinoSet2Unlocked)
                    {
                        
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevRhinoSet != null) { PrevRhinoSet._Caption = "Select"; }
                        PrevRhinoSet = it;

                        RhinoControll.set1 = false;
                        RhinoControll.set3 = false;
                        RhinoControll.set4 = false;
                        RhinoControll.set2 = true;
                        PlayerPrefs.SetString("RhinoSelectedSet", "set2");

                    }
                }
            
        }
        // Set 3 follows the same steps, saving "set3" and leaving set3 as the only true flag for
        // the current animal.
        if (it._Name == "Buy3Btn")
        {
           
                if (GameState == eShopType.Elephant)
                {
                    if (ElephantSet3Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                       
                        PlayerPrefs.SetString("ElephantSet3", "True");
                        it._Caption = "Selected";
                        if (PrevElephantSet != null) { PrevElephantSet._Caption = "Select"; }
                        PrevElephantSet = it;
                        PlayerPrefs.SetString("ElephantSelectedSet", "set3");
                        ElephantControl.set3 = true;
                        ElephantControl.set1 = false;
                        ElephantControl.set2 = false;
                        ElephantControl.set4 = false;
                        ElephantSet3Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);


                    }
                    else if (ElephantSet3Unlocked)
                    {
                        
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevElephantSet != null) { PrevElephantSet._Caption = "Select"; }
                        PrevElephantSet = it; 
                        PlayerPrefs.SetString("ElephantSelectedSet", "set3");
                        ElephantControl.set3 = true;
                        ElephantControl.set1 = false;
                        ElephantControl.set2 = false;
                        ElephantControl.set4 = false;
                    }
                    
                }

                if (GameState == eShopType.Tiger)
                {
                    if (TigerSet3Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                       
                        PlayerPrefs.SetString("TigerSet3", "True");
                        it._Caption = "Selected";
                        if (PrevTigerSet != null) { PrevTigerSet._Caption = "Select"; }
                        PrevTigerSet = it;
                        PlayerPrefs.SetString("TigerSelectedSet", "set3");
                        TigerControl.set4 = false;
                        TigerControl.set1 = false;
                        TigerControl.set2 = false;
                        TigerControl.set3 = true;
                        TigerSet3Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);


                    }
                    else if (TigerSet3Unlocked)
                    {
                       
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevTigerSet != null) { PrevTigerSet._Caption = "Select"; }
                        PrevTigerSet = it;
                        PlayerPrefs.SetString("TigerSelectedSet", "set3");
                        TigerControl.set4 = false;
                        TigerControl.set1 = false;
                        TigerControl.set2 = false;
                        TigerControl.set3 = true;

                    }
                }

                if (GameState == eShopType.Hippo)
                {
                    if (HippoSet3Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                       
                        PlayerPrefs.SetString("HippoSet3", "True");
                        it._Caption = "Selected";
                        if (PrevHippoSet != null) { PrevHippoSet._Caption = "Select"; }
                        PrevHippoSet = it;
                        HippoControll.set3 = true;
                        HippoControll.set1 = false;
                        HippoControll.set2 = false;
                        HippoControll.set4 = false;
                        PlayerPrefs.SetString("HippoSelectedSet", "set3");
                        HippoSet3Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);

                    }
                    else if (HippoSet3Unlocked)
                    {
                        
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevHippoSet != null) { PrevHippoSet._Caption = "Select"; }
                        PrevHippoSet = it;
                        HippoControll.set3 = true;
                        HippoControll.set1 = false;
                        HippoControll.set2 = false;
                        HippoControll.set4 = false;
                        PlayerPrefs.SetString("HippoSelectedSet", "set3");
                        

                    }
                }

                if (GameState == eShopType.AfriElephant)
                {
                    if (AfriEleSet3Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                       
                        PlayerPrefs.SetString("AfriElephantSet3", "True");
                        it._Caption = "Selected";
                        if (PrevAfriElephantSet != null) { PrevAfriElephantSet._Caption = "Select"; }
                        PrevAfriElephantSet = it;
                        AfricanEleControll.set3 = true;
                        AfricanEleControll.set4 = false;
                        AfricanEleControll.set1 = false;
                        AfricanEleControll.set2 = false;
                        PlayerPrefs.SetString("AfriElephantSelectedSet", "set3");
                        AfriEleSet3Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);


                    }
                    else if (AfriEleSet3Unlocked)
                    {
                       
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevAfriElephantSet != null) { PrevAfriElephantSet._Caption = "Select"; }
                        PrevAfriElephantSet = it;
                        AfricanEleControll.set3 = true;
                        AfricanEleControll.set4 = false;
                        AfricanEleControll.set1 = false;
                        AfricanEleControll.set2 = false;
                        PlayerPrefs.SetString("AfriElephantSelectedSet", "set3");
                    }
                }

                if (GameState == eShopType.Rhino)
                {
                    if (RhinoSet3Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                        
                        PlayerPrefs.SetString("RhinoSet3", "True");
                        it._Caption = "Selected";
                        if (PrevRhinoSet != null) { PrevRhinoSet._Caption = "Select"; }
                        PrevRhinoSet = it;

                        RhinoControll.set1 = false;
                        RhinoControll.set2 = false;
                        RhinoControll.set4 = false;
                        RhinoControll.set3 = true;
                        PlayerPrefs.SetString("RhinoSelectedSet", "set3");
                        RhinoSet3Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);


                    }
                    else if (RhinoSet3Unlocked)
                    {
                        
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevRhinoSet != null) { PrevRhinoSet._Caption = "Select"; }
                        PrevRhinoSet = it;

                        RhinoControll.set1 = false;
                        RhinoControll.set2 = false;
                        RhinoControll.set4 = false;
                        RhinoControll.set3 = true;
                        PlayerPrefs.SetString("RhinoSelectedSet", "set3");

                    }
                }
            
        }
        // Set 4 follows the same steps, saving "set4" and leaving set4 as the only true flag for
        // the current animal.
        if (it._Name == "Buy4Btn")
        {
            
                if (GameState == eShopType.Elephant)
                {
                    if (ElephantSet4Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                        
                        PlayerPrefs.SetString("ElephantSet4", "True");
                        it._Caption = "Selected";
                        if (PrevElephantSet != null) { PrevElephantSet._Caption = "Select"; }
                        PrevElephantSet = it;
                        PlayerPrefs.SetString("ElephantSelectedSet", "set4");
                        ElephantControl.set4 = true;
                        ElephantControl.set1 = false;
                        ElephantControl.set2 = false;
                        ElephantControl.set3 = false;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
                        ElephantSet4Unlocked = true;
                        


                    }
                    else if (ElephantSet4Unlocked)
                    {
                       
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevElephantSet != null) { PrevElephantSet._Caption = "Select"; }
                        PrevElephantSet = it;
                        PlayerPrefs.SetString("ElephantSelectedSet", "set4");
                        ElephantControl.set4 = true;
                        ElephantControl.set1 = false;
                        ElephantControl.set2 = false;
                        ElephantControl.set3 = false;
                    }
                    
                }

                if (GameState == eShopType.Tiger)
                {
                    if (TigerSet4Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                       
                        PlayerPrefs.SetString("TigerSet4", "True");
                        it._Caption = "Selected";
                        if (PrevTigerSet != null) { PrevTigerSet._Caption = "Select"; }
                        PrevTigerSet = it;
                        PlayerPrefs.SetString("TigerSelectedSet", "set4");
                        TigerControl.set4 = true;
                        TigerControl.set1 = false;
                        TigerControl.set2 = false;
                        TigerControl.set3 = false;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
                        TigerSet4Unlocked = true;


                    }
                    else if (TigerSet4Unlocked)
                    {
                       
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevTigerSet != null) { PrevTigerSet._Caption = "Select"; }
                        PrevTigerSet = it;
                        TigerControl.set4 = true;
                        TigerControl.set1 = false;
                        TigerControl.set2 = false;
                        TigerControl.set3 = false;
                        PlayerPrefs.SetString("TigerSelectedSet", "set4");

                    }
                }

                if (GameState == eShopType.Hippo)
                {
                    if (HippoSet4Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                        
                        PlayerPrefs.SetString("HippoSet4", "True");
                        it._Caption = "Selected";
                        if (PrevHippoSet != null) { PrevHippoSet._Caption = "Select"; }
                        PrevHippoSet = it;

                        
                        HippoControll.set4 = true;
                        HippoControll.set1 = false;
                        HippoControll.set2 = false;
                        HippoControll.set3 = false;
                        PlayerPrefs.SetString("HippoSelectedSet", "set4");
                        HippoSet4Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);


                    }
                    else if (HippoSet4Unlocked)
                    {
                       
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevHippoSet != null) { PrevHippoSet._Caption = "Select"; }
                        PrevHippoSet = it;

                       
                        PlayerPrefs.SetString("HippoSelectedSet", "set4");
                        HippoControll.set4 = true;
                        HippoControll.set1 = false;
                        HippoControll.set2 = false;
                        HippoControll.set3 = false;
                      
                    }
                }

                if (GameState == eShopType.AfriElephant)
                {
                    if (AfriEleSet4Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                        
                        PlayerPrefs.SetString("AfriElephantSet4", "True");
                        it._Caption = "Selected";
                        if (PrevAfriElephantSet != null) { PrevAfriElephantSet._Caption = "Select"; }
                        PrevAfriElephantSet = it;

                        PlayerPrefs.SetString("AfriElephantSelectedSet", "set4");
                        AfricanEleControll.set4 = true;
                        AfricanEleControll.set1 = false;
                        AfricanEleControll.set2 = false;
                        AfricanEleControll.set3 = false;
                        AfriEleSet4Unlocked = true;
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);


                    }
                    else if (AfriEleSet4Unlocked)
                    {
                       
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevAfriElephantSet != null) { PrevAfriElephantSet._Caption = "Select"; }
                        PrevAfriElephantSet = it;
                        AfricanEleControll.set4 = true;
                        AfricanEleControll.set1 = false;
                        AfricanEleControll.set2 = false;
                        AfricanEleControll.set3 = false;
                        PlayerPrefs.SetString("AfriElephantSelectedSet", "set4");
                    }
                }

                if (GameState == eShopType.Rhino)
                {
                    // Rhino set 4 deducts coins after saving the selection and sets
                    // RhinoSet4Unlocked last, the same order as in the Elephant set 1 block.
                    if (RhinoSet4Unlocked == false && shopSkindItems.menuCoins >= 1000)
                    {
                       
                        PlayerPrefs.SetString("RhinoSet4", "True");
                        it._Caption = "Selected";
                        if (PrevRhinoSet != null) { PrevRhinoSet._Caption = "Select"; }
                        PrevRhinoSet = it;

                        RhinoControll.set1 = false;
                        RhinoControll.set2 = false;
                        RhinoControll.set3 = false;
                        RhinoControll.set4 = true;

                        PlayerPrefs.SetString("RhinoSelectedSet", "set4");
                        shopSkindItems.menuCoins -= 1000;
                        PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
                        RhinoSet4Unlocked = true;


                    }
                    else if (RhinoSet4Unlocked)
                    {
                       
                        it._Caption = "Selected";
                        if (it._Caption != "Selected" && PrevRhinoSet != null) { PrevRhinoSet._Caption = "Select"; }
                        PrevRhinoSet = it;

                        RhinoControll.set1 = false;
                        RhinoControll.set2 = false;
                        RhinoControll.set3 = false;
                        RhinoControll.set4 = true;


                        PlayerPrefs.SetString("RhinoSelectedSet", "set4");
                    }
                }
            
        }
    }
    #endregion

    /// <summary>
    /// Stores the tab chosen in OnItemClicked. It returns at once when the state is unchanged, so
    /// repeated clicks on the same tab leave mShopState as it is.
    /// </summary>
    public void SetShopState(eShopType state)
    {
        if (mShopState == state)
        {
            return;
        }
        // After this assignment, GameState returns the new tab, and the next buy-button click acts
        // on that animal.
        mShopState = state;
        switch (state)
        {
            case eShopType.Elephant:
                break;
            case eShopType.Tiger:
                break;
            case eShopType.Hippo:
                break;
            case eShopType.AfriElephant:
                break;
            case eShopType.Rhino:
                break;
        }

    }

    /// <summary>
    /// Static unlock flags, one per animal and set. They are loaded from PlayerPrefs in
    /// FirstPreUpdate and set to true on purchase, and the click handlers check them (not
    /// PlayerPrefs) to decide between buying and selecting.
    /// </summary>
    public static bool ElephantSet1Unlocked=false;

    public static bool ElephantSet2Unlocked = false;
    public static bool ElephantSet3Unlocked = false;
    public static bool ElephantSet4Unlocked = false;
    
    public static bool TigerSet1Unlocked = false;
    public static bool TigerSet2Unlocked = false;
    public static bool TigerSet3Unlocked = false;
    public static bool TigerSet4Unlocked = false;

    public static bool HippoSet1Unlocked = false;
    public static bool HippoSet2Unlocked = false;
    public static bool HippoSet3Unlocked = false;
    public static bool HippoSet4Unlocked = false;

    public static bool RhinoSet1Unlocked = false;
    public static bool RhinoSet2Unlocked = false;
    public static bool RhinoSet3Unlocked = false;
    public static bool RhinoSet4Unlocked = false;

    public static bool AfriEleSet1Unlocked = false;
    public static bool AfriEleSet2Unlocked = false;
    public static bool AfriEleSet3Unlocked = false;
    public static bool AfriEleSet4Unlocked = false;

    /// <summary>
    /// Static references to the four buy buttons, assigned and labelled in FirstPreUpdate. The
    /// click handlers work on the clicked item rather than on these fields.
    /// </summary>
    public static QuiItem Buy1;
    public static QuiItem Buy2;
    public static QuiItem Buy3;
    public static QuiItem Buy4;

    /// <summary>
    /// The last button selected for each animal, used to turn its label back to "Select" when
    /// another set of the same animal is bought. Each field is null until the first buy or select
    /// of the run. The same four buttons serve every animal, so two of these fields can point at
    /// the same item.
    /// </summary>
    public static QuiItem PrevElephantSet;
    public static QuiItem PrevTigerSet;
    public static QuiItem PrevHippoSet;
    public static QuiItem PrevAfriElephantSet;
    public static QuiItem PrevRhinoSet;



    /// <summary>
    /// Back-key path: after the base handling, it re-enables the camera tagged "MainCamera" the
    /// same way a click on "back" does, then passes the back item to ProcessEvents.
    /// </summary>
    public override void OnBackKey()
    {
        base.OnBackKey();

        GameObject.FindGameObjectWithTag("MainCamera").camera.enabled = true;
        ProcessEvents(back);
    }


   
}
