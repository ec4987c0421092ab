using UnityEngine;

/// <summary>
/// The player's save. The secure store keeps its values in PlayerPrefs under a scrambled key and
/// with a scrambled value, so a plain PlayerPrefs read of the key doesn't see them.
/// </summary>
public class PlayerData
{
	public static int BikeSelected;
	public static int CharacterSelected;
	public static int CharacterCostumeSelected;
	public static bool CompletedTutorial;
	
	public static void SaveAll()
	{
		SetIntSecure("BikeSelected", BikeSelected);
		SetIntSecure("CharacterSelected", CharacterSelected);
		SetIntSecure("CharacterCostumeSelected", CharacterCostumeSelected);
	}
	
	/// <summary>
	/// A key never written reads 0.
	/// </summary>
	public static int GetIntSecure(string key)
	{
		string secureKey = SecureKey(key);
		if(!PlayerPrefs.HasKey(secureKey))
		{
			return 0;
		}
		return PlayerPrefs.GetInt(secureKey) ^ Scramble(secureKey);
	}
	
	public static void SetIntSecure(string key, int value)
	{
		string secureKey = SecureKey(key);
		PlayerPrefs.SetInt(secureKey, value ^ Scramble(secureKey));
	}
	
	// HELPER FUNCTIONS
	private static string SecureKey(string key)
	{
		return "S" + Scramble(key).ToString("X8");
	}
	
	// The same on every run, unlike string.GetHashCode.
	private static int Scramble(string text)
	{
		int hash = 17;
		foreach(char c in text)
		{
			hash = hash * 31 + c;
		}
		return hash;
	}
}
