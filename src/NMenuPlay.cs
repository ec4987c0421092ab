using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The play menu's state that the HUD draws from: the run's coin count and the power-ups shown,
/// each with its time.
/// </summary>
public class NMenuPlay
{
	public int CoinCount;
	public Dictionary<PowerUpType, float> ActivePowerups = new Dictionary<PowerUpType, float>();
	
	public void ActivatePowerup(PowerUpType type, float time)
	{
		ActivePowerups[type] = time;
	}
	
	public void DeactivatePowerup(PowerUpType type)
	{
		ActivePowerups.Remove(type);
	}
}
