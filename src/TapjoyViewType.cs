/*
 * Kinds of Tapjoy view: offer wall, full-screen, daily-reward and video ads.
 */
using UnityEngine;

public enum TapjoyViewType
{
	OFFERWALL,
	FULL_SCREEN_AD,
	DAILY_REWARD_AD,
	VIDEO_AD
}
