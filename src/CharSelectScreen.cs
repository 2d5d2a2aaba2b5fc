/*
 * Lets the player pick a playable animal and buy locked ones for 5000 coins each. FirstPreUpdate
 * rebuilds ownership flags and button captions from PlayerPrefs and marks the stored selection.
 * OnItemClicked then switches or buys according to the clicked item's name and current caption,
 * and SetSlectionCharacter persists the choice under CharacterSelected. PrevSelectedChar is the
 * state shared between these steps: it holds the item whose caption reads Selected, so that
 * caption can be reset when another animal is chosen. Coin balances come from
 * shopSkindItems.menuCoins, which GUIUpdate mirrors into the coins label each frame.
 */
using UnityEngine;

public class CharSelectScreen : QuiScreen 
{
    /// <summary>
    /// Set in Initialize and exposed through pInstance, so other code can read the current choice
    /// through GameState without a reference to the screen.
    /// </summary>
    private static CharSelectScreen mInstance;
    private eCharacterSelection mCharacterSelection;
    private QuiItem ScrollArea;
    private QuiItem coins;
    private int Coins;

    private QuiItem Elephant;
    private QuiItem Tiger;
    private QuiItem Rhino;
    private QuiItem AfricanElephant;
    private QuiItem Hippo;
    private QuiItem Fox;
    private QuiItem Ostrich;
    /// <summary>
    /// The item currently captioned Selected; each switch or purchase resets its caption to Select
    /// before pointing it at the new item.
    /// </summary>
    private QuiItem PrevSelectedChar;
    private bool ElephantBought;
    private bool RhinoBought;
    private bool AfriEleBought;
    private bool HippoBought;
    private bool FoxBought;
    private bool OstrichBought;
    /// <summary>
    /// Caption texts. OnItemClicked compares against the literal "Selected", so that literal must
    /// stay equal to the Selected field.
    /// </summary>
    private string Select = "Select";
    private string Buy = "Buy";
    private string Selected = "Selected";
    /// <summary>
    /// The tiger is owned from the start and has no purchase path; FirstPreUpdate sets this to true
    /// again.
    /// </summary>
    private bool TigerBought = true;



    public eCharacterSelection GameState { get { return mCharacterSelection; } }
    public static CharSelectScreen pInstance { get { return mInstance; } }

    /// <summary>
    /// Records this screen as the shared instance after the base initialization.
    /// </summary>
    private void Initialize()
    {
        base.Initialize();
        mInstance = this;
    }


