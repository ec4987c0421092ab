using UnityEngine;

public enum GameState
{
	Playing,
	Pause
}

/// <summary>
/// The state of the game and of the current run, shared by every script.
/// </summary>
public class GameData
{
	public static GameState GameState = GameState.Playing;
	// Both stay 1 while the game runs at normal speed.
	public static float UpdateTimeMultiplier = 1f;
	public static float TutorialSpeed = 1f;
	
	public static float PlayerRunSpeed;
	
	public static int CoinsCollectedOnRun;
	public static int ScoreOnRun;
	public static int ScoreMultiplier = 1;
	public static string CoinHUDString;
	
	public static bool CanUseHelmet;
	public static int HelmetQuantity;
	public static float HelmetTimeRemaining;
	
	public static void AddCoinsToRun(int amount)
	{
		CoinsCollectedOnRun += amount;
	}
	
	public static void AddScoreToRun(int amount)
	{
		ScoreOnRun += amount;
	}
}
