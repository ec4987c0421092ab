using UnityEngine;

/// <summary>
/// The game's sound player. The scene gives it an AudioSource for each sound; the static calls
/// play them on the instance that Awake registered.
/// </summary>
public class GameAudioController : MonoBehaviour
{
	// OUTLETS
	public AudioSource StandardUIClick;
	public AudioSource BackUIClick;
	public AudioSource Coin;
	public AudioSource HelmetEquip;
	
	// PRIVATE
	private static GameAudioController instance;
	
	void Awake()
	{
		instance = this;
	}
	
	public static void PlayStandardUIClick()
	{
		instance.StandardUIClick.Play();
	}
	
	public static void PlayBackUIClick()
	{
		instance.BackUIClick.Play();
	}
	
	/// <summary>
	/// Its one caller passes false; the flag selects no other sound.
	/// </summary>
	public static void PlayCoin(bool flag)
	{
		instance.Coin.Play();
	}
	
	public static void PlayHelmetEquip()
	{
		instance.HelmetEquip.Play();
	}
}
