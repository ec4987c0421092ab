using UnityEngine;

/// <summary>
/// A coin in play. IsActive holds from spawn until the coin manager destroys it; Position is the
/// world position that the pickup check reads.
/// </summary>
public class Coin : MonoBehaviour
{
	public int MonetaryValue = 1;
	public bool IsActive;
	public bool FromCurve;
	public Vector3 Position;
	
	public void UpdatePosition(Vector3 position)
	{
		Position = position;
	}
}
