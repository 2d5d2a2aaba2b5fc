/*
 * Ends a run by adding its coins to the stored total and raising the stored high score once, then
 * shows coins, meters and score each frame. The static setPlayerPref flag gates the one-time save:
 * FirstPreUpdate sets it and GUIUpdate clears it after saving.
 */
using UnityEngine;

public class GameOverScreen : QuiScreen
{
    private QuiItem CoinsNumber;
    private QuiItem MetersScore;
    private QuiItem score;
    private QuiItem AchiveExcla;
    private QuiItem Achivement;
    private QuiItem loadingTxt;

    public GameOverScreen()
    {
    }

    public static bool setPlayerPref = true;
    private int prevCoins;
    private int prevHighScore;
    public static QuiItem AchiveExclaS;

    protected override void FirstPreUpdate()
    {
        base.FirstPreUpdate();
        loadingTxt = FindItem("loading");
        MetersScore = FindItem("MetersScore");
        CoinsNumber = FindItem("CoinsNumber");
        score = FindItem("Score_txt");
        AchiveExcla = FindItem("Achievment!");
        Achivement = FindItem("Achievment");
        AchiveExclaS = AchiveExcla;
        setPlayerPref = true;
		loadingTxt._Visibility = false;
    }
    public override void OnItemClicked(QuiItem it)
    {
        if (it._Name == "Achievment")
        {
            AchiveExcla._Visibility = false;
        }
        if (it._Name == "Play")
        {
            loadingTxt._Visibility = true;
        }
    }

    public override void GUIUpdate()
    {
        base.GUIUpdate();
        // Runs once per raised flag so coins are not added again on later frames. For example, a
        // stored 300 plus 45 from the run saves 345, which the caption below shows as prevCoins
        // plus Coins.
        if (setPlayerPref)
        {
            prevCoins = PlayerPrefs.GetInt("Coins");
            PlayerPrefs.SetInt("Coins", levelstats.Coins + prevCoins);
            // A missing HighScore key reads as 1.
            prevHighScore = PlayerPrefs.GetInt("HighScore", 1);
            if (prevHighScore < levelstats.score)
            {
                PlayerPrefs.SetInt("HighScore", (int)levelstats.score);
                levelstats.HighScore = (int)levelstats.score;
            }
            setPlayerPref = false;
        }

        CoinsNumber._Caption = (prevCoins + levelstats.Coins).ToString();
        MetersScore._Caption = levelstats.meters.ToString();
        score._Caption = levelstats.score.ToString();
    }

}
