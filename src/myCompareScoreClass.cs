using System.Collections;

/// <summary>
/// Sorts FacebookLeaderBoard rows by score, highest first, so rank 1 is the top score.
/// </summary>
public class myCompareScoreClass : IComparer
{
	public int Compare(object x, object y)
	{
		return ((FacebookLeaderBoard)y).score.CompareTo(((FacebookLeaderBoard)x).score);
	}
}
