using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A cell of the track and the coins in it.
/// </summary>
public class stCell
{
	public List<Coin> m_Coins = new List<Coin>();
}