    /// <summary>
    /// Resolves the seven animal buttons and the coin label, rebuilds ownership flags and captions
    /// from PlayerPrefs, then marks the stored selection. mCharacterSelection is assigned directly
    /// here rather than through SetSlectionCharacter, so a later call for the same animal returns
    /// early without writing.
    /// </summary>
    protected override void FirstPreUpdate()
    {
        base.FirstPreUpdate();
        Elephant = FindItem("eleCharBuy");
        Tiger = FindItem("TigerCharBuy");
        Rhino = FindItem("RhinoCharBuy");
        AfricanElephant = FindItem("AfriEleCharBuy");
        Hippo = FindItem("HippoCharBuy");
        Fox = FindItem("FoxCharBuy");
        Ostrich = FindItem("OstrichCharBuy");
        coins = FindItem("coins");
        // The label first shows the stored Coins value, or 0 if the key is absent; GUIUpdate
        // overwrites it from shopSkindItems.menuCoins on every frame.
        coins._Caption = PlayerPrefs.GetInt("Coins").ToString();
        ScrollArea = FindItem("Begin");

        TigerBought = true;
        // The tiger starts as the selected item so PrevSelectedChar has a value even when the
        // stored choice is the tiger or matches no branch. The Tiger branch below relies on this
        // and does not assign it.
        PrevSelectedChar = Tiger;
        Tiger._Caption = Select;
        // Read into the Coins field here; purchases below check and deduct
        // shopSkindItems.menuCoins instead.
        Coins = PlayerPrefs.GetInt("Coins");
        // Ownership is stored as the string "True" under a per-animal key. Any other value,
        // including a missing key, leaves the flag false and the caption as it was.
        if (PlayerPrefs.GetString("ElephantBought")=="True")
        {
            ElephantBought = true;
            Elephant._Caption = Select;
        }
        if (PlayerPrefs.GetString("RhinoBought") == "True")
        {
            RhinoBought = true;
            Rhino._Caption = Select;
        }
        if (PlayerPrefs.GetString("AfriEleBought") == "True")
        {
            AfriEleBought = true;
            AfricanElephant._Caption = Select;
        }
        if (PlayerPrefs.GetString("HippoBought") == "True")
        {
            HippoBought = true;
            Hippo._Caption = Select;
        }
        if (PlayerPrefs.GetString("FoxBought") == "True")
        {
            FoxBought = true;
            Fox._Caption = Select;
        }
        if (PlayerPrefs.GetString("OstrichBought") == "True")
        {
            OstrichBought = true;
            Ostrich._Caption = Select;
        }
        // Stored names are the enum member names, such as "AfricanElephant", which differ from the
        // ownership keys such as "AfriEleBought". Writing the value back in each branch persists
        // the "Tiger" default the first time the screen opens. A string that matches no branch
        // marks nothing as Selected and leaves mCharacterSelection unchanged.
        string CharSelect = PlayerPrefs.GetString("CharacterSelected", "Tiger");

        if (CharSelect == "Tiger")
        {
            Tiger._Caption = Selected;
            mCharacterSelection = eCharacterSelection.Tiger;
            PlayerPrefs.SetString("CharacterSelected", "Tiger");
        }
        else if (CharSelect == "Elephant")
        {
            Elephant._Caption = Selected;
            PrevSelectedChar = Elephant;
            mCharacterSelection = eCharacterSelection.Elephant;
            PlayerPrefs.SetString("CharacterSelected", "Elephant");
        }
        else if (CharSelect == "AfricanElephant")
        {
            AfricanElephant._Caption = Selected;
            PrevSelectedChar = AfricanElephant;
            mCharacterSelection = eCharacterSelection.AfricanElephant;
            PlayerPrefs.SetString("CharacterSelected", "AfricanElephant");
        }
        else if (CharSelect == "Hippo")
        {
            mCharacterSelection = eCharacterSelection.Hippo;
            Hippo._Caption = Selected;
            PrevSelectedChar = Hippo;
            PlayerPrefs.SetString("CharacterSelected", "Hippo");
        }
        else if (CharSelect == "Rhino")
        {
            Rhino._Caption = Selected;
            PrevSelectedChar = Rhino;
            mCharacterSelection = eCharacterSelection.Rhino;
            PlayerPrefs.SetString("CharacterSelected", "Rhino");
        }
        else if (CharSelect == "Fox")
        {
            Fox._Caption = Selected;
            PrevSelectedChar = Fox;
            mCharacterSelection = eCharacterSelection.Fox;
            PlayerPrefs.SetString("CharacterSelected", "Fox");
        }
        else if (CharSelect == "Ostrich")
        {
            Ostrich._Caption = Selected;
            PrevSelectedChar = Ostrich;
            mCharacterSelection = eCharacterSelection.Ostrich;
            PlayerPrefs.SetString("CharacterSelected", "Ostrich");
        }
        // Resets the vertical scroll offset so the list opens at the top.
        _ScrollPosition.y = 0;
    }

