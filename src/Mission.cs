using UnityEngine;
using System.Collections.Generic;

public enum MissionType
{
	CollectCoinsWithGlider,
	UseHelmet
}

/// <summary>
/// Keeps the progress made toward each type of mission.
/// </summary>
public class Mission
{
	public static Dictionary<MissionType, int> Progress = new Dictionary<MissionType, int>();
	
	public static void AddProgressToMissions(MissionType type, int amount)
	{
		int current;
		Progress.TryGetValue(type, out current);
		Progress[type] = current + amount;
	}
}
