/*
 * Spawns a ring of coins at one point, spreads them out to a radius, spins the ring, and on
 * collection pulls the coins back in, waits, then pays out every coin still active. OnStart must
 * run first: it creates the holder GameObject, parents the coins to it and registers them in the
 * cell. The owner drives OnUpdate every frame, starts collection with the public CollectAllCoins,
 * and calls Release to hand the coins back to the coin manager and destroy the holder.
 */
using UnityEngine;

public class CoinCircleGenerator
{
    public GameObject coin = null;
    private Coin[] coins;
    /// <summary>
    /// The spread radius the ring eases toward: radius while showing and 0 once collection starts.
    /// </summary>
    private float moveTarget = 0f;
    /// <summary>
    /// Not reset by OnStart, so a reused generator expands from its last spread.
    /// </summary>
    private float currentMoveAmount = 0;
    private GameObject coinHolder = null;
    private Transform coinHolderTran = null;
    private bool collected = false;
	public bool active = false;
    private GameCoinManager m_CoinManager = null;
    private stCell m_Cell = null;
    private float collectTime = 0f;
    private int coinsInCircle = 30;
    private float ringSpeed = 5f;
    private float radius = 0.55f;
    private float timeTillCollect = 0.5f;

    public void OnStart(stCell cell, GameCoinManager coinManager, int amount, Vector3 startPos)
    {
        coinsInCircle = amount;
        m_Cell = cell;
        coinHolder = new GameObject();
        coinHolderTran = coinHolder.transform;
        coinHolderTran.position = startPos;
        coins = new Coin[coinsInCircle];
        for (int i = 0; i < coins.Length; ++i)
        {
            coins[i] = coinManager.SpawnCoin(startPos);
            cell.m_Coins.Add(coins[i]);
            coins[i].transform.parent = coinHolderTran;
        } 

        active = true;
        moveTarget = radius;

        collectTime = 0;
        collected = false;
        // The ring expands at speed 3 and contracts at speed 5, as set in CollectAllCoins.
        ringSpeed = 3f;
    }

    public Vector3 GetRingPos()
    {
        if (coinHolderTran != null)
        {
            return coinHolderTran.position;
        }

        // Once Release has cleared the holder, returns a point 1000 units up instead of a ring
        // position.
        return Vector3.up * 1000;
    }

    public void CollectAllCoins(GameCoinManager coinManager)
    {
        if (!collected)
        {
            // The collected flag makes repeat calls no-ops. Payout later uses the manager stored
            // here, which is the only place m_CoinManager is set.
            moveTarget = 0f;
            collected = true;

            m_CoinManager = coinManager;
            ringSpeed = 5f;
        }
    }

    /// <summary>
    /// Pays only coins still active and removes each from the cell it was spawned into. The sound
    /// plays once, for the last index, and only if that coin was still active.
    /// </summary>
    private void CollectAllCoins()
    {
        for (int i = 0; i < coins.Length; ++i)
        {
            if (coins[i].IsActive)
            {
                GameData.AddCoinsToRun(coins[i].MonetaryValue);
                if (GamePlayer.GamePlayerPlayerState == PlayerState.Flying)
                {
                    Mission.AddProgressToMissions(MissionType.CollectCoinsWithGlider, coins[i].MonetaryValue);
                }
                NMenuManager.Manager.UpdateCoinDisplay();

                GameData.CoinHUDString = GameData.CoinsCollectedOnRun.ToString();
                // Each paid coin adds 10 times the multiplier to the score, for example 20 at a
                // multiplier of 2.
                GameData.AddScoreToRun(10 * GameData.ScoreMultiplier);

                m_Cell.m_Coins.Remove(coins[i]);
                m_CoinManager.DestroyCoin(coins[i], CoinDestroyReason.PLAYER_PICKUP);
                if (i == coins.Length - 1)
                {
                    GameAudioController.PlayCoin(false);
                }
            }
        }
        active = false;
    }

    public void OnUpdate()
    {
        // Eases by a fraction of the remaining gap each frame: at speed 3 and 0.016 s per frame it
        // covers about 4.8% of the distance.
        currentMoveAmount = Mathf.Lerp(currentMoveAmount, moveTarget,Time.deltaTime * ringSpeed);
        // Turns 1 degree per frame, so the spin rate follows the frame rate.
        coinHolderTran.RotateAround(coinHolderTran.position, Vector3.forward, 1f);

        if (collected)
        {
            // The payout runs on the first frame after more than 0.5 s has accumulated, and again
            // on every later frame while OnUpdate is still called; only active coins are paid each
            // time.
            if (collectTime > timeTillCollect)
            {
                CollectAllCoins();
            }
            else
            {
                collectTime += Time.deltaTime;
            }
        }

        for (int i = 0; i < coins.Length; ++i)
        {
            // Spaces the coins evenly: 30 coins sit 12 degrees apart.
            MoveAtAngle(coins[i], (360f / coins.Length) * i);
        }
    }


    public void Release()
    {
        for (int i = 0; i < coins.Length; ++i)
        {
            if (coins[i].transform != null)
            {
                coins[i].transform.parent = GameCoinManager.GetInstance().transform;
            }
        }
        GameObject.Destroy(coinHolder);
        coinHolderTran = null;
        active = false;
    }

    void MoveAtAngle(Coin objectToMove, float angle)
    {
        if (objectToMove.IsActive)
        {
            angle *= Mathf.Deg2Rad;
            float newX = currentMoveAmount * Mathf.Cos(angle);
            float newY = currentMoveAmount * Mathf.Sin(angle);

            // Local positions are written only while the spread is more than 0.1 from its target.
            // Within that band, for example beyond 0.45 on a 0.55 ring, the coins hold their last
            // offset and move only with the ring's rotation.
            if (Mathf.Abs(currentMoveAmount - moveTarget) > 0.1f)
            {
                objectToMove.transform.localPosition = new Vector3(newX, newY, 0f);
            }
            // The coin is given its world position every frame, even when its local position was
            // not written.
            objectToMove.UpdatePosition(objectToMove.transform.position);
        }
    }


}
