/*
 * Defines the playable characters as static instances created by the static constructor, each
 * added to a shared list that the lookups search. Unlocks are per costume: the storage key is
 * UnlockKey followed by the costume number, and costume 0 uses the bare key. Price holds one entry
 * per array slot, and only the first is read here. Selecting a character stores both its
 * CharacterId and the chosen costume in PlayerData and saves.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class CharacterData {
	public static CharacterData Boy;
	public enum SaveType
	{
		Unsecure,
		BasicScramble
	}
	private SaveType m_SaveType;
	/// <summary>
	/// Has no initializer, so the static constructor's first instance creates it. Touching any
	/// static member runs that constructor first, so lookups see all nine characters.
	/// </summary>
	public static List<CharacterData> CharacterDataList;
	public int PosOnBar;
	public bool IsFree;
	public bool IsSpecial;
	public bool IsPermaLocked;
	public bool IsMobileExclusive;
	public bool IsMonthlyCollectable;
	public bool UseWingRotationOverride;
	public bool UsingV2AnimationNames;
	public  int[] Price;
	public  string Name;
	public string PrefabName;
	public  string Description;
	public  string UnlockKey;

	public  string ResourcePath;
	public  string ResourcePathIdle;
	public  int CharacterId;
	public	DateTime CollectableCutoffDate;
	public	Vector3 BasePositionOffset;
	public  GameObject GameObjectData;
	public UISprite UnlockedSprite;
	
	public static CharacterData Cheetah;
	public static CharacterData Daredevil;
	public static CharacterData Eric;
	public static CharacterData Girl;
	public static CharacterData Ninja;
	public static CharacterData Robot;
	public static CharacterData Sam;
	public static CharacterData Trendy;
	
	public CharacterData()
	{
		if(CharacterDataList == null)
		{
			CharacterDataList = new List<CharacterData>();
		}
		
		// No instance is already listed under reference equality, so every CharacterData
		// constructed anywhere is added.
		if(!CharacterDataList.Contains(this))
		{
			CharacterDataList.Add(this);
		}
	}
			
	static CharacterData()
	{
		// These CharacterIds do not match BikeData's for the same figure: Trendy is 2 here and
		// TrendyBike is 6, so ids are not shared between the two lists.
		Cheetah = new CharacterData {
		Price = new int[]{350000},
		Name = "Charlie",
		PosOnBar = 6,
		PrefabName = "Charlie",
		Description = "Its a Cheetah on a bike!",
		UnlockKey = "SkinCheetahUnlocked",		
		CharacterId = 6, m_SaveType = SaveType.BasicScramble
		};
		
		Daredevil = new CharacterData {
		Price = new int[]{1},
		Name = "Johnny",
		PrefabName = "Johnny",
		Description = "Its a Daredevil on a bike!",
		UnlockKey = "SkinDaredevilUnlocked",
		CharacterId = 5, m_SaveType = SaveType.BasicScramble
		};
		
		Eric = new CharacterData {
		Price = new int[]{50000},
		Name = "Leon",
		PosOnBar = 4,
		PrefabName = "Leon",
		Description = "Its a eric on a bike!",
		UnlockKey = "SkinEricUnlocked",
		CharacterId = 1, m_SaveType = SaveType.BasicScramble
		};
		
		// Only Price[0] is read in this class, by GetPriceForType.
		Girl = new CharacterData {
		Price = new int[]{5000, -25},
		Name = "Amy",
		PosOnBar = 1,
		PrefabName = "Amy",
		Description = "Its a girl on a bike!",
		UnlockKey = "SkinGirlUnlocked",
		CharacterId = 3, m_SaveType = SaveType.BasicScramble
		};
		
		Ninja = new CharacterData {
		Price = new int[]{25000},
		Name = "Ninja",
		PosOnBar = 3,
		PrefabName = "Ninja",
		Description = "Its a Ninja on a bike!",
		UnlockKey = "SkinNinjaUnlocked",
		CharacterId = 4, m_SaveType = SaveType.BasicScramble
		};
		
		Robot = new CharacterData {
		Price = new int[]{20000},
		Name = "Roboy",
		PosOnBar = 7,
		PrefabName = "Robot",
		Description = "Its a robot thats also a boy",
		UnlockKey = "SkinRobotUnlock",
		CharacterId = 7, m_SaveType = SaveType.BasicScramble
		};
		
		Sam = new CharacterData {
		Price = new int[]{75000},
		Name = "Sam",
		PosOnBar = 5,
		PrefabName = "Sam",
		Description = "Its a sam on a bike!",
		UnlockKey = "SkinSamUnlocked",
		CharacterId = 8, m_SaveType = SaveType.BasicScramble
		};
		
		Trendy = new CharacterData {
		Price = new int[]{10000},
		Name = "Josh",
		PosOnBar = 2,
		PrefabName = "Josh",
		Description = "Its a Josh on a bike!",
		UnlockKey = "SkinTrendyUnlocked",
		CharacterId = 2, m_SaveType = SaveType.BasicScramble
		};
		
		// Boy is created last, so it is last in CharacterDataList though first in
		// GetOrderedCharacters; with no CharacterId set, its id is 0.
		Boy = new CharacterData {
		Price = new int[]{5000, -25},
		Name = "Max",
		PrefabName = "Max",
		Description = "Its a boy on a bike!",
		UnlockKey = "SkinBoyUnlocked", m_SaveType = SaveType.BasicScramble
		};
	}

	
	public bool 			IsUnlocked(int costume)
	{
		// For costume 2 on Amy the key is "SkinGirlUnlocked2"; for costume 0 it is
		// "SkinGirlUnlocked".
		string ckey = costume.ToString();
		if(costume == 0)
		{
			ckey = string.Empty;
		}
	
		// IsFree frees only the default costume; other costumes still need their own stored
		// unlock.
		if(IsFree && costume == 0)
		{
			return true;
		}
		
		if(m_SaveType == SaveType.Unsecure)
		{
			return PlayerPrefs.GetInt(UnlockKey + ckey) == 1;
		}
		
		return PlayerData.GetIntSecure(UnlockKey + ckey) == 1;
	}
	public bool 			IsEquipped(int costume)
	{
		// Both the character and the costume must match, so another costume of the selected
		// character reports false.
		return PlayerData.CharacterSelected == CharacterId && PlayerData.CharacterCostumeSelected == costume;
	}
	
	public void UnlockAndSelect(int costume)
	{
		Unlock(costume);
		SetAsSelected(costume);
	}
	
	public void Unlock(int costume)
	{
		// Builds the key the same way IsUnlocked does; the two must stay in step, or unlocks are
		// written under keys that are never read.
		string ckey = costume.ToString();
		if(costume == 0)
		{
			ckey = string.Empty;
		}
		
		if(m_SaveType == SaveType.Unsecure)
		{
			PlayerPrefs.SetInt(UnlockKey + ckey, 1);
		}		
		else
		{
			PlayerData.SetIntSecure(UnlockKey + ckey, 1);
		}
	}
		
	public void SetAsSelected(int costume)
	{
		// For a locked costume nothing changes and nothing is saved.
		if(IsUnlocked(costume))
		{
			PlayerData.CharacterSelected = CharacterId;
			PlayerData.CharacterCostumeSelected = costume;
			PlayerData.SaveAll();
		}
	}
	
	
	
	
	public void ShowGameObject()
	{
		if(GameObjectData != null)
		{
			GameObjectData.SetActive(true);
		}
	}
	public void HideGameObject()
	{
			if(GameObjectData != null)
		{
			GameObjectData.SetActive(false);
		}
	}
	
	public static CharacterData GetDataForType(int type)
	{
		// Returns the first match in list order and throws when none matches; GetDataForID returns
		// null instead.
		foreach (CharacterData data in CharacterDataList) {
			if(data.CharacterId == type)
			{
				return data;
			}
		}
		throw new Exception("AGCharacterData.GetDataForType Exception: " + type);
	}
	
	public static CharacterData GetDataForID(int ID)
	{
		foreach (CharacterData data in CharacterDataList) {
			if(data.CharacterId == ID)
			{
				return data;
			}
		}
		return null;
	}
	
	public static CharacterData GetDataForName(string name)
	{
		foreach (CharacterData data in CharacterDataList) {
			if(data.Name == name)
			{
				return data;
			}
		}
		return null;
	}
	
	
	
	public static int GetPriceForType(int type)
	{
		foreach (CharacterData data in CharacterDataList) {
			if(data.CharacterId == type)
			{
				// Throws if a matching character's Price array is empty.
				return data.Price[0];
			}
		}
		return -1;
	}
	
	public static bool GetIsSpecialCostume(int type)
	{
		foreach (CharacterData data in CharacterDataList) {
			if(data.CharacterId == type)
			{
				return data.IsSpecial;
			}
		}
		return false;
	}
	
	//used for displaying them in order on charactermenu
	public static CharacterData[] GetOrderedCharacters()
	{
		// Builds a new array on each call, in an order independent of PosOnBar and list order.
		List<CharacterData> arr = new List<CharacterData>();
		arr.Add(CharacterData.Boy);
		arr.Add(CharacterData.Girl);
		arr.Add(CharacterData.Eric);
		arr.Add(CharacterData.Trendy);
		arr.Add(CharacterData.Cheetah);
		arr.Add(CharacterData.Daredevil);
		arr.Add(CharacterData.Ninja);
		arr.Add(CharacterData.Robot);
		arr.Add(CharacterData.Sam);		
		
		return arr.ToArray();		
	}
}