    /// <summary>
    /// Dispatches on the clicked item's name. For an owned animal whose button does not already
    /// read Selected, the choice switches. For an unowned one, the purchase goes through only when
    /// shopSkindItems.menuCoins is at least 5000; otherwise the click does nothing.
    /// </summary>
    public override void OnItemClicked(QuiItem it)
    {
        base.OnItemClicked(it);
        if (it._Name == "eleCharBuy")
        {
            // The caption check matters. Without it, clicking the selected item would set its
            // caption to Selected and then, because it is also PrevSelectedChar, reset it to
            // Select.
            if (ElephantBought && it._Caption != "Selected")
            {
                Elephant._Caption = Selected;
                PrevSelectedChar._Caption = Select;
                PrevSelectedChar = Elephant;
                SetSlectionCharacter(eCharacterSelection.Elephant);
                Debug.Log("EleBut");
                
            }
            else if (!ElephantBought && shopSkindItems.menuCoins >= 5000)
            {
                // Buying also selects the animal, then persists ownership and the reduced balance.
                // For example, 12000 coins become 7000, and Coins is saved as 7000.
                ElephantBought = true;
                Elephant._Caption = Selected;
                PrevSelectedChar._Caption = Select;
                PrevSelectedChar = Elephant;
                SetSlectionCharacter(eCharacterSelection.Elephant);
                PlayerPrefs.SetString("ElephantBought", "True");
                shopSkindItems.menuCoins -= 5000;
                PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
            }
        }

        else if (it._Name == "TigerCharBuy")
        {
            // Only a switch branch exists for the tiger, since it is owned from the start.
            if (TigerBought && it._Caption != "Selected")
            {
                Tiger._Caption = Selected;
                PrevSelectedChar._Caption = Select;
                PrevSelectedChar = Tiger;
                SetSlectionCharacter(eCharacterSelection.Tiger);
            }
        }

        else if (it._Name == "RhinoCharBuy")
        {
            if (RhinoBought && it._Caption != "Selected")
            {
                Rhino._Caption = Selected;
                PrevSelectedChar._Caption = Select;
                PrevSelectedChar = Rhino;
                SetSlectionCharacter(eCharacterSelection.Rhino);
            }
            else if (!RhinoBought && shopSkindItems.menuCoins >= 5000)
            {
                RhinoBought = true;
                Rhino._Caption = Selected;
                PrevSelectedChar._Caption = Select;
                PrevSelectedChar = Rhino;
                SetSlectionCharacter(eCharacterSelection.Rhino);
                PlayerPrefs.SetString("RhinoBought", "True");
                shopSkindItems.menuCoins -= 5000;
                PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
            }
        }

        else if (it._Name == "AfriEleCharBuy")
        {
            if (AfriEleBought && it._Caption != "Selected")
            {
                AfricanElephant._Caption = Selected;
                PrevSelectedChar._Caption = Select;
                PrevSelectedChar = AfricanElephant;
                SetSlectionCharacter(eCharacterSelection.AfricanElephant);
            }
            else if (!AfriEleBought && shopSkindItems.menuCoins >=5000)
            { 
                AfriEleBought = true;
                AfricanElephant._Caption = Selected;
                PrevSelectedChar._Caption = Select;
                PrevSelectedChar = AfricanElephant;
                SetSlectionCharacter(eCharacterSelection.AfricanElephant);
                PlayerPrefs.SetString("AfriEleBought", "True");
                shopSkindItems.menuCoins -= 5000;
                PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
            }
        }

        else if (it._Name == "HippoCharBuy")
        {
            if (HippoBought && it._Caption != "Selected")
            {
                Hippo._Caption = Selected;
                PrevSelectedChar._Caption = Select;
                PrevSelectedChar = Hippo;
                SetSlectionCharacter(eCharacterSelection.Hippo);
            }
            else if (!HippoBought && shopSkindItems.menuCoins >= 5000)
            { 
                HippoBought = true;
                Hippo._Caption = Selected;
                PrevSelectedChar._Caption = Select;
                PrevSelectedChar = Hippo;
                SetSlectionCharacter(eCharacterSelection.Hippo);
                PlayerPrefs.SetString("HippoBought", "True");
                shopSkindItems.menuCoins -= 5000;
                PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
            }
        }

        else if (it._Name == "FoxCharBuy")
        {
            if (FoxBought && it._Caption != "Selected")
            {
                Fox._Caption = Selected;
                PrevSelectedChar._Caption = Select;
                PrevSelectedChar = Fox;
                SetSlectionCharacter(eCharacterSelection.Fox);
            }
            else if (!FoxBought && shopSkindItems.menuCoins >=5000)
            {
                FoxBought = true;
                Fox._Caption = Selected;
                PrevSelectedChar._Caption = Select;
                PrevSelectedChar = Fox;
                SetSlectionCharacter(eCharacterSelection.Fox);
                PlayerPrefs.SetString("FoxBought", "True");
                shopSkindItems.menuCoins -= 5000;
                PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
            }
        }

        else if (it._Name == "OstrichCharBuy")
        {
            // Here the Selected check wraps both the switch and the purchase, so it is tested once
            // for either path.
            if (it._Caption != "Selected")
            {
                if (OstrichBought)
                {
                    Ostrich._Caption = Selected;
                    PrevSelectedChar._Caption = Select;
                    PrevSelectedChar = Ostrich;
                    SetSlectionCharacter(eCharacterSelection.Ostrich);
                }
                else if (!OstrichBought && shopSkindItems.menuCoins >=5000)
                {
                    OstrichBought = true;
                    Ostrich._Caption = Selected;
                    PrevSelectedChar._Caption = Select;
                    PrevSelectedChar = Ostrich;
                    SetSlectionCharacter(eCharacterSelection.Ostrich);
                    PlayerPrefs.SetString("OstrichBought", "True");
                    shopSkindItems.menuCoins -= 5000;
                    PlayerPrefs.SetInt("Coins", shopSkindItems.menuCoins);
                }
            }
        }

}
    /// <summary>
    /// Returns early when the animal is already current, so repeated calls write nothing. Otherwise
    /// it stores the new value and writes its name under CharacterSelected, in the same spelling
    /// FirstPreUpdate compares against. An enum value with no case updates only the field.
    /// </summary>
    public void SetSlectionCharacter(eCharacterSelection state)
    {
        if (this.mCharacterSelection == state) return;
        this.mCharacterSelection = state;
        switch (state)
        {
            case eCharacterSelection.AfricanElephant:
                PlayerPrefs.SetString("CharacterSelected", "AfricanElephant");
                Debug.Log("3");
                break;
            case eCharacterSelection.Elephant:
                Debug.Log("TEst");
                PlayerPrefs.SetString("CharacterSelected", "Elephant");
                break;
            case eCharacterSelection.Fox:
                    PlayerPrefs.SetString("CharacterSelected", "Fox");
                    Debug.Log("4");
                break;
            case eCharacterSelection.Hippo:
                PlayerPrefs.SetString("CharacterSelected", "Hippo");
                Debug.Log("5");
                break;
            case eCharacterSelection.Ostrich:
                PlayerPrefs.SetString("CharacterSelected", "Ostrich");
                Debug.Log("6");
                break;
            case eCharacterSelection.Rhino:
                PlayerPrefs.SetString("CharacterSelected", "Rhino");
                Debug.Log("7");
                break;
            case eCharacterSelection.Tiger:
                PlayerPrefs.SetString("CharacterSelected", "Tiger");
                Debug.Log("8");
                break;
        }
    }
    /// <summary>
    /// Refreshes the coin label from shopSkindItems.menuCoins on every GUI frame, so a purchase
    /// shows its deducted balance straight away.
    /// </summary>
    public override void GUIUpdate()
    {
        base.GUIUpdate();
        coins._Caption = shopSkindItems.menuCoins.ToString();
    }
    /// <summary>
    /// Adds nothing to the base back-key handling.
    /// </summary>
    public override void OnBackKey()
    {
        base.OnBackKey();
        
    }
}
