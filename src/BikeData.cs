/*
 * Defines the purchasable bikes as static instances. The constructor adds each one to a shared
 * static list, and the lookups search that list by CharacterId or Name. Unlock state is stored
 * under UnlockKey, either in PlayerPrefs or in PlayerData's secure int store depending on the
 * private SaveType. Selecting a bike writes its CharacterId to PlayerData and saves. Static
 * initializers run in declaration order, so the list follows that order, while
 * GetOrderedCharacters builds its own fixed order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class BikeData {
	public enum SaveType
	{
		Unsecure,
		BasicScramble
	}
	/// <summary>
	/// Left unset, this is Unsecure, the enum's zero value; every bike declared here sets
	/// BasicScramble.
	/// </summary>
	private SaveType m_SaveType;
	/// <summary>
	/// Has no initializer, so the bike initializers that run first can create it. Touching any
	/// static member runs them, so lookups see all nine bikes.
	/// </summary>
	public static List<BikeData> BikeDataList;
	public int PosOnBar;
	public bool IsFree;
	public bool IsSpecial;
	public bool IsPermaLocked;
	public bool IsMobileExclusive;
	public bool IsMonthlyCollectable;
	public bool UseWingRotationOverride;
	public bool UsingV2AnimationNames;
	public  int Price;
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

	public BikeData()
	{
		if(BikeDataList == null)
		{
			BikeDataList = new List<BikeData>();
		}
		
		// With default reference equality a new instance is never already listed, so every
		// BikeData constructed anywhere is added.
		if(!BikeDataList.Contains(this))
		{
			BikeDataList.Add(this);
		}
	}

	/// <summary>
	/// BoyBike sets no CharacterId or PosOnBar, so both are 0; IsEquipped is true for it whenever
	/// BikeSelected is 0.
	/// </summary>
	public static BikeData BoyBike = new BikeData {
		Price = 10000,
		Name = "Old Red",
		PrefabName = "Max's Bike",
		Description = "Its a boys bike!",
		UnlockKey = "BikeBoyUnlocked", m_SaveType = SaveType.BasicScramble
	};
	
	public static BikeData EricBike = new BikeData {
		Price = 75000,
		Name = "Low Low",
		PosOnBar = 4,
		PrefabName = "Leon's Bike",
		Description = "Its a Leon bike!",
		UnlockKey = "BikeEricUnlocked",
		CharacterId = 1, m_SaveType = SaveType.BasicScramble
	};
	
	public static  BikeData GirlBike = new BikeData {
		Price = 10000,
		Name = "Envy",
		PosOnBar = 1,
		PrefabName = "Amy's Bike",
		Description = "Its a girls bike!",
		UnlockKey = "BikeGirlUnlocked",
		CharacterId = 2, m_SaveType = SaveType.BasicScramble
	};
	
	public static BikeData TrendyBike = new BikeData {
		Price = 30000,
		Name = "Trax",
		PosOnBar = 2,
		PrefabName = "Josh's Bike",
		Description = "Its a Josh bike!",
		UnlockKey = "BikeTrendyUnlocked",
		CharacterId = 6, m_SaveType = SaveType.BasicScramble
	};
	
	public static BikeData CheetahBike = new BikeData {
		Price = 150000,
		PosOnBar = 6,
		Name = "Wild",
		PrefabName = "Charlies's Bike",
		Description = "Its a cheetahs bike!",
		UnlockKey = "BikeCheetahUnlocked",
		CharacterId = 4, m_SaveType = SaveType.BasicScramble
	};

    /// <summary>
    /// DaredevilBike sets no PosOnBar, so it shares position 0 with BoyBike.
    /// </summary>
    public static BikeData DaredevilBike = new BikeData {
		Price = 1,
		Name = "Daredevil",
		PrefabName = "Johnny's Bike",
		Description = "Its a Johnny bike!",
		UnlockKey = "BikeJohnnyUnlocked",
		CharacterId = 5, m_SaveType = SaveType.BasicScramble
	};
	
	public static BikeData NinjaBike = new BikeData {
		Price = 50000,
		PosOnBar = 3,
		Name = "Storm",
		PrefabName = "Ninja's Bike",
		Description = "Its a Ninja bike!",
		UnlockKey = "BikeNinjaUnlocked",
		CharacterId = 3, m_SaveType = SaveType.BasicScramble
	};
	
	public static BikeData RobotBike = new BikeData {
		Price = 15000,
		PosOnBar = 7,
		Name = "Bolt",
		PrefabName = "Roboys's Bike",
		Description = "Its a robots bike!",
		UnlockKey = "BikeRobotUnlocked",
		CharacterId = 7, m_SaveType = SaveType.BasicScramble
	};
	
	public static BikeData SamBike = new BikeData {
		Price = 100000,
		PosOnBar = 5,
		Name = "Raider",
		PrefabName = "sams's Bike",
		Description = "Its a sams bike!",
		UnlockKey = "BikeSamUnlock",
		CharacterId = 8, m_SaveType = SaveType.BasicScramble
	};
	
	public bool 			IsUnlocked
	{
		get
		{
			// IsFree skips storage entirely; none of the bikes declared here set it.
			if(IsFree)
			{
				return true;
			}
			
			if(m_SaveType == SaveType.Unsecure)
			{
				return PlayerPrefs.GetInt(UnlockKey) == 1;
			}
			
			// Any stored value other than 1 counts as locked.
			return PlayerData.GetIntSecure(UnlockKey) == 1;		
		}
	}
	public bool 			IsEquipped
	{
		get
		{
			return PlayerData.BikeSelected == CharacterId;
		}
	}
	
	public void UnlockAndSelect()
	{
		Unlock();
		// SetAsSelected checks IsUnlocked again, which reads back the value Unlock has just
		// written.
		SetAsSelected();
	}
	
	public void Unlock()
	{
		if(m_SaveType == SaveType.Unsecure)
		{
			PlayerPrefs.SetInt(UnlockKey, 1);
		}
		else
		{
			PlayerData.SetIntSecure(UnlockKey, 1);
		}
	}
		
	public void SetAsSelected()
	{
		// For a locked bike nothing changes and nothing is saved.
		if(IsUnlocked)
		{
			PlayerData.BikeSelected = CharacterId;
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
	
	/// <summary>
	/// Returns the first match in list order and throws when none matches; GetDataForID does the
	/// same search but returns null instead.
	/// </summary>
	public static BikeData GetDataForType(int type)
	{
		foreach (BikeData data in BikeDataList) {
			if(data.CharacterId == type)
			{
				return data;
			}
		}
		throw new Exception("AGCharacterData.GetDataForType Exception: " + type);
	}
	
	public static BikeData GetDataForID(int ID)
	{
		foreach (BikeData data in BikeDataList) {
			if(data.CharacterId == ID)
			{
				return data;
			}
		}
		return null;
	}
	
	public static BikeData GetDataForName(string name)
	{
		foreach (BikeData data in BikeDataList) {
			if(data.Name == name)
			{
				return data;
			}
		}
		return null;
	}
	
	
	
	public static int GetPriceForType(int type)
	{
		foreach (BikeData data in BikeDataList) {
			if(data.CharacterId == type)
			{
				return data.Price;
			}
		}
		// -1 marks a missing id, which cannot collide with a price because every declared price is
		// positive.
		return -1;
	}
	
	public static bool GetIsSpecialCostume(int type)
	{
		foreach (BikeData data in BikeDataList) {
			if(data.CharacterId == type)
			{
				return data.IsSpecial;
			}
		}
		return false;
	}
	
	public static BikeData[] GetOrderedCharacters()
	{
		// Builds a new array on each call; its order differs from both PosOnBar and declaration
		// order.
		List<BikeData> arr = new List<BikeData>();
		arr.Add(BoyBike);
		arr.Add(GirlBike);
		arr.Add(EricBike);
		arr.Add(TrendyBike);
		arr.Add(CheetahBike);
	    arr.Add(DaredevilBike);
		arr.Add(NinjaBike);
		arr.Add(RobotBike);
		arr.Add(SamBike);

		return arr.ToArray();		
	}
}
