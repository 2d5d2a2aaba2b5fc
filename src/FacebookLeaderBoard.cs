using UnityEngine;

/// <summary>
/// One leaderboard row: a friend or the player, with the score for this app.
/// </summary>
public class FacebookLeaderBoard
{
	public string id;
	public string name;
	public int score;
	public Texture pic;
}
