using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's part for a test: the game's statics back at their start, and a scene holding the
/// sound player, the coin manager and the menu manager, sent Awake.
/// </summary>
static class Scene
{
	public static GameAudioController Audio;

	public static void Load()
	{
		PlayerPrefs.DeleteAll();
		Mission.Progress.Clear();
		AnimationSpeedController.AnimationPauseList.Clear();
		GameData.GameState = GameState.Playing;
		GameData.UpdateTimeMultiplier = 1f;
		GameData.TutorialSpeed = 1f;
		GameData.CoinsCollectedOnRun = 0;
		GameData.ScoreOnRun = 0;
		GameData.HelmetQuantity = 0;
		GameData.HelmetTimeRemaining = 0;
		PlayerData.BikeSelected = PlayerData.CharacterSelected = PlayerData.CharacterCostumeSelected = 0;
		PlayerData.CompletedTutorial = false;
		GamePlayer.GamePlayerPlayerState = PlayerState.Riding;

		GameObject scene = new GameObject();
		Audio = scene.AddComponent<GameAudioController>();
		Audio.StandardUIClick = scene.AddComponent<AudioSource>();
		Audio.BackUIClick = scene.AddComponent<AudioSource>();
		Audio.Coin = scene.AddComponent<AudioSource>();
		Audio.HelmetEquip = scene.AddComponent<AudioSource>();
		scene.AddComponent<GameCoinManager>();
		scene.AddComponent<NMenuManager>();
		scene.SendMessage("Awake");
	}

	public static void AssertAt(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 0.001f);
		Assert.Equal(expected.y, actual.y, 0.001f);
		Assert.Equal(expected.z, actual.z, 0.001f);
	}
}
