/*
 * Keeps the animal skin shop in step with its selected category. On start it fills the four
 * GUISkin box backgrounds with the Elephant textures and reads the saved coin total. Whenever
 * GameStats.shopStateChanged is raised, it copies the current category's four textures into those
 * skins and relabels the four buy buttons. Each button reads "1000 Coins" until its set is
 * unlocked, then "Select", and the set saved in PlayerPrefs for that animal shows "Selected". The
 * flag is cleared after a category is redrawn, so the work runs once per change.
 */
using UnityEngine;

public class shopSkindItems :MonoBehaviour
{
    /// <summary>
    /// tempIntial counts Start's pass through the four skin slots, from 0 to 3.
    /// </summary>
    private int tempIntial;
       /// <summary>
       /// The loops index slots 0 to 3, so each of these arrays must hold at least four entries.
       /// </summary>
       public GUISkin[] skins = new GUISkin[4];
    public Texture2D[] Elephant = new Texture2D[4];
    public Texture2D[] Tiger = new Texture2D[4];
    public Texture2D[] Hippo = new Texture2D[4];
    public Texture2D[] Rhino = new Texture2D[4];
    public Texture2D[] AfriEle = new Texture2D[4];
    /// <summary>
    /// menuCoins is a static copy of the saved "Coins" value, loaded once in Start.
    /// </summary>
    public static int menuCoins;
    private string elephantSet;
    private string tigerSet;
    private string rhinoSet;
    private string hippoSet;
    private string afriEleSet;
    void Start ()
    {
       
        // The shop state is set to Elephant inside this loop, so the first category shown matches
        // the Elephant textures loaded here.
        while (tempIntial != 4)
        {
            skins[tempIntial].box.normal.background = Elephant[tempIntial]; 
            tempIntial++;
            shopScreen.pInstance.SetShopState(eShopType.Elephant);
        }
        // PlayerPrefs.GetInt returns 0 when "Coins" has never been saved.
        menuCoins = PlayerPrefs.GetInt("Coins");
    }
	
