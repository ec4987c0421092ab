/*
 * Checks the bike and rider catalogues and the secure store behind them: lookups by id, name, type
 * and price, and how unlocking and selecting a bike or a single costume is written to the store.
 * Scene.Load runs before every test, so unlocks and selections from one test never reach the next.
 */
using UnityEngine;
using Xunit;

public class CatalogueTests
{
	public CatalogueTests()
	{
		Scene.Load();
	}

	[Fact]
	public void BikesAreLookedUpByIdNameAndPrice()
	{
		Assert.Equal("Raider", BikeData.GetDataForID(8).Name);
		Assert.Equal(3, BikeData.GetDataForName("Storm").CharacterId);
		Assert.Equal(150000, BikeData.GetPriceForType(4));
		// An unknown id is handled three ways: the type lookup throws, the id lookup gives null
		// and the price lookup gives -1.
		Assert.Throws<System.Exception>(() => BikeData.GetDataForType(42));
		Assert.Null(BikeData.GetDataForID(42));
		Assert.Equal(-1, BikeData.GetPriceForType(42));
		Assert.Equal(9, BikeData.GetOrderedCharacters().Length);
		Assert.Same(BikeData.SamBike, BikeData.GetOrderedCharacters()[8]);
	}

	[Fact]
	public void ALockedBikeIsSelectedOnlyOnceUnlocked()
	{
		BikeData storm = BikeData.NinjaBike;
		// Selecting a bike that is still locked is ignored, so the selection keeps its reset value
		// of 0.
		storm.SetAsSelected();
		Assert.Equal(0, PlayerData.BikeSelected);

		storm.UnlockAndSelect();
		Assert.True(storm.IsUnlocked);
		Assert.True(storm.IsEquipped);
		Assert.Equal(3, PlayerData.GetIntSecure("BikeSelected"));
		Assert.False(BikeData.CheetahBike.IsUnlocked);
	}

	[Fact]
	public void RidersAreLookedUpByIdAndFirstPrice()
	{
		Assert.Equal("Amy", CharacterData.GetDataForID(3).Name);
		Assert.Equal(5000, CharacterData.GetPriceForType(3));
		Assert.Equal(9, CharacterData.GetOrderedCharacters().Length);
		Assert.Same(CharacterData.Boy, CharacterData.GetOrderedCharacters()[0]);
	}

	[Fact]
	public void EachCostumeIsUnlockedAndSelectedOnItsOwn()
	{
		CharacterData amy = CharacterData.Girl;
		amy.Unlock(2);
		// Costume unlocks are kept per index under their own key, so costume 2 says nothing about
		// costume 0, for Amy or for Eric.
		Assert.Equal(1, PlayerData.GetIntSecure("SkinGirlUnlocked2"));
		Assert.False(amy.IsUnlocked(0));
		CharacterData.Eric.Unlock(0);
		Assert.False(CharacterData.Eric.IsUnlocked(2));

		amy.UnlockAndSelect(2);
		Assert.True(amy.IsEquipped(2));
		Assert.False(amy.IsEquipped(0));
		Assert.Equal(3, PlayerData.GetIntSecure("CharacterSelected"));
		Assert.Equal(2, PlayerData.GetIntSecure("CharacterCostumeSelected"));
	}

	[Fact]
	public void TheSecureStoreReadsBackWhatItWroteAndHidesItFromPlainReads()
	{
		PlayerData.SetIntSecure("Key", 7);
		Assert.Equal(7, PlayerData.GetIntSecure("Key"));
		// The plain read of the same key finds nothing, so the secure store does not keep the
		// value under that key as a plain int.
		Assert.Equal(0, PlayerPrefs.GetInt("Key"));
		Assert.Equal(0, PlayerData.GetIntSecure("Unwritten"));
	}
}
