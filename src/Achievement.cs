/*
 * Grants one-time achievement rewards at the end of a run. Once the player is dead, it compares
 * run statistics held in levelstats against fixed thresholds. For each newly met threshold it adds
 * a coin bonus, records the unlock in PlayerPrefs and raises the exclamation marker on the
 * game-over screen. The checks repeat every frame while the death state lasts, and the stored
 * "Unlocked" strings stop a reward from being paid twice.
 */
using UnityEngine;

public class Achievement : MonoBehaviour {

	// Update is called once per frame
	void Update () {
                // Because && binds tighter than ||, the Collisions state alone is enough, while
                // DartDeath also needs the GameOver screen to be active. The test runs on every
                // frame, so a threshold crossed later in the death state is still picked up.
                if (PlayerStateManager.pInstance.GameState == ePlayerState.Collisions || PlayerStateManager.pInstance.GameState == ePlayerState.DartDeath && QuiManager.pInstance.IsScreenActive("GameOver"))
                {
            // These are the collision-free distance tiers: 500, 1500, 3000 and 5000 metres pay
            // 100, 250, 500 and 1000 coins. One run can unlock several tiers in the same frame;
            // for example, 3200 metres unlocks the first three for 850 coins.
            if (levelstats.WithOutCollisionmeters >= 500  && PlayerPrefs.GetString("Achievment1")!="Unlocked")
			{
				levelstats.Coins += 100;
				PlayerPrefs.SetString("Achievment1","Unlocked"); 
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.WithOutCollisionmeters >= 1500 && PlayerPrefs.GetString("Achievment2")!="Unlocked") 
			{
				levelstats.Coins += 250;
				PlayerPrefs.SetString("Achievment2","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.WithOutCollisionmeters >= 3000 && PlayerPrefs.GetString("Achievment3")!="Unlocked") 
			{
				levelstats.Coins += 500;
				PlayerPrefs.SetString("Achievment3","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.WithOutCollisionmeters >= 5000 && PlayerPrefs.GetString("Achievment4")!="Unlocked") 
			{
				levelstats.Coins += 1000;
				PlayerPrefs.SetString("Achievment4","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			// The coin tiers are checked after the distance rewards, so coins just granted count
			// here in the same frame. For example, with 450 coins, a 500 metre run adds 100,
			// reaching 550 and unlocking this tier for 50 more.
			if (levelstats.Coins >= 500 && PlayerPrefs.GetString("Achievment5")!="Unlocked") 
			{
				levelstats.Coins += 50;
				PlayerPrefs.SetString("Achievment5","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.Coins >= 5000 && PlayerPrefs.GetString("Achievment6")!="Unlocked") 
			{
				levelstats.Coins += 100;
				PlayerPrefs.SetString("Achievment6","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.Coins >= 10000 && PlayerPrefs.GetString("Achievment7")!="Unlocked")
			{
				levelstats.Coins += 500;
				PlayerPrefs.SetString("Achievment7","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.Coins >= 25000 && PlayerPrefs.GetString("Achievment8")!="Unlocked") 
			{
				levelstats.Coins += 1000;
				PlayerPrefs.SetString("Achievment8","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.Coins >= 50000 && PlayerPrefs.GetString("Achievment9")!="Unlocked") 
			{
				levelstats.Coins += 1500;
				PlayerPrefs.SetString("Achievment9","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			// Score rewards are added after the coin tiers have been checked. Any coin threshold
			// they push past is therefore only unlocked on the next frame, when Update runs again.
			if (levelstats.score >= 1000 && PlayerPrefs.GetString("Achievment10")!="Unlocked") 
			{
				levelstats.Coins += 100;
				PlayerPrefs.SetString("Achievment10","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.score >= 5000 && PlayerPrefs.GetString("Achievment11")!="Unlocked") 
			{
				levelstats.Coins += 150;
				PlayerPrefs.SetString("Achievment11","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.score >= 10000 && PlayerPrefs.GetString("Achievment12")!="Unlocked") 
			{
				levelstats.Coins += 200;
				PlayerPrefs.SetString("Achievment12","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.score >= 20000 && PlayerPrefs.GetString("Achievment13")!="Unlocked") 
			{
				levelstats.Coins += 500;
				PlayerPrefs.SetString("Achievment13","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.score >= 80000 && PlayerPrefs.GetString("Achievment14")!="Unlocked") 
			{
				levelstats.Coins += 1000;
				PlayerPrefs.SetString("Achievment14","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.score >= 100000 && PlayerPrefs.GetString("Achievment15")!="Unlocked") 
			{
				levelstats.Coins += 2500;
				PlayerPrefs.SetString("Achievment15","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			// The total-distance tiers read levelstats.meters, which is separate from the
			// collision-free count used above.
			if (levelstats.meters >= 2000 && PlayerPrefs.GetString("Achievment16")!="Unlocked") 
			{
				levelstats.Coins += 100;
				PlayerPrefs.SetString("Achievment16","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.meters >= 10000 && PlayerPrefs.GetString("Achievment17")!="Unlocked") 
			{
				levelstats.Coins += 250;
				PlayerPrefs.SetString("Achievment17","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.meters >= 50000 && PlayerPrefs.GetString("Achievment18")!="Unlocked") 
			{
				levelstats.Coins += 500;
				PlayerPrefs.SetString("Achievment18","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
			if (levelstats.meters >= 100000 && PlayerPrefs.GetString("Achievment19")!="Unlocked") 
			{
				levelstats.Coins += 1000;
				PlayerPrefs.SetString("Achievment19","Unlocked");
				GameOverScreen.AchiveExclaS._Visibility = true;
			}
             }
    }
}