    void Update ()
    {
        // The five category checks are separate ifs, but GameState holds one value, so at most one
        // branch runs per change. A state outside these five leaves the flag set.
        if (GameStats.shopStateChanged)
        {
            if (shopScreen.pInstance.GameState == eShopType.Elephant)
        {
            Debug.Log("glassesState");
            for (int i = 0; i != 4; i++)
            {
                skins[i].box.normal.background = Elephant[i];
            }
            // Captions are written in two passes: first the purchase status of each button, then
            // the saved selection overrides one of them. For example, with sets 1 and 2 unlocked
            // and "set2" saved, the buttons read Select, Selected, 1000 Coins, 1000 Coins.
            if (shopScreen.ElephantSet1Unlocked)
                shopScreen.Buy1._Caption = "Select";
            else
                shopScreen.Buy1._Caption = "1000 Coins";
            if (shopScreen.ElephantSet2Unlocked)
                 shopScreen.Buy2._Caption = "Select";
            else
                shopScreen.Buy2._Caption = "1000 Coins";
            if (shopScreen.ElephantSet3Unlocked)
                shopScreen.Buy3._Caption = "Select";
            else
                shopScreen.Buy3._Caption = "1000 Coins";
            if (shopScreen.ElephantSet4Unlocked)
                shopScreen.Buy4._Caption = "Select";
            else
                shopScreen.Buy4._Caption = "1000 Coins";

            // A missing or unrecognised value matches none of the four comparisons, so the
            // first-pass captions stay.
            elephantSet = PlayerPrefs.GetString("ElephantSelectedSet");
            if(elephantSet=="set1")
                shopScreen.Buy1._Caption = "Selected";
            else if (elephantSet == "set2")
                shopScreen.Buy2._Caption = "Selected";
            else if (elephantSet == "set3")
                shopScreen.Buy3._Caption = "Selected";
            else if (elephantSet == "set4")
                shopScreen.Buy4._Caption = "Selected";
             GameStats.shopStateChanged = false;
        }

        // The Tiger branch mirrors the Elephant one, using the Tiger textures, the Tiger unlock
        // flags and the "TigerSelectedSet" key.
        if (shopScreen.pInstance.GameState == eShopType.Tiger)
        {
            for (int i = 0; i != 4; i++)
            {
                skins[i].box.normal.background = Tiger[i];
            }
            if (shopScreen.TigerSet1Unlocked)
                shopScreen.Buy1._Caption = "Select";
            else
                shopScreen.Buy1._Caption = "1000 Coins";
            if (shopScreen.TigerSet2Unlocked)
                shopScreen.Buy2._Caption = "Select";
            else
                shopScreen.Buy2._Caption = "1000 Coins";
            if (shopScreen.TigerSet3Unlocked)
                shopScreen.Buy3._Caption = "Select";
            else
                shopScreen.Buy3._Caption = "1000 Coins";
            if (shopScreen.TigerSet4Unlocked)
                shopScreen.Buy4._Caption = "Select";
            else
                shopScreen.Buy4._Caption = "1000 Coins";

            tigerSet = PlayerPrefs.GetString("TigerSelectedSet");
            if (tigerSet == "set1")
                shopScreen.Buy1._Caption = "Selected";
            else if (tigerSet == "set2")
                shopScreen.Buy2._Caption = "Selected";
            else if (tigerSet == "set3")
                shopScreen.Buy3._Caption = "Selected";
            else if (tigerSet == "set4")
                shopScreen.Buy4._Caption = "Selected";
            GameStats.shopStateChanged = false;
        }

        // AfriElephant reads its selection from "AfriElephantSelectedSet" and its textures from
        // AfriEle.
        if (shopScreen.pInstance.GameState == eShopType.AfriElephant)
        {
            for (int i = 0; i != 4; i++)
            {
                skins[i].box.normal.background = AfriEle[i];
            }
            if (shopScreen.AfriEleSet1Unlocked)
                shopScreen.Buy1._Caption = "Select";
            else
                shopScreen.Buy1._Caption = "1000 Coins";
            if (shopScreen.AfriEleSet2Unlocked)
                shopScreen.Buy2._Caption = "Select";
            else
                shopScreen.Buy2._Caption = "1000 Coins";
            if (shopScreen.AfriEleSet3Unlocked)
                shopScreen.Buy3._Caption = "Select";
            else
                shopScreen.Buy3._Caption = "1000 Coins";
            if (shopScreen.AfriEleSet4Unlocked)
                shopScreen.Buy4._Caption = "Select";
            else
                shopScreen.Buy4._Caption = "1000 Coins";

            afriEleSet = PlayerPrefs.GetString("AfriElephantSelectedSet");
            if (afriEleSet == "set1")
                shopScreen.Buy1._Caption = "Selected";
            else if (afriEleSet == "set2")
                shopScreen.Buy2._Caption = "Selected";
            else if (afriEleSet == "set3")
                shopScreen.Buy3._Caption = "Selected";
            else if (afriEleSet == "set4")
                shopScreen.Buy4._Caption = "Selected";
            GameStats.shopStateChanged = false;
        }
        // The Hippo branch follows the same three steps: textures, purchase captions, then the
        // saved selection.
        if (shopScreen.pInstance.GameState == eShopType.Hippo)
        {
            for (int i = 0; i != 4; i++)
            {
                skins[i].box.normal.background = Hippo[i];
            }
            if (shopScreen.HippoSet1Unlocked)
                shopScreen.Buy1._Caption = "Select";
            else
                shopScreen.Buy1._Caption = "1000 Coins";
            if (shopScreen.HippoSet2Unlocked)
                shopScreen.Buy2._Caption = "Select";
            else
                shopScreen.Buy2._Caption = "1000 Coins";
            if (shopScreen.HippoSet3Unlocked)
                shopScreen.Buy3._Caption = "Select";
            else
                shopScreen.Buy3._Caption = "1000 Coins";
            if (shopScreen.HippoSet4Unlocked)
                shopScreen.Buy4._Caption = "Select";
            else
                shopScreen.Buy4._Caption = "1000 Coins";

            hippoSet = PlayerPrefs.GetString("HippoSelectedSet");
            if (hippoSet == "set1")
                shopScreen.Buy1._Caption = "Selected";
            else if (hippoSet == "set2")
                shopScreen.Buy2._Caption = "Selected";
            else if (hippoSet == "set3")
                shopScreen.Buy3._Caption = "Selected";
            else if (hippoSet == "set4")
                shopScreen.Buy4._Caption = "Selected";
            GameStats.shopStateChanged = false;
        }
        // The Rhino branch is the last of the five, and its selection key is "RhinoSelectedSet".
        if (shopScreen.pInstance.GameState == eShopType.Rhino)
        {
            for (int i = 0; i != 4; i++)
            {
                skins[i].box.normal.background = Rhino[i];
            }
            if (shopScreen.RhinoSet1Unlocked)
                shopScreen.Buy1._Caption = "Select";
            else
                shopScreen.Buy1._Caption = "1000 Coins";
            if (shopScreen.RhinoSet2Unlocked)
                shopScreen.Buy2._Caption = "Select";
            else
                shopScreen.Buy2._Caption = "1000 Coins";
            if (shopScreen.RhinoSet3Unlocked)
                shopScreen.Buy3._Caption = "Select";
            else
                shopScreen.Buy3._Caption = "1000 Coins";
            if (shopScreen.RhinoSet4Unlocked)
                shopScreen.Buy4._Caption = "Select";
            else
                shopScreen.Buy4._Caption = "1000 Coins";

            rhinoSet = PlayerPrefs.GetString("RhinoSelectedSet");
            if (rhinoSet == "set1")
                shopScreen.Buy1._Caption = "Selected";
            else if (rhinoSet == "set2")
                shopScreen.Buy2._Caption = "Selected";
            else if (rhinoSet == "set3")
                shopScreen.Buy3._Caption = "Selected";
            else if (rhinoSet == "set4")
                shopScreen.Buy4._Caption = "Selected";
            GameStats.shopStateChanged = false;
        }       


    }
}
}
