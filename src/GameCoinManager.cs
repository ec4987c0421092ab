using UnityEngine;

public enum CoinDestroyReason
{
	PLAYER_PICKUP
}

/// <summary>
/// The scene's coin manager: spawns coins under itself and takes them out of play.
/// </summary>
public class GameCoinManager : MonoBehaviour
{
	private static GameCoinManager instance;
	
	void Awake()
	{
		instance = this;
	}
	
	public static GameCoinManager GetInstance()
	{
		return instance;
	}
	
	public Coin SpawnCoin(Vector3 position)
	{
		Coin coin = new GameObject().AddComponent<Coin>();
		coin.transform.parent = transform;
		coin.transform.position = position;
		coin.IsActive = true;
		coin.UpdatePosition(position);
		return coin;
	}
	
	public void DestroyCoin(Coin coin, CoinDestroyReason reason)
	{
		coin.IsActive = false;
		coin.gameObject.SetActive(false);
	}
}
