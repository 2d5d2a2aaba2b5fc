/*
 * Copies the clips assigned in the Inspector into static fields so other scripts, such as
 * PlayerManager, can play them.
 */
using UnityEngine;

public class PlayerAudio : MonoBehaviour
{
	public AudioClip CoinPickUpSound;
	public static AudioClip CoinStaticSound;
	
	public AudioClip HitSound;
	public AudioClip cratesExplosion;
	public static AudioClip HitSoundS;
	public static AudioClip cratesExplodS;
	
	public AudioClip HitSide;
	public static AudioClip HitSides;
	
	public AudioClip backGrnd;
	public static AudioClip backGrnds;
	
	/// <summary>
	/// Until this Start runs, the static clip fields stay null.
	/// </summary>
	private void Start()
	{
		CoinStaticSound= CoinPickUpSound;
		HitSoundS = HitSound;
		cratesExplodS = cratesExplosion;
		HitSides= HitSide;
		backGrnds= backGrnd;
	}
}
