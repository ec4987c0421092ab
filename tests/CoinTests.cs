/*
 * Drives coin rings and jump arcs against a shared cell and the scene's coin manager. The tests
 * check where coins are placed, what collecting them pays into the run totals, the HUD and the
 * missions, and where coins are parented after release. The constructor fixes the run speed at 0.6
 * and the frame time at 0.1 before each test, so the frame counts below give the same results
 * every time.
 */
using UnityEngine;
using Xunit;

public class CoinTests
{
	GameCoinManager manager;
	/// <summary>
	/// xUnit builds a new instance for every test, so each test gets an empty cell; the generators
	/// add their coins to its m_Coins list.
	/// </summary>
	stCell cell = new stCell();

	public CoinTests()
	{
		Scene.Load();
		manager = GameCoinManager.GetInstance();
		GameData.PlayerRunSpeed = 0.6f;
		Time.deltaTime = 0.1f;
	}

	CoinCircleGenerator Ring()
	{
		CoinCircleGenerator ring = new CoinCircleGenerator();
		ring.OnStart(cell, manager, 8, new Vector3(1, 2, 3));
		return ring;
	}

	static void Frames(CoinCircleGenerator ring, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			ring.OnUpdate();
		}
	}

	[Fact]
	public void ARingSpreadsAroundItsHolderAndPaysOutWhenCollected()
	{
		CoinCircleGenerator ring = Ring();
		Assert.Equal(8, cell.m_Coins.Count);
		// Before any frame has run, the coins have not spread yet, and coin 5 is still at the
		// holder's position.
		Scene.AssertAt(new Vector3(1, 2, 3), cell.m_Coins[5].Position);
		// The coins are copied out because collecting them empties m_Coins, and they must still be
		// checked afterwards.
		Coin[] coins = cell.m_Coins.ToArray();

		Frames(ring, 20);
		Vector3 local = coins[1].transform.localPosition;
		// Coin 1 of 8 sits at 360 / 8 = 45 degrees in the holder's local frame, 0.418 out from its
		// centre.
		Assert.Equal(45f, System.MathF.Atan2(local.y, local.x) / Mathf.Deg2Rad, 0.01f);
		Assert.Equal(0.418f, System.MathF.Sqrt(local.x * local.x + local.y * local.y), 0.001f);
		// The holder has spun 20 degrees, and the coin's world position with it.
		Scene.AssertAt(new Vector3(1 + 0.418f * Mathf.Cos(65 * Mathf.Deg2Rad), 2 + 0.418f * Mathf.Sin(65 * Mathf.Deg2Rad), 3), coins[1].Position);

		ring.CollectAllCoins(manager);
		// Seven frames are enough for every collected coin to be paid: 8 coins at 10 points each
		// give the score of 80.
		Frames(ring, 7);
		Assert.Equal(8, GameData.CoinsCollectedOnRun);
		Assert.Equal(80, GameData.ScoreOnRun);
		Assert.Equal(8, NMenuManager.Manager.GetMenuPlay().CoinCount);
		Assert.Equal("8", GameData.CoinHUDString);
		Assert.Empty(cell.m_Coins);
		Assert.DoesNotContain(coins, c => c.IsActive);
		Assert.True(Scene.Audio.Coin.isPlaying);

		ring.Release();
		Assert.Same(manager.transform, coins[0].transform.parent);
	}

	[Fact]
	public void OnlyCoinsStillActiveArePaidAndOnlyOnce()
	{
		CoinCircleGenerator ring = Ring();
		// Coin 2 is taken first as a player pickup, so the collect pays only the 7 still active,
		// and five more frames add nothing.
		manager.DestroyCoin(cell.m_Coins[2], CoinDestroyReason.PLAYER_PICKUP);
		ring.CollectAllCoins(manager);
		Frames(ring, 7);
		Assert.Equal(7, GameData.CoinsCollectedOnRun);
		Frames(ring, 5);
		Assert.Equal(7, GameData.CoinsCollectedOnRun);
	}

	[Fact]
	public void GliderProgressCountsOnlyWhileFlying()
	{
		CoinCircleGenerator riding = Ring();
		riding.CollectAllCoins(manager);
		Frames(riding, 7);
		// Riding is the state Scene.Load sets, and collecting while riding records no glider
		// progress.
		Assert.False(Mission.Progress.ContainsKey(MissionType.CollectCoinsWithGlider));

		GamePlayer.GamePlayerPlayerState = PlayerState.Flying;
		CoinCircleGenerator flying = Ring();
		flying.CollectAllCoins(manager);
		Frames(flying, 7);
		Assert.Equal(8, Mission.Progress[MissionType.CollectCoinsWithGlider]);
	}

	[Fact]
	public void AnArcLaysMoreCoinsTheFasterThePlayerRides()
	{
		// At a run speed of 0.6 an arc of length 10 gets 8 coins, running from the start to 10
		// ahead along z; the arc is symmetric, so the middle pair share one height.
		CoinCurveGenerator.GenerateCurve(Vector3.zero, 10, cell, manager, 5, 10, CoinCurveGenerator.JumpType.STANDARD, false, 1);
		Assert.Equal(8, cell.m_Coins.Count);
		Assert.All(cell.m_Coins, c => Assert.True(c.FromCurve));
		Scene.AssertAt(Vector3.zero, cell.m_Coins[0].Position);
		Scene.AssertAt(new Vector3(0, 0, 10), cell.m_Coins[7].Position);
		Assert.Equal(0.9184f, cell.m_Coins[3].Position.y, 0.001f);
		Assert.Equal(0.9184f, cell.m_Coins[4].Position.y, 0.001f);
	}

	[Fact]
	public void ARampArcIsLongerHigherAndTrimmedAtBothEnds()
	{
		// The ramp arc is moved back and trimmed, so neither end lands on the start or on the
		// point 10 ahead, and both ends sit at the same height.
		CoinCurveGenerator.GenerateCurve(Vector3.zero, 10, cell, manager, 5, 10, CoinCurveGenerator.JumpType.RAMP, true, 1);
		// Length 16 from 8 back; t runs from 0.1 to 0.9, and the inner control points are 1.95 up.
		Scene.AssertAt(new Vector3(0, 0.5265f, 1.5842f - 8), cell.m_Coins[0].Position);
		Scene.AssertAt(new Vector3(0, 0.5265f, 14.3726f - 8), cell.m_Coins[7].Position);
		Assert.Equal(1.4434f, cell.m_Coins[3].Position.y, 0.001f);
	}
}
