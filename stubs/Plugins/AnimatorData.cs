// Stand-in for the Animator Timeline Editor's AnimatorData component, written from the calls in
// CinematicScript.cs and take2.cs. Play records the take being played; nothing is animated or drawn.
using UnityEngine;

public class AnimatorData : MonoBehaviour
{
	/// <summary>The take last passed to Play (null before any).</summary>
	public string playingTake;
	public bool isPlaying;

	public void Play(string take_name, bool isFrame, float value, bool loop)
	{
		playingTake = take_name;
		isPlaying = true;
	}
}
